namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// English texts of the login's status lines and messages, translated where they are shown;
    /// Title, URLTitle, OkButton and YesNoQuestion also key the parts of a server's validation
    /// message.
    /// </summary>
    public static class MessagesTexts
    {
        public const string GetListOfSymbols = "Getting the list of symbols...";
        public const string BuildingDataStructure = "Building the data structure...";
        public const string CreateWorkSpace = "Creating the workspace...";
        public const string CreateWorkSpaceInformatinFailed = "Creating the workspace information failed.";
        public const string LoginFailed = "Login failed.";
        public const string LoginFailedDetails = "Login failed, please try again later.";
        public const string LoginValidationFaild = "Login validation failed.";
        public const string Message = "Message";
        public const string Cancel = "Cancel";
        public const string OkButton = "OK";
        public const string Title = "Title";
        public const string URLTitle = "URL";
        public const string YesNoQuestion = "Question";
    }
}
