/*
 * Narrower subscriber with only the add and delete callbacks, both taking an AnnouncementInfo.
 */
namespace TickerChartLive.Services.Announcements
{
	#region Methods
	public interface IChartAnnouncementSubscriber
	{
		#region Methods
		void AnnouncementAdded(AnnouncementInfo announcementInfo);
		void AnnouncementDeleted(AnnouncementInfo announcementInfo);
		#endregion
	}
	#endregion
}
