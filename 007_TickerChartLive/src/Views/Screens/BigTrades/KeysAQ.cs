namespace TickerChartLive.Views.Screens.BigTrades
{
    /// <summary>
    /// The big trades screen's grid column keys (the available-column keys the market trades
    /// screen uses for the same fields), the suffix of its history request id, and the English
    /// texts of its toolbar and menu entries.
    /// </summary>
    public static class KeysAQ
    {
        public const string CompanyTrades_CompanySymbol = "Symbol";
        public const string CompanyTrades_CompanyName = "Name";
        public const string CompanyTrades_Time = "time";
        public const string CompanyTrades_Last = "last";
        public const string CompanyTrades_Volume = "LastVolume";
        public const string CompanyTrades_Value = "LastValue";
        public const string CompanyTrades_TradeState = "state";
        public const string CompanyTrades_GainPercent = "UpDownSymbol";
        public const string Stockholm_Split = "SPLIT";
        public const string CompanyTrades_HistoryKey = "_BigTradesHistory";

        public const string MarketWatch_Filter_ToolbarItemName = "Filter";
        public const string MarketWatch_Filter_Included = "Included";
        public const string Menu_QuickStripOptions_AutoFill = "Auto Fill Columns";
        public const string ColumnSummary_ContextMenu = "Columns Summary";
    }
}
