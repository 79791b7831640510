namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
    /// <summary>
    /// Keys of the quote fields that the market financial overview reads. Each key is the name of its member.
    /// </summary>
    internal static class QuoteRealTimeColumnKeys
    {
        internal const string CurrencyFieldName = "CurrencyFieldName";
        internal const string ShortNameFieldName = "ShortNameFieldName";
        internal const string HasUpdateNewValues = "HasUpdateNewValues";
    }
}

namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
    /// <summary>
    /// Name of the market financial overview's quote filter.
    /// </summary>
    internal static class RealTimeQuoteUpdateFilterIds
    {
        internal const string FinancialStatmentsOverview = "FinancialStatmentsOverview";
    }
}

namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
    /// <summary>
    /// Keys of the columns of the market financial overview's indicator grid. Each key is the name
    /// of its member.
    /// </summary>
    internal static class NavigationItem_Properties
    {
        internal const string Navigation_CompanyName = "Navigation_CompanyName";
        internal const string FinancialReport_Value = "FinancialReport_Value";
        internal const string FinancialReport_MarketCap = "FinancialReport_MarketCap";
    }
}
