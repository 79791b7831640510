namespace TickerChartLive.Services.Filter
{
    public static class MarketWatchColumn
    {
        /// <summary>
        /// The ID of the all-stocks pseudo-filter, which has no condition.
        /// </summary>
        public const string MW_COLUMN_ALL_STOCKS_FILTER_ID = "ALL_STOCKS";
    }
}
