namespace TickerChartLive.Views.Controls.ChartToolBars
{
    /// <summary>
    /// Texts of the chart center's open-chart-file dialog: the key its caption is translated
    /// under, and the dialog's filter, formatted with the chart file extension.
    /// </summary>
    public static class TextResourceKeys
    {
        public const string Text_CaptionOpenICHRFile = "Text_CaptionOpenICHRFile";
        public const string Text_OPenFileDialogFilter_ICHRFile = "Chart files (*.{0})|*.{0}";
    }
}
