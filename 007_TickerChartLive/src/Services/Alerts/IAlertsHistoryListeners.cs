/*
 * Listener for alert history: asked to populate itself and to show or hide a loading image, and
 * handed lists of new alert history entries.
 */
using System.Collections.Generic;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Alerts
{
	#region Methods
	public interface IAlertsHistoryListeners
	{
		void PopulateAlertsHistory();
		void ShowLoadingImage();
		void HideLoadingImage();
        void AlertsHistoryListeners_AlertsRealTime(List<clsAlertHistoryInfo> newAlertHistory);
    }
	#endregion
}
