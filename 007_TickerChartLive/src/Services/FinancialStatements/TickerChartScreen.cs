/*
 * Holds each financial indicator's English chart label as a const string, in the same order as the
 * ids in R.FinancialIndicatorCallID.
 */
namespace TickerChartLive.Services.FinancialStatements
{
    /// <summary>
    /// Chart labels of the financial indicators asked for by call (R.FinancialIndicatorCallID).
    /// </summary>
    public static class TickerChartScreen
    {
        public const string AccountReceivable = "Account Receivable";
        public const string NetPP = "Net PP&E";
        public const string Inventory = "Inventory";
        public const string LongTermDebt = "Long Term Debt";
        /// <summary>
        /// Sales sits in the place of the TOTAL_REVENUE id, so the label and the id are worded
        /// differently.
        /// </summary>
        public const string Sales = "Sales";
        public const string NetIncome = "Net Income";
        public const string Interest = "Interest";
        /// <summary>
        /// The two EPS labels differ only in their last word, Diluted or Basic.
        /// </summary>
        public const string EPSXomDil = "EPS Diluted";
        public const string NetChangeInventories = "Net Change in Inventories";
        public const string NetChangeProp = "Net Change in Property";
        public const string CostOfRevenue = "Cost of Revenue";
        public const string CashEquivalent = "Cash and Equivalents";
        public const string IncomeTax = "Income Tax";
        public const string StockholderEquity = "Stockholders Equity";
        public const string EPSXomBasic = "EPS Basic";
        public const string TotalAssets = "Total Assets";
    }
}
