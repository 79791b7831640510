/*
 * Sets the defaults for the market reports screen: it opens as the market movers screen type,
 * under the market reports feature, showing top gainers.
 */
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.MarketReport
{
    public class MarketReportsScreenParams : ScreenParamsBase
    {
        public MarketReport_Type MarketReportType { get; set; }

        public MarketReportsScreenParams()
        {
            ScreenType = ScreenType.MarketMovers;
            FeatureType = Common.FeatureType.enumFT_MARKETREPORTS;
            MarketReportType = MarketReport_Type.TOP_GAINERS;
        }
    }
}
