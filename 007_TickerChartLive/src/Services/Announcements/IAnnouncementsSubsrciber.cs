/*
 * Callbacks for a single announcement being added, deleted or updated, for a bulk delete, for one
 * company symbol's announcements being marked viewed, and for a refresh.
 */
namespace TickerChartLive.Services.Announcements
{
	#region Methods
	public interface IAnnouncementsSubsrciber
	{
		#region Methods
		void AnnouncementAdded(AnnouncementInfo announcementInfo);
		void AnnouncementDeleted(AnnouncementInfo announcementInfo);
		void AnnouncementUpdated(AnnouncementInfo announcementInfo);
		void AnnouncementsDeleted();
		void AnnoucemenentsViewed(string companySymbol);
		void AnnoucementsRefresh();
		#endregion
	}
	#endregion
}
