namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// Text numbers by the kind of text that TcTextTranslation.ArabizingFormText is asked for.
    /// </summary>
    public static class UITextLocalizationLevel
    {
        public const int GENERIC = 0;
        public const int LABEL = 1;
        public const int MESSAGE_BOX_TITLE = 2;
    }
}
