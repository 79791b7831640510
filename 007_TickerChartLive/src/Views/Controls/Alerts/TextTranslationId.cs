namespace TickerChartLive.Views.Controls.Alerts
{
    /// <summary>
    /// Texts of the alert methods section.
    /// </summary>
    internal static class TextTranslationId
    {
        internal const string AlertMethods = "Alert Methods";
        internal const string AlertMessage = "Alert Message";
    }
}
