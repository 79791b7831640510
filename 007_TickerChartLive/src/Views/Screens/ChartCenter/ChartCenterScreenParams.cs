/*
 * Carries the parameters for opening the chart center screen. Both constructors set the
 * ChartCenter screen and feature types, and the second chains to the first, then adds the symbol.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.ChartCenter
{
    public class ChartCenterScreenParams : CompanyDockableScreenParams
    {
        public ChartCenterScreenParams()
        {
            ScreenType = ScreenType.ChartCenter;
            FeatureType = FeatureType.ChartCenter;
        }

        public ChartCenterScreenParams(string companySymbol) : this()
        {
            CompanySymbol = companySymbol;
        }
    }
}
