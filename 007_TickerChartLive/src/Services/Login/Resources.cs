/*
 * Keeps the login's English message texts as internal const strings, which only this assembly can
 * use.
 */
namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// English texts of the login's messages, translated where they are shown.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Sentences end with a full stop and progress texts with an ellipsis, while the short
        /// words are captions or button labels.
        /// </summary>
        internal const string LoginInProgress = "A login is already in progress.";
        internal const string ErrorOccuredInAuthorizedSessionLoader = "An error occurred while loading the authorized session.";
        internal const string ErrorLoadingMarketTablesPleaseCheckInternetConnection = "Error loading the market tables, please check the internet connection.";
        internal const string LoadingUserInformation = "Loading user information...";
        internal const string LostConnectionErrorMessage = "The connection to the server was lost.";
        internal const string Notice = "Notice";
        internal const string ConfirmClosingWorkSpaceQuestion = "Do you want to save the changes of the current workspace before closing it?";
        internal const string ConfirmCloseWorkspace = "Close workspace";
        internal const string PlanScreen = "Plans";
        internal const string No = "No";
        /// <summary>
        /// Same text as Cancel in MessagesTexts, but this one is internal to the assembly.
        /// </summary>
        internal const string Cancel = "Cancel";
    }
}
