namespace TickerChartLive.Services.Trading.SeldaBex
{
    /// <summary>
    /// The markets SeldaBex trades in (the Saudi market, its authorized one, and the Egyptian
    /// market) and the symbol its order window opens on. A full symbol is the symbol, a dot and
    /// the market's abbreviation, so the default symbol carries its dot.
    /// </summary>
    public static class Configuration
    {
        public const string SeldaBexTasiMarketAbrv = "TAD";
        public const string SeldaBexEgxMarketAbrv = "EGX";
        public const string SeldaBexMarketAbrv = SeldaBexTasiMarketAbrv;
        public const string SeldaBexDefaultSymbol = "2222.";
    }
}
