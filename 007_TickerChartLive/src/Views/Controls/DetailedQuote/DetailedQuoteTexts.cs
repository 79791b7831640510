namespace TickerChartLive.Views.Controls.DetailedQuote
{
    /// <summary>
    /// Texts of the detailed quote's company details.
    /// </summary>
    internal static class clsGlobalizedStrings
    {
        internal const string DisplaySettings = "Display Settings";
    }
}
