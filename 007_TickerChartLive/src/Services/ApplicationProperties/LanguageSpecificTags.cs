namespace TickerChartLive.Services.ApplicationProperties
{
    /// <summary>
    /// Marks put in texts of one language: ArabicTag (the right-to-left mark) goes before Arabic
    /// text so it is laid out right to left; readers strip it before comparing or parsing.
    /// </summary>
    public class LanguageSpecificTags
    {
        public string ArabicTag
        {
            get { return "\u200F"; }
        }
    }
}
