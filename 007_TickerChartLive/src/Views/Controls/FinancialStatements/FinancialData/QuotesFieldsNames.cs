namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// Keys of the quote fields that the financial indicators read. Each key is the name of its member.
    /// </summary>
    internal static class QuotesFieldsNames
    {
        internal const string ChangePercent = "ChangePercent";
        internal const string MarketCapitalisationUsd = "MarketCapitalisationUsd";
        internal const string ProfitPercent = "ProfitPercent";
    }
}

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// Keys of the ratios grid's columns, and of the quote field whose price the ratios divide.
    /// </summary>
    internal static class ApplicationConst
    {
        internal const string Field_Col = "Field_Col";
        internal const string Value_Col = "Value_Col";
        internal const string LastTradedPriceFid = "LastTradedPrice";
    }
}
