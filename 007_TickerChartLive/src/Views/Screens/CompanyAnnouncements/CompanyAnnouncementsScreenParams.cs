/*
 * Holds the settings for opening the company announcements screen: screen type, required feature
 * and internet need are fixed. The overload that takes a symbol runs the parameterless constructor
 * first and then sets the company.
 */
namespace TickerChartLive.Views.Screens.CompanyAnnouncements
{
    public class CompanyAnnouncementsScreenParams : TickerChartLive.Services.Screens.CompanyDockableScreenParams
    {
        public CompanyAnnouncementsScreenParams() : 
                base()
        {
            bw.ajz.adtl();
            this.ScreenType = TickerChartLive.Services.Screens.ScreenType.CompanyAnnouncements;
            this.FeatureType = Common.FeatureType.START_COMPANY_ANNOUNCEMENTS_FEATURE;
            this.NeedToBeConnectedToInternet = true;
        }
        
        public CompanyAnnouncementsScreenParams(string companySymbol) : 
                this()
        {
            bw.ajz.adtl();
            this.CompanySymbol = companySymbol;
        }
    }
}
