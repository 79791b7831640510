namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>How far a text keyed by name is converted to the application's language.</summary>
    public enum ArabicConvertLevel
    {
        Small,
        Basic,
        Advanced
    }

    public partial class TcTextTranslation
    {
        /// <summary>
        /// A text keyed by name with its conversion level: the forms' table is keyed by number, so
        /// the text is shown as it stands.
        /// </summary>
        public static string ArabizingFormText(string text, ArabicConvertLevel level)
        {
            return ArabizingFormText(text);
        }
    }
}
