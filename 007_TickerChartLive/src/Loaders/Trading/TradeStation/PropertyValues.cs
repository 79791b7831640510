namespace TickerChartLive.Loaders.Trading.TradeStation
{
    /// <summary>
    /// The TradeStation service's base addresses for production and simulation accounts. They are
    /// settings, empty until the live login sets them from its EXTERNAL_INFO addresses
    /// (LINK_TRADESTATION_BASE_URL, LINK_TRADESTATION_SIMULATION_BASE_URL), as the other brokers' are.
    /// </summary>
    public static class PropertyValues
    {
        public static string BaseUrlProduction = "";
        public static string BaseUrlSimulation = "";
    }
}
