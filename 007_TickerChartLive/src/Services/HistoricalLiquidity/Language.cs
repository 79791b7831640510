namespace TickerChartLive.Services.HistoricalLiquidity
{
    /// <summary>
    /// Formats of the historical liquidity texts.
    /// </summary>
    public static class Language
    {
        // The date of a daily, weekly or monthly record (the feed's dates are normalised to it).
        public const string Misc_HistoricalLiquidity_Header_DateTime_DateFormat = "yyyy-MM-dd";
    }
}
