namespace Common {
    public static partial class Constants {
        // First part of the streamer topics that belong to no market: historical data and the
        // free columns ("FreeColumn.<id>").
        public const string HISTORICAL_DATA_TOPIC_PARAM = "HistoricalData";
        public const string FREE_COLUMNS_TOPIC_PARAM = "FreeColumn";
        public const string ROOT_MSG_ID = FREE_COLUMNS_TOPIC_PARAM;

        // Interval of the market scope technical signals topics.
        public const string DEFAULT_DAY_PERIOD = "1d";

        // A filter's condition formula is stored as '|'-separated tokens; these are the user-format
        // tokens and the math tokens they stand for.
        public const string FILTER_IF_JANUARY = "IF";
        public const string FILTER_IF = "if";
        public const string FILTER_ELSE_JANUARY = "ELSE";
        public const string FILTER_ELSE = "else";
        public const string FILTER_IFF_JANUARY = "IIF";
        public const string FILTER_IIF = "if";
        public const string FILTER_LOWER_THAN_JANUARY = "LT";
        public const string FILTER_LOWER_THAN = "<";
        public const string FILTER_BIGGER_THAN_JANUARY = "GT";
        public const string FILTER_BIGGER_THAN = ">";

        // The condition formula of the filter of the companies with empty columns (the loser
        // companies), which is not evaluated.
        public const string EMPTY_COLUMNS_FILTER_KEY_IN_CODE = "EmptyColumns";
    }
}
