namespace TickerChartLive.Views.Controls
{
    /// <summary>
    /// Texts of the notes button, of the no-connection warning and of the cloud workspace preview.
    /// </summary>
    internal static class TextTranslationConstants
    {
        internal const string ChartAddNote = "Add Note";
        internal const string ChartOpenNoteEditor = "Open Note Editor";
        internal const string ConnectionNoInternetWarningMessage = "There is no internet connection";

        // The cloud workspace preview: its formats and the texts of its labels and buttons.
        internal const string CloudWorkSpaces_Language_LocalDateFormat = "dd/MM/yyyy";
        internal const string CloudWorkSpaces_LongNumber_Language_Format = "#,##0";
        internal const string CloudWorkSpaces_WorkSpace_Author = "By {0}";
        internal const string CloudWorkSpaces_WorkSpace_DownloadCount = "Downloads: {0}";
        internal const string CloudWorkSpaces_WorkSpace_NoDescription = "No description";
        internal const string CloudWorkSpaces_WorkSpace_Open = "Open";
        internal const string CloudWorkSpaces_WorkSpace_Share = "Share";
        internal const string CloudWorkSpaces_WorkSpace_Edit = "Edit";
        internal const string CloudWorkSpaces_WorkSpace_Delete = "Delete";
    }
}
