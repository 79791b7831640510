namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// The notifier service of the streamer: its topics start with the service name, and each
    /// update carries the notification's JSON in the stored field.
    /// </summary>
    public static class MarketNotification
    {
        public const string NotifierServiceName = "notifier";
        public const string StoredField = StreamerCommunicationConstants.STORED;
    }
}
