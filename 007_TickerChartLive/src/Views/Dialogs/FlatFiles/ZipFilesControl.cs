namespace TickerChartLive.Views.Dialogs.FlatFiles
{
    /// <summary>
    /// The extension of the downloaded data archives that the flat files dialog extracts.
    /// </summary>
    public static class ZipFilesControl
    {
        public const string DataZipExtension = ".zip";
    }
}
