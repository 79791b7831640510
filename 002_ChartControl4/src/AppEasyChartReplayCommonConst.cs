namespace ChartControl4
{
    /// <summary>The acts of the replay of bars.</summary>
    internal static class AppEasyChartReplayCommonConst
    {
        /// <summary>Shifts the shown bars one bar on, when the replayed bar passes the last one shown.</summary>
        public const string ACT_SHIFTBLOCK = TickerChartLive_Properties.clsChartGlobaleProperties.ScrollRight;
    }
}
