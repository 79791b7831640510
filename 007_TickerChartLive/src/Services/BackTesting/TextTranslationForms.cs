namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// Text numbers of the forms' texts in the translation table, one per form.
    /// </summary>
    public static class TextTranslationForms
    {
        public const int BackTestingMain = 1;
    }
}
