/*
 * Notification subscriber. Each new notification comes with an out flag that the implementer must
 * assign, saying whether to mark it read; there are also load-start, load-complete and
 * all-marked-read callbacks.
 */
namespace TickerChartLive.Services.Community.Analysis
{
	#region Methods
	public interface IAnalysisNotificationsSubscriber
	{
		void NewNotification(AnalysisNotificationInfo notificationInfo, out bool needToMarkAsRead);
		void LoadingAnalysisNotificationsStarted();
		void LoadingAnalysisNotificationCompleted();
		void HandleAllNotificationsMarkedAsRead();
	}
	#endregion
}
