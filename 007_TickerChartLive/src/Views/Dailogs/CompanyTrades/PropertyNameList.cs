namespace TickerChartLive.Views.Dailogs.CompanyTrades
{
    /// <summary>
    /// The screen names the company trades dialog asks column captions for.
    /// </summary>
    public static class PropertyNameList
    {
        public const string CompanyTradesGridColumns = "CompanyTrades";
    }
}
