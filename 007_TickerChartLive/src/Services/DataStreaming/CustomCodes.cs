namespace TickerChartLive_MetaStreamer
{
    /// <summary>
    /// Service codes that prefix a market depth topic ("code.symbol"); the streamer reads the code
    /// as the topic's mode. Each code is its member's name without the _PrefixSymbol ending.
    /// </summary>
    public static class CustomCodes
    {
        public const string MarketDepth_PrefixSymbol = "MarketDepth";
        public const string MarketDepthPremium_PrefixSymbol = "MarketDepthPremium";
        public const string MarketDepthUnderlying_PrefixSymbol = "MarketDepthUnderlying";
        public const string MarketDepthUnderlyingPremium_PrefixSymbol = "MarketDepthUnderlyingPremium";
    }
}
