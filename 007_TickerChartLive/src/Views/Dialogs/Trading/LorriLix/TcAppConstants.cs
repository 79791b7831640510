namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    /// <summary>
    /// The buy and sell sides whose price the floating buy/sell dialog highlights.
    /// </summary>
    public static class TcAppConstants
    {
        public const string BUY_FLAG = "BUY_FLAG";
        public const string SELL_FLAG = "SELL_FLAG";
    }
}
