namespace TickerChartLive.Views.Controls.InstantDetailedQuote
{
    /// <summary>
    /// Keys of the instant detailed quote's fields in an update. Each key is the name of its member.
    /// </summary>
    internal static class InstantDetailedDataSource
    {
        internal const string INSTANT_DETAILED_QUOTE_FIELD_CHANGE_POINT = "INSTANT_DETAILED_QUOTE_FIELD_CHANGE_POINT";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_CHANGE_PERCENT = "INSTANT_DETAILED_QUOTE_FIELD_CHANGE_PERCENT";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_MIN = "INSTANT_DETAILED_QUOTE_FIELD_MIN";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_MAX = "INSTANT_DETAILED_QUOTE_FIELD_MAX";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_LAST_PRICE = "INSTANT_DETAILED_QUOTE_FIELD_LAST_PRICE";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_OPEN = "INSTANT_DETAILED_QUOTE_FIELD_OPEN";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_PCLOSE = "INSTANT_DETAILED_QUOTE_FIELD_PCLOSE";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_DIRECTION = "INSTANT_DETAILED_QUOTE_FIELD_DIRECTION";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_KEY = "INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_KEY";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_VALUE = "INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_VALUE";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_KEY = "INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_KEY";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_VALUE = "INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_VALUE";
        internal const string INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_DATE = "INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_DATE";
    }

    /// <summary>
    /// Key of the topic's full name in an update, and the values of a price's direction. Each is
    /// the name of its member.
    /// </summary>
    internal static class MetaDataConstants
    {
        internal const string FULL_KEY = "FULL_KEY";
        internal const string DIRECTION_UPWARD = "DIRECTION_UPWARD";
        internal const string DIRECTION_DOWNWARD = "DIRECTION_DOWNWARD";
        internal const string DIRECTION_HORIZONTAL = "DIRECTION_HORIZONTAL";
    }
}

namespace TickerChartLive.Views.Controls.InstantDetailedQuote
{
    /// <summary>
    /// Text numbers of the instant quote's report links.
    /// </summary>
    internal static class eTranslationType
    {
        internal const int GeneralReport = 0;
    }
}
