namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// The English texts of the streaming warnings, by name.
    /// </summary>
    public static class TextKeys
    {
        public const string LBL_WARNING = "Warning";
        public const string MAX_INDICATORS_SUBSCRIBED_ERR = "The maximum number of subscribed indicators ({0}) has been reached.";
        public const string MaximumNumberOfAllowedSumbscribedQuotesTopicsHasBeenReached = "The maximum number of allowed subscribed quotes ({0}) has been reached for the market {1}.";
    }
}
