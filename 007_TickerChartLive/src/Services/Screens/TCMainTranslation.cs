namespace TickerChartLive.Services.Screens
{
    /// <summary>
    /// The English texts of the screens service's messages, by name.
    /// </summary>
    public static class TCMainTranslation
    {
        public const string Message_FormTitle_NetworkError = "Network Error";
        public const string button_Text_OtherOptions = "Other Options";
    }
}
