namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The numbers of the financial report period dialogs' texts, in the order the dialogs use them.
    /// </summary>
    public enum FormText
    {
        Period,
        Periods,
        Year,
        Quarter,
        Ok,
        YearTitle
    }
}
