namespace Common
{
    /// <summary>
    /// The keys of the program's requests to its own servers (workspaces, filters, technical
    /// support, custom indicators) and of the cloud workspace service's JSON replies.
    /// </summary>
    public static partial class Constants
    {
        // Keys that a loader puts in a request's parameters and its HTTP request sends.
        public const string AUTHORIZATION_KEY = GlobalConstants.SYDETIA_TOKEN;
        public const string USER_SIGNATURE_KEY = "signature";
        public const string RECEIVER_EMAIL_KEY = "receiverEmail";
        public const string REQUEST_NAME_KEY = "requestName";
        public const string FILE_PATH_KEY = "filePath";
        public const string WORKSPACE_FILE_KEY = "workspaceFile";
        public const string CONTENT_TYPE_OCTET_STREAM = "application/octet-stream";
        // Appended to the file's hash before the workspace signature is computed.
        public const string SECURITY_STRING = "TickerChartLive.WorkSpace";

        public const string FILTER_TITLE_KEY = "title";
        public const string FILTER_NOTE_KEY = "note";
        public const string FILTER_EQUATION_KEY = "equation";
        public const string SORTING_COLUMN_KEY = "sortingColumn";
        public const string SORTING_COLUMN_EQUATION_KEY = "sortingColumnEquation";
        public const string SORTING_COLUMN_JSON_KEY = "sortingColumn";
        public const string SORTING_COLUMN_EQUATION_JSON_KEY = "sortingColumnEquation";

        public const string USER_NAME_PARAM_KEY = "name";
        public const string EMAIL_KEY = "email";
        public const string PHONE_NUMBER_KEY = "phone";
        public const string RECEPIENT_EMAIL_KEY = "recipientEmail";
        public const string MESSAGE_PARAM_KEY = "message";
        public const string APPLICATION_ID_KEY = "applicationId";
        // The application that sends a technical-support message: live, quant, or the other one.
        public const string APP_ID_SOLRELOR = "1";
        public const string APP_ID_AL_VELLAVIK = "2";
        public const string APP_ID_AL_MASTER = "3";

        // The custom indicators' service: the key of the formula's server id, the current
        // indicator's MID, and the indicator id that the Java service reads.
        public const string HTTP_SERVER_FORMULA_ID = "id";
        public const string CURRENT_INDICATOR_MID = "currentIndicatorMID";
        public const string HTTP_INDICATOR_ID = "indicatorId";

        /// <summary>
        /// The keys and values of the cloud workspace service's JSON replies.
        /// </summary>
        public static class Parameters
        {
            public const string Items = "items";
            public const string SharedItems = "sharedItems";
            public const string ResponseContent = "responseContent";
            public const string Profile = "profile";
            public const string Name = "name";
            public const string Title = "title";
            public const string Description = "description";
            public const string ThumbnailURL = "thumbnailUrl";
            public const string URL = "url";
            public const string Platform = "platform";
            // Both the key of a user's mobile number and the platform value of a mobile workspace.
            public const string Mobile = "mobile";
            public const string LastCommitDate = "lastCommitDate";
            public const string DownloadCount = "downloadCount";
            public const string AccessType = "accessType";
            public const string Market = "market";
            public const string OwnerIdentifier = "ownerIdentifier";
            public const string OwnerName = "ownerName";
            public const string OwnerNickName = "ownerNickName";
            public const string UserID = "userId";
            public const string NickName = "nickName";
            public const string Email = "email";
            public const string AvatarURL = "avatarUrl";
            public const string Biography = "biography";
            public const string Website = "website";
            public const string Facebook = "facebook";
            public const string Twitter = "twitter";
            public const string Youtube = "youtube";
            public const string Snapchat = "snapchat";
            public const string ExpiryDate = "expiryDate";
            public const string Downloaded = "downloaded";
        }
    }
}
