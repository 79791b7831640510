/*
 * Holds the settings for opening the company analysis screen. The parameterless constructor fixes
 * the screen type, the feature that must be authorized and the need for an internet connection.
 * The symbol overload runs it first and then sets the company.
 */
namespace TickerChartLive.Views.Screens.CompanyAnalysis
{
    public class CompanyAnalysisScreenParams : TickerChartLive.Services.Screens.CompanyDockableScreenParams
    {
        public CompanyAnalysisScreenParams() : 
                base()
        {
            bw.ajz.adtl();
            this.ScreenType = TickerChartLive.Services.Screens.ScreenType.CompanyAnalysis;
            this.FeatureType = Common.FeatureType.START_COMPANY_MARKET_ANALYSIS_FEATURE;
            this.NeedToBeConnectedToInternet = true;
        }
        
        public CompanyAnalysisScreenParams(string companySymbol) : 
                this()
        {
            bw.ajz.adtl();
            this.CompanySymbol = companySymbol;
        }
    }
}
