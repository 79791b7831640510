namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// Topics of the broker's notification stream that CYVIVELNotificationsStreamer tells apart by
    /// their ending: the orders, the account and the positions.
    /// </summary>
    public static class CBCStreamHubService
    {
        public const string ORDERS = "orders";
        public const string CBCACOUNT = "account";
        public const string POSITIONS = "positions";
    }
}
