/*
 * Keeps each cloud workspace message box caption and body text as a const string, grouped by the
 * MESSAGEBOX_HEADER_ and MESSAGEBOX_TEXT_ prefixes. C# copies const values into every assembly
 * that uses them, so a changed text reaches only code that is rebuilt.
 */
namespace TickerChartLive.Services.CloudWorkSpaces
{
    /// <summary>
    /// English headers and texts of the cloud workspaces' message boxes, translated where they are
    /// shown.
    /// </summary>
    public static class MessageBoxTextConstants
    {
        /// <summary>
        /// Headers are short title-case captions with no ending punctuation, unlike the body texts
        /// below.
        /// </summary>
        public const string MESSAGEBOX_HEADER_DOWNLOAD_LATEST_WORSPACE_VERSION = "Download the latest workspace version";
        public const string MESSAGEBOX_HEADER_ERROR = "Error";
        public const string MESSAGEBOX_HEADER_OVERWRITING = "Overwriting";
        public const string MESSAGEBOX_HEADER_PUBLIC = "Public";
        public const string MESSAGEBOX_HEADER_SHARED_WITH_ME = "Shared with me";
        public const string MESSAGEBOX_HEADER_WARNING = "Warning";
        /// <summary>
        /// Body texts are whole sentences ending in a full stop, except the questions, which end in
        /// a question mark and ask the user to choose.
        /// </summary>
        public const string MESSAGEBOX_TEXT_DELETE_WORKSPACE_CANCELLED = "Deleting the workspace was cancelled.";
        /// <summary>
        /// Says the delete did not happen, while the overwrite text for the same situation asks a
        /// question instead.
        /// </summary>
        public const string MESSAGEBOX_TEXT_DELETE_WORKSPACE_LAST_MODIFIED_DATE_IS_NOT_THE_SAME = "The workspace was modified since it was last loaded; it was not deleted.";
        public const string MESSAGEBOX_TEXT_GENERAL_ERROR = "An error occurred, please try again later.";
        public const string MESSAGEBOX_TEXT_INVALID_CREDINTIALS = "Invalid user name or password.";
        public const string MESSAGEBOX_TEXT_INVALID_INPUT = "Invalid input.";
        /// <summary>
        /// One of three yes/no questions here, with the two overwrite texts below.
        /// </summary>
        public const string MESSAGEBOX_TEXT_NEW_WORKSPACE_AVAILABLE = "A newer version of this workspace is available. Do you want to download it?";
        public const string MESSAGEBOX_TEXT_NO_INTERNET_CONNECTION = "No internet connection.";
        public const string MESSAGEBOX_TEXT_OVERWRITE_WORKSPACE_CHANGES = "Do you want to overwrite the changes of this workspace?";
        public const string MESSAGEBOX_TEXT_OVERWRITE_WORKSPACE_LAST_UPDATE = "The workspace was updated since it was last loaded. Do you want to overwrite the last update?";
        public const string MESSAGEBOX_TEXT_PROFILE_USERNAME_ALREADY_EXISTS = "The user name already exists.";
        /// <summary>
        /// The reset password texts cover a refused reset, a malformed address and an account
        /// without one.
        /// </summary>
        public const string MESSAGEBOX_TEXT_RESET_PASSWORD_FAILED = "Resetting the password failed.";
        public const string MESSAGEBOX_TEXT_RESET_PASSWORD_INVALID_EMAIL = "Invalid email.";
        public const string MESSAGEBOX_TEXT_RESET_PASSWORD_NO_EMAIL = "No email is registered for this account.";
        public const string MESSAGEBOX_TEXT_SESSION_EXPIRED = "Your session has expired, please log in again.";
        public const string MESSAGEBOX_TEXT_TOO_BIG_WORKSPACE = "The workspace is too big to be saved on the cloud.";
        public const string MESSAGEBOX_TEXT_WORKSPACE_TITLE_ALREADY_EXISTS = "A workspace with this title already exists.";
        public const string MESSAGEBOX_TEXT_YOUR_WORKSPACE_OUT_OF_DATE = "Your workspace is out of date.";
    }
}
