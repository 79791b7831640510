namespace Common {
    public static partial class Constants {
        // Ids of the default financial columns that hold a free column's number or text; each id
        // is the name of its member without the FREE_NUMBER_ / FREE_STRING_ prefix.
        public const string FREE_NUMBER_StatefromOneOfFreeColumnOne = "StatefromOneOfFreeColumnOne";
        public const string FREE_NUMBER_StatefromOneOfFreeColumnTwo = "StatefromOneOfFreeColumnTwo";
        public const string FREE_STRING_QuarterOrAnnualInStaementFinancialColumn = "QuarterOrAnnualInStaementFinancialColumn";
        public const string FREE_STRING_Statement_AnalystCommentsFinancialColumn = "Statement_AnalystCommentsFinancialColumn";
        public const string FREE_STRING_Statement_CashFlowFinancialColumn = "Statement_CashFlowFinancialColumn";
        public const string FREE_STRING_Statement_EPSFinancialColumn = "Statement_EPSFinancialColumn";
        public const string FREE_STRING_Statement_GeneralFinancialColumn = "Statement_GeneralFinancialColumn";
        public const string FREE_STRING_Statement_RatiosFinancialColumn = "Statement_RatiosFinancialColumn";
        public const string FREE_STRING_ValuesinStatementFinancialColumn = "ValuesinStatementFinancialColumn";
    }
}
