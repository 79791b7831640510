namespace TickerChartLive.Services.Trading.PaperTrading
{
    /// <summary>
    /// Date formats of the paper-trading server's replies: the dates of orders and positions come
    /// back in the form the requests send them (PaperTradingService), the accounts' and the orders'
    /// actions' stamps in the server's own.
    /// </summary>
    public static class DateFormat
    {
        public const string RequestDateFormat = "dd/MM/yyyy HH:mm:ss";
        public const string AccountFormat = "yyyy-MM-dd HH:mm:ss";
        public const string ActionFormat = "yyyy-MM-dd HH:mm:ss";
    }
}
