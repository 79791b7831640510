namespace TickerChartLive.Services.Trading.PaperTrading
{
    /// <summary>Texts of the paper trading screens' messages, translated by their readers.</summary>
    public static class PaperTradingMessages
    {
        /// <summary>The title of the messages of the portfolio's sell-all action.</summary>
        public const string SellAll = "Sell All";
    }
}
