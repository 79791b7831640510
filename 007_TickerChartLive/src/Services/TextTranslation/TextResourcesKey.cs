namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The numbers of the workspace update dialog's texts, in the order the dialog uses them.
    /// </summary>
    public enum TextResourcesKey
    {
        WorkSpaceLoaderTitle,
        OK,
        UpdatingWorkSpace,
        CheckingLatestUpdate,
        Preparing,
        Downloading,
        Opening,
        UpdateWorkSpaceFinished,
        UpdateWorkSpaceFailed
    }
}
