/*
 * Twenty-one string constants, each a distinct key into the quote fields a screen reads. A const
 * is copied into every assembly that uses it at compile time, so a changed value only reaches
 * those assemblies once they are rebuilt.
 */
namespace Common
{
    /// <summary>
    /// Keys of the quote fields that the quotes service sends in a QuoteMessage (ChangedData and
    /// FullData), as the trading screens subscribe to them in QuoteRealTimeColumns.
    /// </summary>
    public static class FieldsConstants
    {
        /// <summary>
        /// Each price key has its size key beside it: ASK with ASKSIZE, BID with BIDSIZE.
        /// </summary>
        public const string FIELD_ASK_PRICE = "ASK";
        public const string FIELD_ASK_QUANTITY = "ASKSIZE";
        public const string FIELD_BID_PRICE = "BID";
        public const string FIELD_BID_QUANTITY = "BIDSIZE";
        public const string FIELD_LAST_TRADE = "LASTTRADEPRICE";
        public const string FIELD_LAST_TRADE_QUANTITY = "LASTTRADEVOLUME";
        public const string FIELD_TRADE_CHANGE = "CHANGEVALUE";
        public const string FIELD_PERCENTAGE_CHANGE = "PERCENTCHANGE";
        public const string FIELD_TOTAL_VOLUME = "VOLUME";
        public const string FIELD_TOTAL_VALUE = "VALUE";
        /// <summary>
        /// MAX and MIN are separate keys from HIGH and LOW, so each pair is looked up on its own.
        /// </summary>
        public const string FIELD_MAXPRICE = "MAX";
        public const string FIELD_MINPRICE = "MIN";
        public const string FIELD_HIGH = "HIGH";
        public const string FIELD_LOW = "LOW";
        public const string FIELD_TODAYS_OPEN = "OPEN";
        /// <summary>
        /// CLOSINGPRICE and TODCLOSINGPRICE are two different keys; one cannot be read in place of
        /// the other.
        /// </summary>
        public const string FIELD_CLOSE = "CLOSINGPRICE";
        public const string FIELD_TODAYS_CLOSE = "TODCLOSINGPRICE";
        public const string FIELD_COMPANY_NAME = "NAME";
        public const string FIELD_UNDERLYING = "UNDERLYING";
        public const string FIELD_UNIQUE_SYMBOL = "SYMBOL";
        public const string FIELD_DEPTH_LEVEL_ID = "DEPTHLEVELID";
    }
}
