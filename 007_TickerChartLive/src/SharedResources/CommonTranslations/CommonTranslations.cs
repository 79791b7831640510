namespace SharedResources.CommonTranslations
{
    /// <summary>
    /// English texts shared by the screens' message boxes, given with their text numbers to
    /// TcTextTranslation.ArabizingFormText.
    /// </summary>
    public static class CommonTranslations
    {
        public const string Message = "Message";
        public const string Question = "Question";
        public const string Confirm = "Confirm";
        public const string UnableToAdd_CompaniesIntoMarketWatchByOfflineMode = "Companies cannot be added to the market watch while offline.";
        public const string WillCreateWatchlist_CreateOne_YesOrNo = "This watchlist cannot be changed. Would you like to create a new watchlist with this company added?";
        public const string WouldYouLikeToChangeCurrentWatchList_WillShowNewOne_NewCreatedWatchlist_YesOrNo = "Would you like to show the new watchlist in this market watch?";
    }
}
