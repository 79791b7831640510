namespace TickerChartLive.Views.Controls.WrappedControls
{
    /// <summary>
    /// The boolean keywords of the formula language, matched without regard to case.
    /// </summary>
    internal static class Lang
    {
        internal const string TrueKeyword = "true";
        internal const string FalseKeyword = "false";
    }
}
