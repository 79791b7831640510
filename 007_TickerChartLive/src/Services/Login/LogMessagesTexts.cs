namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Texts of the errors that the login logs when a step of loading its essential files fails.
    /// </summary>
    public static class LogMessagesTexts
    {
        public const string FailedWhenLoadCategoriesFilenamesAndCategoriesPaths = "Failed when loading the categories file names and the categories paths";
        public const string FailedWhenLoadCategoriesFilenamesAndCategoriesPathsButUseOldFiles = "Failed when loading the categories file names and the categories paths; the old files are used";
        public const string FailedWhenLoadMarketsStreamers = "Failed when loading the markets streamers";
        public const string FailedWhenLoadPredefinedWatchlists = "Failed when loading the predefined watchlists";
        public const string FailedWhenLoadFollowedPredefinedWatchlists = "Failed when loading the followed predefined watchlists";
    }
}
