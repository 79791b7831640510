namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The texts of the recorder, by name.
    /// </summary>
    public static class TranslationService
    {
        public static class Recorder
        {
            public const string RecordedIn = "Recorded In";
        }
    }
}
