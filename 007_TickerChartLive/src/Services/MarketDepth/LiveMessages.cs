namespace TickerChartLive.Services.MarketDepth
{
    /// <summary>
    /// Abbreviations of the markets that stand for no exchange of their own (the default market
    /// and the global one), which have no market depth.
    /// </summary>
    public static class LiveMessages
    {
        public const string DefaultMarketName = "Default";
        public const string GlobalMarketName = "Global";
    }
}
