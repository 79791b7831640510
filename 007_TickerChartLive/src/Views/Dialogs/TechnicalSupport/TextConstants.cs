namespace TickerChartLive.Views.Dialogs.TechnicalSupport
{
    /// <summary>
    /// The English texts of the dialog, by name.
    /// </summary>
    public static class TextConstants
    {
        public const string ERROR_TITLE = "ERROR TITLE";
        public const string TECHNICAL_SUPPORT_TITLE = "TECHNICAL SUPPORT TITLE";
    }
}
