namespace TickerChartLive.Loaders.Trading.TradeStation
{
    /// <summary>
    /// The TradeStation service's base addresses for production and simulation accounts. They are
    /// settings, empty until the program's configuration sets them (as LangApi's addresses are).
    /// </summary>
    public static class PropertyValues
    {
        public static string BaseUrlProduction = "";
        public static string BaseUrlSimulation = "";
    }
}
