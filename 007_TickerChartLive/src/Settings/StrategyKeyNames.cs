namespace TickerChartLive
{
    public static partial class Settings
    {
        /// <summary>
        /// Short keys of the strategy back-testing screens that DockContentCreationHelper opens by key; each key is the
        /// screen's class name (a full type name is the other form of key it accepts).
        /// </summary>
        public static class StrategyKeyNames
        {
            public const string ChartLiveBackTestingScreen = "ChartLiveBackTestingScreen";
            public const string ChartLiveBackTestingStrategyChartScreen = "ChartLiveBackTestingStrategyChartScreen";
            public const string ChartStrategyHistoricalDataScreen = "ChartStrategyHistoricalDataScreen";
            public const string StrategyBackTestingActionsScreen = "StrategyBackTestingActionsScreen";
            public const string StrategyBackTestingCompaniesScreen = "StrategyBackTestingCompaniesScreen";
            public const string StrategyBackTestingHistoricalDataScreen = "StrategyBackTestingHistoricalDataScreen";
            public const string StrategyBackTestingStrategyBySymbolScreen = "StrategyBackTestingStrategyBySymbolScreen";
            public const string StrategyBackTestingStrategyScreen = "StrategyBackTestingStrategyScreen";
            public const string StrategyBackTestingStrategyWatchScreen = "StrategyBackTestingStrategyWatchScreen";
        }
    }
}
