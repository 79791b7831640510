namespace TickerChartLive.Views.Controls.ChartToolBars
{
    /// <summary>
    /// The titles of the detection drawings that the chart center's tools add.
    /// </summary>
    internal static class L_DrawingNames
    {
        internal const string COUNT_CANDLES_TITLE = "Count Candles";
        internal const string XABCD_TITLE = "XABCD";
        internal const string ABCD_TITLE = "ABCD";
    }
}
