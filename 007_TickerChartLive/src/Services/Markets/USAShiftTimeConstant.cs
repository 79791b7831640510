namespace TickerChartLive.Services.Markets
{
    /// <summary>
    /// The extended (pre- and after-market) session of the USA market, New York time, in the
    /// format its times are written in.
    /// </summary>
    public static class USAShiftTimeConstant
    {
        public const string START_END_TIME_FORMAT = "HH:mm";
        public const string SHIFT_START_TIME = "04:00";
        public const string SHIFT_END_TIME = "20:00";
    }
}
