namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// Quote-topic fields the market watch requests besides its visible columns.
    /// </summary>
    public static class QuoteTopicDataIndexes
    {
        public const string NEWS_STATUS = "NEWS_STATUS";
        public const string ANALYSIS_STATUS = "ANALYSIS_STATUS";
        public const string SECTOR_ARGB = "SECTOR_ARGB";
        public const string MARKET_ARGB = "MARKET_ARGB";
    }
}
