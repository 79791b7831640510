namespace TickerChartLive.Services.TimeAndSale
{
    /// <summary>
    /// The streaming topics' types: a time and sales topic is this type, a dot, then the symbol.
    /// </summary>
    public static class QuoteStreamingTopic
    {
        public const string TIMEANDSALE = "TIMEANDSALE";
    }
}
