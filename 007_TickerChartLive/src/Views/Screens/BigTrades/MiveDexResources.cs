/*
 * Holds the big trades screen's fixed English labels: its title, the buy and sell sides, value,
 * the dialog buttons, loading and watchlist notes, and four comparison operators.
 */
namespace TickerChartLive.Views.Screens.BigTrades
{
    /// <summary>
    /// The English texts of the big trades screen, given with their text numbers to
    /// TcTextTranslation.ArabizingFormText.
    /// </summary>
    public static class MiveDexResources
    {
        public const string CompanyTrades_Title = "Big Trades";
        public const string CompanyTrades_Buy = "Buy";
        public const string CompanyTrades_Sell = "Sell";
        public const string Basic_Value = "Value";
        public const string Basic_Properties = "Properties...";
        public const string Button_Apply = "Apply";
        public const string Button_Cancel = "Cancel";
        public const string Fundamentals_LoadingData = "Loading data...";
        public const string Fundamentals_Watchlist = "Watchlist";
        /// <summary>
        /// The operators pair strict and inclusive forms. The member GreaterOrEqualThan orders its
        /// words differently from its text "Greater than or equal".
        /// </summary>
        public const string Operator_GreaterThan = "Greater than";
        public const string Operator_LessThan = "Less than";
        public const string Operator_GreaterOrEqualThan = "Greater than or equal";
        public const string Operator_LessOrEqualThan = "Less than or equal";
    }
}
