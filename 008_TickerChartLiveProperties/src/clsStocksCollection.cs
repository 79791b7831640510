namespace TickerChartLive_Properties
{
    /// <summary>
    /// Quote column keys of the SeldaBex portfolio grid.
    /// </summary>
    public static class clsStocksCollection
    {
        public const string FORMATTED_SYMBOL = "Symbol";
        public const string LAST_STRING = "Price";
        public const string QUANTITY_STRING = "OpenQty";
        public const string CHANGE_STRING = "CHANGE";
        public const string PERCENT_CHANGE_STRING = "CHANGE.%";
        public const string PERCENT_CHANGE_52_WK_HI = "CHANGE.52WK.HIGH.%";
        public const string PERCENT_CHANGE_52_WK_LO = "CHANGE.52WK.LOW.%";
        public const string VOLUME_STRING = "VOLUME";
        public const string OPEN_STRING = "OPEN";
        public const string HIGH_STRING = "HIGH";
        public const string LOW_STRING = "LOW";
    }

    /// <summary>
    /// Position column keys of the SeldaBex portfolio grid that its summary row aggregates.
    /// </summary>
    public static class ClsSeldaBexPortfolio
    {
        public const string ROW_COUNT = "Symbol";
        public const string MARKET_VALUE = "MarketValue";
        public const string GROSS_PROFIT = "UnrealizedPL";
    }
}
