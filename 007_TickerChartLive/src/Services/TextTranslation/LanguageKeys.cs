namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// Texts that the technical-strategy reports' grid looks up by key: each key holds its English
    /// text, which GetText hands to the forms' translation.
    /// </summary>
    public static class LanguageKeys
    {
        public sealed class Key
        {
            private readonly string text;

            public Key(string text)
            {
                this.text = text;
            }

            public string GetText(object form)
            {
                return TcTextTranslation.ArabizingFormText(text);
            }
        }

        public static class General
        {
            public static readonly Key NA = new Key("NA");
            public static readonly Key NAA = new Key("N/A");
            public static readonly Key arNotAvailable = new Key("Not Available");
            public static readonly Key SymbolChart = new Key("Chart");
        }

        public static class MarketsColumns
        {
            public static readonly Key clmCompanyKey = new Key("Company");
            public static readonly Key clmDescriptionKey = new Key("Description");
            public static readonly Key clmLastKey = new Key("Last");
            public static readonly Key clmSettings = new Key("Settings");
        }
    }
}
