/*
 * Lists quote field keys as constants whose values equal their own names, so a lookup reads the
 * same text as the member's name. Renaming a member is harmless, but changing a value changes
 * which streamed field is read.
 */
namespace TickerChartLive.Views.ToolTips.MarketWatch
{
    /// <summary>
    /// The keys of the quote fields that the dialog reads from the streamed updates.
    /// </summary>
    public static class AbvRFieldReference
    {
        public const string CHANGE_FROM_YEAR_LOW = "CHANGE_FROM_YEAR_LOW";
        public const string COMPANY_ACTION = "COMPANY_ACTION";
        public const string COMPANY_ANNOTATION = "COMPANY_ANNOTATION";
        public const string DAY_HIGH = "DAY_HIGH";
        public const string DAY_LOW = "DAY_LOW";
        public const string LAST_TRADE = "LAST_TRADE";
        public const string MARKET_SHORT_NAME = "MARKET_SHORT_NAME";
        public const string NAME = "NAME";
        public const string PREVIOUS_CLOSE = "PREVIOUS_CLOSE";
        public const string SECURITY_TYPE = "SECURITY_TYPE";
        public const string SHORT_STATUS = "SHORT_STATUS";
        public const string SYMBOL = "SYMBOL";
        public const string SYMBOL_GROUP = "SYMBOL_GROUP";
        public const string SYMBOL_WITHOUT_ABBREVIATION = "SYMBOL_WITHOUT_ABBREVIATION";
        public const string YEAR_HIGH = "YEAR_HIGH";
        /// <summary>
        /// The date keys are separate from the YEAR_HIGH and YEAR_LOW price keys, so reading the
        /// date of a yearly high takes its own key.
        /// </summary>
        public const string YEAR_HIGH_DATE = "YEAR_HIGH_DATE";
        public const string YEAR_LOW = "YEAR_LOW";
        public const string YEAR_LOW_DATE = "YEAR_LOW_DATE";
        public const string YEAR_TO_DATE_AVERAGE = "YEAR_TO_DATE_AVERAGE";
        public const string YEAR_UP_DOWN_PCT = "YEAR_UP_DOWN_PCT";
    }
}
