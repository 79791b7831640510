namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The English texts of the workspace update dialog, by name.
    /// </summary>
    public static class TextResourcesKey
    {
        public const string CheckingLatestUpdate = "Checking Latest Update";
        public const string Downloading = "Downloading";
        public const string OK = "OK";
        public const string Opening = "Opening";
        public const string Preparing = "Preparing";
        public const string UpdateWorkSpaceFailed = "Update Work Space Failed";
        public const string UpdateWorkSpaceFinished = "Update Work Space Finished";
        public const string UpdatingWorkSpace = "Updating Work Space";
        public const string WorkSpaceLoaderTitle = "Work Space Loader Title";
    }
}
