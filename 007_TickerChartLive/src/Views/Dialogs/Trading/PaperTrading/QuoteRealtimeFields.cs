namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    /// <summary>
    /// The keys of the quote fields that the dialog reads from the streamed updates.
    /// </summary>
    public static class QuoteRealtimeFields
    {
        public const string BEST_BUY_PRICE = "BEST_BUY_PRICE";
        public const string BEST_SELL_PRICE = "BEST_SELL_PRICE";
        public const string TALLY_LAST_PRICE = "TALLY_LAST_PRICE";
    }
}
