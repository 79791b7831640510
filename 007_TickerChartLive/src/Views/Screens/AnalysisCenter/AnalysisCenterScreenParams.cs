/*
 * Sets up the Analysis Center screen's parameters: its screen type, feature type, and the flag
 * saying it needs an internet connection.
 */
namespace TickerChartLive.Views.Screens.AnalysisCenter
{
	public class AnalysisCenterScreenParams : TickerChartLive.Services.Screens.MarketDockableScreenParams
	{
		
		public AnalysisCenterScreenParams()
		{
			this.ScreenType = TickerChartLive.Services.Screens.ScreenType.AnalysisCenter;
			this.FeatureType = Common.FeatureType.AnalysisCenter;
			this.NeedToBeConnectedToInternet = true;
		}
	}
}
