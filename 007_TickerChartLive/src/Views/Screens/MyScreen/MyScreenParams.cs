/*
 * Parameters that open the MyScreen screen type, tied to the shareholders-in-company feature,
 * optionally preset with a company symbol.
 */
using TickerChartLive.Services.Screens;


namespace TickerChartLive.Views.Screens.MyScreen
{
    public class MyScreenParams : CompanyDockableScreenParams
    {
        public MyScreenParams()
        {
            ScreenType = ScreenType.MyScreen;
            FeatureType = Common.FeatureType.ShareHoldersInCompany;
        }

        public MyScreenParams(string companySymbol) : this()
        {
            CompanySymbol = companySymbol;
        }
    }
    
}
