namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// Key of the market watch column that shows a symbol's smart orders.
    /// </summary>
    public static class SmartOrderColumnID
    {
        public const string NEW_COLUMN_ID = MarketWatchGridColumnsID.SMART_ORDERS_COLUMN_ID;
    }
}
