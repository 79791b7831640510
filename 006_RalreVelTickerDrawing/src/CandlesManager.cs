namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Names of the candle fields the drawings read from the chart's data provider.
    /// </summary>
    public static class CandlesManager
    {
        public const string CONST_DATE = "DATE";
        public const string CONST_HIGH = "HIGH";
        public const string CONST_LOW = "LOW";
    }
}
