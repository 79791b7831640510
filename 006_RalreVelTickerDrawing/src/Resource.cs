namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Names of the candle fields read from the chart's data provider.
    /// </summary>
    public static class Resource
    {
        public const string Close = "CLOSE";
        public const string High = "HIGH";
        public const string Low = "LOW";
    }
}
