namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
    /// <summary>
    /// Keys of the floating buy/sell dialog: the quote fields it subscribes to (best bid and ask
    /// prices, as the paper trading dialog names them, and the market id that the quote feed
    /// sends) and the two price cells it highlights.
    /// </summary>
    public static class CompanyInfo
    {
        public const string BidPriceColumn = "BEST_BUY_PRICE";
        public const string AskPriceColumn = "BEST_SELL_PRICE";
        public const string MarketIdColumn = "MARKET_ID";

        public const string BidColumn = "Bid";
        public const string AskColumn = "Ask";
    }
}
