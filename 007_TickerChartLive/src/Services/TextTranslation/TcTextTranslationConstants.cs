namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The names of the screens' pages: a page's default settings are backed up under its name.
    /// </summary>
    public static class TcTextTranslationConstants
    {
        public const string PAGES_TYPE_CHARTCENTER = "ChartCenter";
    }
}
