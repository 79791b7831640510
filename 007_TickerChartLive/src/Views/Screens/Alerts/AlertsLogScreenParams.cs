/*
 * Marks the screen parameters as belonging to the alerts log, setting both its screen type and its
 * feature type.
 */
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Alerts
{
	/// <summary> Alerts Log Screen Parameter. </summary>
	public class AlertsLogScreenParams : ScreenParamsBase
	{
		public AlertsLogScreenParams() : base()
		{
			this.ScreenType = ScreenType.AlertsLog;
			this.FeatureType = Common.FeatureType.AlertsLog;
		}
	}
}
