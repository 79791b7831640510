/*
 * Sets up the Announcements Center screen's parameters: its screen type, feature type, and the
 * flag saying it needs an internet connection.
 */
namespace TickerChartLive.Views.Screens.AnnouncementsCenter
{
	public class AnnouncementsCenterScreenParams : TickerChartLive.Services.Screens.MarketDockableScreenParams
	{
		
		public AnnouncementsCenterScreenParams()
		{
			this.ScreenType = TickerChartLive.Services.Screens.ScreenType.AnnouncementsCenter;
			this.FeatureType = Common.FeatureType.AnnouncementsCenter;
			this.NeedToBeConnectedToInternet = true;
		}
	}
}
