/*
 * Names the eight settings pages of the chart properties dialog. Each constant's value equals its
 * own name, so nameof of a constant gives the same text.
 */
namespace TickerChartLive.Views.Dialogs.ChartProperties
{
    /// <summary>
    /// The keys of the chart properties dialog's settings pages.
    /// </summary>
    public static class ChartScreenProperties
    {
        /// <summary>
        /// Changing a value changes the key that is used to find that page.
        /// </summary>
        public const string AlertOnChartSettings = "AlertOnChartSettings";
        public const string ChartSettings = "ChartSettings";
        public const string ChartTradingSessionSettings = "ChartTradingSessionSettings";
        public const string ChartTradingSettings = "ChartTradingSettings";
        public const string ChartXAxisContSettings = "ChartXAxisContSettings";
        public const string ChartYAxisContSettings = "ChartYAxisContSettings";
        public const string GridAndNetColors = "GridAndNetColors";
        public const string PriceStyleSettings = "PriceStyleSettings";
    }
}
