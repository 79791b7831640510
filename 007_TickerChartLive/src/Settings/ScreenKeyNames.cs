/*
 * Lists the short screen keys as string consts nested under Settings.ScreenKeyNames, each value
 * the same as its constant's name. The list is in ordinal order, with capitals before lower case,
 * so CompanyTradeSummaryScreen comes before CompanyTradesScreen. A new key should go in the place
 * its name gives it in that order.
 */
namespace TickerChartLive
{
    public static partial class Settings
    {
        /// <summary>
        /// Short keys of the screens that DockContentCreationHelper opens by key; each key is the
        /// screen's class name (a full type name is the other form of key it accepts).
        /// </summary>
        public static class ScreenKeyNames
        {
            /// <summary>
            /// Each key is a class name, so renaming a screen class means changing both the
            /// constant's name and its value here.
            /// </summary>
            public const string AlertsLogScreen = "AlertsLogScreen";
            public const string AnalysisCenterScreen = "AnalysisCenterScreen";
            public const string AnnouncementCenterScreen = "AnnouncementCenterScreen";
            public const string BigTradesScreen = "BigTradesScreen";
            public const string BrokerSmartOrdersCenterScreen = "BrokerSmartOrdersCenterScreen";
            /// <summary>
            /// ChartLiveScreen and ChartScreen are two distinct keys, so they name two distinct
            /// classes.
            /// </summary>
            public const string ChartLiveScreen = "ChartLiveScreen";
            public const string ChartScreen = "ChartScreen";
            public const string CompanyAnalysisScreen = "CompanyAnalysisScreen";
            public const string CompanyAnnouncementsScreen = "CompanyAnnouncementsScreen";
            public const string CompanyFinancialDataScreen = "CompanyFinancialDataScreen";
            public const string CompanyStrategyReportsScreen = "CompanyStrategyReportsScreen";
            public const string CompanyTradeSummaryScreen = "CompanyTradeSummaryScreen";
            public const string CompanyTradesScreen = "CompanyTradesScreen";
            public const string DetailedQuoteScreen = "DetailedQuoteScreen";
            public const string FollowTickerChartCommunityScreen = "FollowTickerChartCommunityScreen";
            public const string ForexMarketWatchScreen = "ForexMarketWatchScreen";
            public const string HistoricalLiquidityScreen = "HistoricalLiquidityScreen";
            public const string IndexAnalysisScreen = "IndexAnalysisScreen";
            public const string InstantLiquidityScreen = "InstantLiquidityScreen";
            /// <summary>
            /// There are three market depth keys: by order, by price, and the plain
            /// MarketDepthScreen, each naming its own class.
            /// </summary>
            public const string MarketDepthByOrderScreen = "MarketDepthByOrderScreen";
            public const string MarketDepthByPriceScreen = "MarketDepthByPriceScreen";
            public const string MarketDepthScreen = "MarketDepthScreen";
            public const string MarketPreOpenScreen = "MarketPreOpenScreen";
            public const string MarketReportsScreen = "MarketReportsScreen";
            public const string MarketScopeScreen = "MarketScopeScreen";
            public const string MarketTradesScreen = "MarketTradesScreen";
            public const string MarketWatchScreen = "MarketWatchScreen";
            public const string MyAnalysisScreen = "MyAnalysisScreen";
            /// <summary>
            /// MyScreenScreen keeps the doubled word because the key must equal the class name
            /// exactly.
            /// </summary>
            public const string MyScreenScreen = "MyScreenScreen";
            public const string ShareHoldersScreen = "ShareHoldersScreen";
            public const string TechnicalSignalsScreen = "TechnicalSignalsScreen";
            public const string TechnicalStrategyReportsScreen = "TechnicalStrategyReportsScreen";
        }
    }
}
