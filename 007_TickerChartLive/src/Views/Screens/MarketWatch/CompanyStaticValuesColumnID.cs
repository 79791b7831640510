namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// Keys of the market watch columns whose values come from the company's static information
    /// (symbol, names, market, colour) rather than from the quote feed.
    /// </summary>
    public static class CompanyStaticValuesColumnID
    {
        public const string COMPANY_SYMBOL = "symbol";
        public const string COMPANY_NAME = "name";
        public const string COMPANY_SHORT_NAME = "short_name";
        public const string MARKET_ABRV = "market";
        public const string COMPANY_ARGB = "COMPANY_ARGB";
    }
}
