namespace TickerChartLive_Properties
{
    /// <summary>
    /// Quote field names of the bar prices.
    /// </summary>
    public static class Indicators
    {
        public const string open = "OPEN";
        public const string high = "HIGH";
        public const string low = "LOW";
        public const string close = "CLOSE";
    }
}
