namespace TickerChartLive_Properties
{
    /// <summary>
    /// Keys of the technical strategy report grids: their fixed columns (symbol, company,
    /// description, change) and the settings row and columns that the grids add beside the
    /// report's own columns.
    /// </summary>
    public static class clsCommon
    {
        public const string CONST_Settings = "Settings";
        public const string CONST_MarketWatchChange = "MarketWatchChange";
        public const string CONST_MarketWatchChangeColKey = "MarketWatchChangeCol";
        public const string CONST_MarketWatchChange2ColKey = "MarketWatchChange2Col";
        public const string CONST_MarketWatchCompanyColKey = "MarketWatchCompanyCol";

        public static class ConstsColumnKeys
        {
            public const string Last_LST = "Symbol";
            public const string Comapny = "Name";
            public const string InstDescription = "InstDescription";
            public const string Change = "Change";
        }
    }
}
