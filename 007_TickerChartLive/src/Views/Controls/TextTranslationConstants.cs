namespace TickerChartLive.Views.Controls
{
    /// <summary>
    /// Texts of the notes button and of the no-connection warning.
    /// </summary>
    internal static class TextTranslationConstants
    {
        internal const string ChartAddNote = "Add Note";
        internal const string ChartOpenNoteEditor = "Open Note Editor";
        internal const string ConnectionNoInternetWarningMessage = "There is no internet connection";
    }
}
