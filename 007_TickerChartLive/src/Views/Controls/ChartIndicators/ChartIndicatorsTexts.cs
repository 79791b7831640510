namespace TickerChartLive.Views.Controls.ChartIndicators
{
    /// <summary>
    /// Texts of the indicators list's entries.
    /// </summary>
    internal static class StringConstants
    {
        internal const string ToggleToFavorite = "Toggle To Favorite";
    }
}
