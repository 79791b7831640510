/*
 * Holds the basic quote field names as string constants, each value spelled exactly like its
 * member; changing a value here changes the key for every use of the constant, but a literal
 * written elsewhere would not follow.
 */
namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// Names of the basic quote fields, the keys of QuoteMessage.ChangedData and FullData.
    /// </summary>
    public static class BasicFieldDefinition
    {
        public const string LAST = "LAST";
        public const string HIGH = "HIGH";
        public const string LOW = "LOW";
        public const string CHANGE_POINT = "CHANGE_POINT";
        public const string CHANGE_PERCENT = "CHANGE_PERCENT";
        public const string LAST_TRADE_TIME = "LAST_TRADE_TIME";
        public const string TOTAL_TRADES = "TOTAL_TRADES";
        public const string TOTAL_VALUE = "TOTAL_VALUE";
        public const string TOTAL_VOLUME = "TOTAL_VOLUME";
        public const string CURRENCY = "CURRENCY";
        public const string UNIT = "UNIT";
        public const string LONGNAME = "LONGNAME";
        /// <summary>
        /// Kept as spelled; the value matches the member name.
        /// </summary>
        public const string DSPLY_NMRIC = "DSPLY_NMRIC";
    }
}
