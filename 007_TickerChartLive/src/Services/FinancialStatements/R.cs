/*
 * Groups the financial indicator call ids in the nested FinancialIndicatorCallID class, so callers
 * write R.FinancialIndicatorCallID and the id's name.
 */
namespace TickerChartLive.Services.FinancialStatements
{
    /// <summary>
    /// Ids of the financial indicators that a chart asks for by call; each id is the name of its
    /// member.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// Holds only const strings, so nothing here is built or changed at run time.
        /// </summary>
        public static class FinancialIndicatorCallID
        {
            /// <summary>
            /// Only the first two ids end in _ID and the rest are bare names, so match the text
            /// exactly rather than assume a suffix.
            /// </summary>
            public const string ACCOUNT_RECIEVABLE_ID = "ACCOUNT_RECIEVABLE_ID";
            public const string NET_PP_ID = "NET_PP_ID";
            public const string INVENTORY = "INVENTORY";
            public const string LONG_TERM_DEBT = "LONG_TERM_DEBT";
            public const string TOTAL_REVENUE = "TOTAL_REVENUE";
            public const string NET_INCOME = "NET_INCOME";
            public const string INTEREST = "INTEREST";
            public const string DILUTED_EPS = "DILUTED_EPS";
            public const string NET_CHANGE_INVENTORIES = "NET_CHANGE_INVENTORIES";
            public const string NET_CHANGE_PROP = "NET_CHANGE_PROP";
            public const string COST_OF_REVENUE = "COST_OF_REVENUE";
            public const string CASH_EQUIVALENT = "CASH_EQUIVALENT";
            public const string INCOME_TAX = "INCOME_TAX";
            public const string STOCK_HOLDERS_EQUITY = "STOCK_HOLDERS_EQUITY";
            /// <summary>
            /// BASIC_EPS and DILUTED_EPS are separate ids for the two kinds of earnings per share.
            /// </summary>
            public const string BASIC_EPS = "BASIC_EPS";
            public const string TOTAL_ASSETS = "TOTAL_ASSETS";
        }
    }
}
