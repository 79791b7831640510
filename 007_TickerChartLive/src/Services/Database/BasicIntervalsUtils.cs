namespace TickerChartLive.Services.Database
{
    /// <summary>
    /// The intervals a data file is named with ("symbol_interval").
    /// </summary>
    public static class BasicIntervalsUtils
    {
        public const string eib1Minute = "1Minute";
        public const string eib15Minute = "15Minute";
        public const string eib1Day = "1Day";
    }
}
