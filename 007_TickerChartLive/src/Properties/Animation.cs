namespace TickerChartLive.Properties
{
    /// <summary>
    /// Names of the values the screens animate.
    /// </summary>
    internal static class Animation
    {
        // The recorder's countdown before recording starts.
        internal const string COUNTER = "COUNTER";
    }
}
