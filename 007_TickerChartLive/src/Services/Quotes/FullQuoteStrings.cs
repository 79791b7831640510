namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// Names of quote fields of the full quote that the market watch log reads.
    /// </summary>
    public static class FullQuoteStrings
    {
        /// <summary>
        /// The text of the last automatic chart alert logged for the symbol.
        /// </summary>
        public const string LastChartMessage = "LAST_CHART_MESSAGE";
    }
}
