/*
 * Declares the position grid's column keys as string consts, along with GetColType, which gives
 * the key the value formatter uses for a column. Most keys carry the prefix Position_. The five
 * that begin with Account_ are shared with the catalogue, so their values must not be changed to
 * match the others.
 */
namespace TickerChartLive.Services.Trading.TradeStation
{
    /// <summary>
    /// Keys of the positions grid's columns. Where the catalogue holds the column, the key is the
    /// catalogue's own (the Account_ entries owned by TradeStationMyPortfolio).
    /// </summary>
    public partial class TradeStationAvailableColumns
    {
        /// <summary>
        /// Blank, Info and Key head the list. COL_LONG_SHORT further down lacks the KEY_ of the
        /// other names, but its value follows the same Position_ pattern.
        /// </summary>
        public const string COL_KEY_BLANK = "Position_Blank";
        public const string COL_KEY_INFO = "Position_Info";
        public const string COL_KEY_KEY = "Position_Key";
        public const string COL_KEY_ACCOUNT_NAME = "Position_AccountName";
        public const string COL_KEY_SYMBOL = "Position_Symbol";
        public const string COL_KEY_NAME = "Position_Name";
        public const string COL_KEY_STATUS = "Position_Status";
        public const string COL_KEY_TIMESTAMP = "Position_Timestamp";
        public const string COL_LONG_SHORT = "Position_LongShort";
        public const string COL_KEY_QUANTITY = "Position_Quantity";
        public const string COL_KEY_AVERAGE_PRICE = "Position_AveragePrice";
        public const string COL_KEY_MARK_TO_MARKET_PRICE = "Position_MarkToMarketPrice";
        public const string COL_KEY_LAST_PRICE = "Position_LastPrice";
        public const string COL_KEY_ASK_PRICE = "Position_AskPrice";
        public const string COL_KEY_BID_PRICE = "Position_BidPrice";
        /// <summary>
        /// The value and profit columns here use Account_ values, so COL_KEY_OPEN_PROFIT_LOSS is
        /// "Account_UnrealizedPL". COL_KEY_OPEN_PROFIT_LOSS_QTY, between them, keeps Position_.
        /// </summary>
        public const string COL_KEY_MARKET_VALUE = "Account_MarketValue";
        public const string COL_KEY_TOTAL_COST = "Account_TotalCost";
        public const string COL_KEY_OPEN_PROFIT_LOSS = "Account_UnrealizedPL";
        public const string COL_KEY_OPEN_PROFIT_LOSS_PERCENT = "Account_UnrealizedPercent";
        public const string COL_KEY_OPEN_PROFIT_LOSS_QTY = "Position_OpenProfitLossQty";
        public const string COL_KEY_DAYS_PROFIT_LOSS = "Account_DayPL";
        public const string COL_KEY_INITIAL_MARGIN = "Position_InitialMargin";
        public const string COL_KEY_MAINTENANCE_MARGIN = "Position_MaintenanceMargin";
        public const string COL_KEY_ORDER_OCO = "Position_OrderOCO";
        public const string COL_KEY_ORDER_BO = "Position_OrderBO";

        /// <summary>
        /// The key the value formatter formats a column's values by: the column's own key.
        /// </summary>
        public string GetColType(string columnKey)
        {
            // This is an identity mapping that reads no instance state.
            // GetColType("Position_Quantity") returns "Position_Quantity", and null comes back as
            // null.
            return columnKey;
        }
    }
}
