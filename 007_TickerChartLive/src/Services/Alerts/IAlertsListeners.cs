/*
 * Listener asked to populate alerts and to show or hide a loading image.
 */
namespace TickerChartLive.Services.Alerts
{
	#region Methods
	public interface IAlertsListeners
	{
		void PopulateAlerts();
		void ShowLoadingImage();
		void HideLoadingImage();
	}
	#endregion
}
