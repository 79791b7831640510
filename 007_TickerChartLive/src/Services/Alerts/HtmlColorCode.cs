namespace TickerChartLive.Services.Alerts
{
    /// <summary>
    /// The HTML tags that colour a part of an alert's equation text.
    /// </summary>
    public static class HtmlColorCode
    {
        public const string OpenedTagPattern = "<font color=\"#1E90FF\">";
        public const string ClosedTag = "</font>";
    }
}
