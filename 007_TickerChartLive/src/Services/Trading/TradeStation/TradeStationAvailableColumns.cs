/*
 * Builds the catalogue of grid columns offered for TradeStation account screens and stores it in
 * the _AvailableColumns collection inherited from AvailableColumnsService. One shared object is
 * exposed through the lazily created Instance property, and InitAvailableColumns fills the
 * collection with one AvailableColumnInfo per string key. Each entry names the screen it belongs
 * to through a one-item ColumnOwner list: TradeStationAccountTransactions, TradeStationMyPortfolio
 * or TradeStationMyOrders. Header captions are not used as written; each one passes through
 * TcTextTranslation.ArabizingFormText together with an integer, so the text a user sees is
 * whatever that call returns.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public partial class TradeStationAvailableColumns : AvailableColumnsService
    {
        /// <summary>
        /// Gives every caller the same registry object, so all TradeStation grids read one shared
        /// set of column definitions rather than each building its own.
        /// </summary>
        public static TradeStationAvailableColumns Instance
        {
            // The first read creates the object and stores it in _Instance, and every later read
            // returns that stored object. Whatever work the constructor and base class do
            // therefore happens on first access, not when the program starts.
            get
            {
                // A null field means no object has been made yet. Nothing in this file sets
                // _Instance back to null, so once created the object is kept and reused for the
                // rest of the run.
                if (_Instance == null)
                {
                    _Instance = new TradeStationAvailableColumns();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Backing field for Instance; it starts as null so that creation waits until something
        /// first reads the property.
        /// </summary>
        private static TradeStationAvailableColumns _Instance = null;

        /// <summary>
        /// Overrides the base-class hook that fills _AvailableColumns; nothing in this file calls
        /// it, so when it runs is decided by AvailableColumnsService. One pass adds 48 entries: 4
        /// position columns, 20 portfolio columns and 24 order columns. All keys here are distinct,
        /// and every entry passes its key twice, as the collection key and as the second
        /// AvailableColumnInfo argument, so a rename must change both to keep them matching. Every
        /// entry uses ColumnCategory.Financial and ColumnDoubleClickWindow.settings.
        /// </summary>
        protected override void InitAvailableColumns()
        {
            // Position group, four keys all owned by TradeStationAccountTransactions. The
            // constructor arguments run in a fixed order: category, key, translated caption, value
            // type, value format, owner list, an integer, color, double-click window and font.
            // Product is one of only three entries in the whole method that use
            // ColumnFont.AlwaysNumberFont; the others use ColumnFont.Default.
            _AvailableColumns.Add("Position_Product", new AvailableColumnInfo(ColumnCategory.Financial, "Position_Product", TcTextTranslation.ArabizingFormText("Product", 34), ColumnValueType.String, ColumnValueFormat.RefrenceNumber, new List<ColumnOwner>() { ColumnOwner.TradeStationAccountTransactions }, 80, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
            // Shares the caption text "Exchange" with Account_OrderExchange below, but the keys,
            // owners and translation integers differ, so the two are separate columns that never
            // collide in the collection.
            _AvailableColumns.Add("Position_Exchange", new AvailableColumnInfo(ColumnCategory.Financial, "Position_Exchange", TcTextTranslation.ArabizingFormText("Exchange", 35), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationAccountTransactions }, 200, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Position_Currency", new AvailableColumnInfo(ColumnCategory.Financial, "Position_Currency", TcTextTranslation.ArabizingFormText("Currency", 15), ColumnValueType.Number, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationAccountTransactions }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // The caption "Expiration Date" appears again on Account_OrderExpireDate with another
            // integer. Because the integer goes to ArabizingFormText along with the text, each
            // entry keeps its own pair, and changing one entry leaves the other alone.
            _AvailableColumns.Add("Position_ExpireDate", new AvailableColumnInfo(ColumnCategory.Financial, "Position_ExpireDate", TcTextTranslation.ArabizingFormText("Expiration Date", 16), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationAccountTransactions }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));

            // Portfolio group, twenty keys owned by TradeStationMyPortfolio. Buying Power, Day
            // Trading Buying Power and Profile Id use ColumnValueFormat.RefrenceNumber, a value
            // spelled as it stands in the enum it comes from.
            _AvailableColumns.Add("Account_BuyingPower", new AvailableColumnInfo(ColumnCategory.Financial, "Account_BuyingPower", TcTextTranslation.ArabizingFormText("Buying Power", 50), ColumnValueType.String, ColumnValueFormat.RefrenceNumber, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 85, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Market Value is the second of the three entries using ColumnFont.AlwaysNumberFont.
            _AvailableColumns.Add("Account_MarketValue", new AvailableColumnInfo(ColumnCategory.Financial, "Account_MarketValue", TcTextTranslation.ArabizingFormText("Market Value", 34), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 80, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
            _AvailableColumns.Add("Account_Balance", new AvailableColumnInfo(ColumnCategory.Financial, "Account_Balance", TcTextTranslation.ArabizingFormText("Balance", 35), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 200, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_BalancePerDay", new AvailableColumnInfo(ColumnCategory.Financial, "Account_BalancePerDay", TcTextTranslation.ArabizingFormText("Balance Per Day", 36), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_DayTradingBuyingPower", new AvailableColumnInfo(ColumnCategory.Financial, "Account_DayTradingBuyingPower", TcTextTranslation.ArabizingFormText("Day Trading Buying Power", 20), ColumnValueType.Number, ColumnValueFormat.RefrenceNumber, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_CalculatedMargin", new AvailableColumnInfo(ColumnCategory.Financial, "Account_CalculatedMargin", TcTextTranslation.ArabizingFormText("Calculated Margin", 47), ColumnValueType.Date, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 90, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Long Amount, Short Amount and Short Market Value pair ColumnValueFormat.Price with
            // ColumnColor.PriceColor; Commission Per Contract uses the same Price format but keeps
            // ColumnColor.DefaultColor.
            _AvailableColumns.Add("Account_LongAmount", new AvailableColumnInfo(ColumnCategory.Financial, "Account_LongAmount", TcTextTranslation.ArabizingFormText("Long Amount", 31), ColumnValueType.Number, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_ShortAmount", new AvailableColumnInfo(ColumnCategory.Financial, "Account_ShortAmount", TcTextTranslation.ArabizingFormText("Short Amount", 21), ColumnValueType.Number, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_CommissionPerContract", new AvailableColumnInfo(ColumnCategory.Financial, "Account_CommissionPerContract", TcTextTranslation.ArabizingFormText("Commission Per Contract", 30), ColumnValueType.Number, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_ShortMarketValue", new AvailableColumnInfo(ColumnCategory.Financial, "Account_ShortMarketValue", TcTextTranslation.ArabizingFormText("Short Market Value", 40), ColumnValueType.Number, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 120, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Commission Per Trade is declared with ColumnValueFormat.DateTime and
            // ColumnColor.PriceColor, unlike the other commission entry above it; the grid handles
            // it according to these values, not according to its caption.
            _AvailableColumns.Add("Account_CommissionPerTrade", new AvailableColumnInfo(ColumnCategory.Financial, "Account_CommissionPerTrade", TcTextTranslation.ArabizingFormText("Commission Per Trade", 42), ColumnValueType.Number, ColumnValueFormat.DateTime, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // P/L is given ColumnColor.UpColor and Day P/L is given ColumnColor.DownColor; these
            // are the only entries in the method that use those two colors.
            _AvailableColumns.Add("Account_PL", new AvailableColumnInfo(ColumnCategory.Financial, "Account_PL", TcTextTranslation.ArabizingFormText("P/L", 44), ColumnValueType.Number, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.UpColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_DayPL", new AvailableColumnInfo(ColumnCategory.Financial, "Account_DayPL", TcTextTranslation.ArabizingFormText("Day P/L", 43), ColumnValueType.Number, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DownColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Unrealized P/L, Unrealized P/L Per Day, Unrealized P/L %, Total Cost and Total
            // Margin all use ColumnValueFormat.Number, while Unrealized % between them uses
            // ColumnValueFormat.Price.
            _AvailableColumns.Add("Account_UnrealizedPL", new AvailableColumnInfo(ColumnCategory.Financial, "Account_UnrealizedPL", TcTextTranslation.ArabizingFormText("Unrealized P/L", 46), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 110, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_UnrealizedPercent", new AvailableColumnInfo(ColumnCategory.Financial, "Account_UnrealizedPercent", TcTextTranslation.ArabizingFormText("Unrealized %", 27), ColumnValueType.Number, ColumnValueFormat.Price, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_UnrealizedPLPerDay", new AvailableColumnInfo(ColumnCategory.Financial, "Account_UnrealizedPLPerDay", TcTextTranslation.ArabizingFormText("Unrealized P/L Per Day", 29), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // The key ends in PercentPerDay while the caption passed for translation is
            // "Unrealized P/L %"; the user sees the caption, while the key is what other code
            // looks the column up by.
            _AvailableColumns.Add("Account_UnrealizedPLPercentPerDay", new AvailableColumnInfo(ColumnCategory.Financial, "Account_UnrealizedPLPercentPerDay", TcTextTranslation.ArabizingFormText("Unrealized P/L %", 45), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 110, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_TotalCost", new AvailableColumnInfo(ColumnCategory.Financial, "Account_TotalCost", TcTextTranslation.ArabizingFormText("Total Cost", 48), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_TotalMargin", new AvailableColumnInfo(ColumnCategory.Financial, "Account_TotalMargin", TcTextTranslation.ArabizingFormText("Total Margin", 49), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Although the key contains "Order", this entry is owned by TradeStationMyPortfolio,
            // not TradeStationMyOrders. Which screen shows a column follows the ColumnOwner list,
            // not the key prefix, and this is the last portfolio entry.
            _AvailableColumns.Add("Account_OrderProfileId", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderProfileId", TcTextTranslation.ArabizingFormText("Profile Id", 1), ColumnValueType.String, ColumnValueFormat.RefrenceNumber, new List<ColumnOwner>() { ColumnOwner.TradeStationMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));

            // Orders group, twenty-four keys owned by TradeStationMyOrders, all starting with the
            // Account_Order prefix. Order Reference, Account ID and Side use
            // ColumnValueFormat.RefrenceNumber like the reference-style portfolio columns.
            _AvailableColumns.Add("Account_OrderReference", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderReference", TcTextTranslation.ArabizingFormText("Order Reference", 2), ColumnValueType.Number, ColumnValueFormat.RefrenceNumber, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders}, 85, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Order Exchange is the third and last entry using ColumnFont.AlwaysNumberFont.
            _AvailableColumns.Add("Account_OrderExchange", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderExchange", TcTextTranslation.ArabizingFormText("Exchange", 6), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 80, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.AlwaysNumberFont));
            _AvailableColumns.Add("Account_OrderType", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderType", TcTextTranslation.ArabizingFormText("Type", 7), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 200, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderComment", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderComment", TcTextTranslation.ArabizingFormText("Comment", 5), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Order time and order date are two separate keys: the time is declared as
            // ColumnValueType.String, while Account_OrderLocalDate further down is declared as
            // ColumnValueType.Date.
            _AvailableColumns.Add("Account_OrderLocalTime", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderLocalTime", TcTextTranslation.ArabizingFormText("Time", 4), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 80, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Stop Price, Limit Price, Avg. Fill Price and Order Count use
            // ColumnValueFormat.Number with ColumnColor.PriceColor. Avg. Executed Price, a few
            // lines down, instead uses ColumnValueFormat.RawText and ColumnColor.DefaultColor.
            _AvailableColumns.Add("Account_OrderStopPrice", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderStopPrice", TcTextTranslation.ArabizingFormText("StopPrice", 13), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderLimitPrice", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderLimitPrice", TcTextTranslation.ArabizingFormText("Limit Price", 52), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderAvgExecPrice", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderAvgExecPrice", TcTextTranslation.ArabizingFormText("Avg. Executed Price", 8), ColumnValueType.Number, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderAccountID", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderAccountID", TcTextTranslation.ArabizingFormText("Account ID", 10), ColumnValueType.Number, ColumnValueFormat.RefrenceNumber, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderSide", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderSide", TcTextTranslation.ArabizingFormText("Side", 11), ColumnValueType.Number, ColumnValueFormat.RefrenceNumber, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Limit Price Type is kept as a separate key from Account_OrderLimitPrice, so the type
            // and the price value are distinct columns in the orders grid.
            _AvailableColumns.Add("Account_OrderLimitPriceType", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderLimitPriceType", TcTextTranslation.ArabizingFormText("LimitPriceType", 12), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderAvgFillPrice", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderAvgFillPrice", TcTextTranslation.ArabizingFormText("Avg. Fill Price", 54), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderCount", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderCount", TcTextTranslation.ArabizingFormText("Order Count", 53), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.PriceColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderEntryRepresentativeName", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderEntryRepresentativeName", TcTextTranslation.ArabizingFormText("Entry Representative", 51), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Date and Expiration Date in this group are both declared as ColumnValueType.Date
            // with ColumnValueFormat.RawText.
            _AvailableColumns.Add("Account_OrderLocalDate", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderLocalDate", TcTextTranslation.ArabizingFormText("Date", 3), ColumnValueType.Date, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 90, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Entry Representative Code is a separate key from
            // Account_OrderEntryRepresentativeName above, so the name and the code are offered as
            // two independent columns.
            _AvailableColumns.Add("Account_OrderEntryRepresentativeCode", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderEntryRepresentativeCode", TcTextTranslation.ArabizingFormText("Entry Representative Code", 9), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 150, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderExpireDate", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderExpireDate", TcTextTranslation.ArabizingFormText("Expiration Date", 55), ColumnValueType.Date, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 90, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderClientIP", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderClientIP", TcTextTranslation.ArabizingFormText("Client IP", 15), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Precondition Type and Bracket Type are separate keys declared with different value
            // types: Number with Number format for the first and String with RawText for the
            // second.
            _AvailableColumns.Add("Account_OrderPreconditionType", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderPreconditionType", TcTextTranslation.ArabizingFormText("Precondition Type", 48), ColumnValueType.Number, ColumnValueFormat.Number, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 140, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderBracketType", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderBracketType", TcTextTranslation.ArabizingFormText("Bracket Type", 17), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 80, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderAdmin", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderAdmin", TcTextTranslation.ArabizingFormText("Admin", 50), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // USD Exch Rate is declared with ColumnValueType.Date and ColumnValueFormat.RawText;
            // since the caption comes from ArabizingFormText, only these declared values decide
            // how the grid treats the column.
            _AvailableColumns.Add("Account_OrderTransUSDExchRate", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderTransUSDExchRate", TcTextTranslation.ArabizingFormText("USD Exch Rate", 16), ColumnValueType.Date, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 90, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            _AvailableColumns.Add("Account_OrderCashOnDelivery", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderCashOnDelivery", TcTextTranslation.ArabizingFormText("Cash On Delivery", 18), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 250, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
            // Last registered column. A new column needs a key not used anywhere in this method,
            // the same key repeated as the second argument, and a ColumnOwner list naming the
            // screen that should show it; placement in this list follows the owner groups above.
            _AvailableColumns.Add("Account_OrderTransNASDAQ", new AvailableColumnInfo(ColumnCategory.Financial, "Account_OrderTransNASDAQ", TcTextTranslation.ArabizingFormText("NASDAQ", 1), ColumnValueType.String, ColumnValueFormat.RawText, new List<ColumnOwner>() { ColumnOwner.TradeStationMyOrders }, 110, ColumnColor.DefaultColor, ColumnDoubleClickWindow.settings, ColumnFont.Default));
        }
    }
}
