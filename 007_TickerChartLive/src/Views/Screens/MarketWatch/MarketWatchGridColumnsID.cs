namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// Keys of the market watch grid's own columns (the icon columns its grid paints) and of the
    /// quote fields that its real-time handler reads for every row.
    /// </summary>
    public static class MarketWatchGridColumnsID
    {
        public const string NOTES_COLUMN_ID = "colNotesValue";
        public const string ALERTS_COLUMN_ID = "colAlertsValue";
        public const string MARKET_WATCH_NEWS = "colNewsValue";
        public const string MARKET_WATCH_ANALYSIS = "colAnalysisValue";
        public const string SMART_ORDERS_COLUMN_ID = "colSmartOrdersValue";
        public const string COMPANY_ARGB_COLUMN_ID = "colCompanyColorValue";

        public const string MARKET_WATCH_CHANGE_MARKET_STATUS = "MARKET_STATUS";
        public const string COMPANY_ID_COLUMN_ID = "COMPANY_ID";
        public const string HightlightRow = "HIGHLIGHT_ROW";
        public const string adjusted_close_qtty = "ADJUSTED_CLOSE_QTTY";
        public const string adjusted_close_price = "ADJUSTED_CLOSE_PRICE";
    }
}
