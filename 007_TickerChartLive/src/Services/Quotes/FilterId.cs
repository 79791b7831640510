namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// The ids of the quote filters the subscribers name in QuoteFilterID; an id with no filter
    /// behind it adds no filter columns.
    /// </summary>
    public static class FilterId
    {
        public const string PaperTradingPositionAndOrders = "PaperTradingPositionAndOrders";
    }
}
