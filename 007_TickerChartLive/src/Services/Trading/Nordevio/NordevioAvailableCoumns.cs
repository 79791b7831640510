/*
 * Registers the column definitions for the NordevioMyOrders and NordevioMyPortfolio owners by
 * adding AvailableColumnInfo entries to the inherited _AvailableColumns collection, keyed by
 * OrderGridColumn and AvailableColumnKeys strings. One shared object is reached through Instance
 * and is built on its first read. InitAvailableColumns does all the filling. Each entry repeats
 * its key as the column identifier, gets its header text from TcTextTranslation.ArabizingFormText
 * and lists the owners it belongs to, so a column can be tied to one owner or to both.
 */
using System.Collections.Generic;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.Nordevio
{
    /// <summary>
    /// This class adds only the shared Instance and the InitAvailableColumns override, so any
    /// reading of the stored columns goes through members inherited from AvailableColumnsService.
    /// </summary>
    public class NordevioAvailableCoumns : AvailableColumnsService
    {
        /// <summary>
        /// Backing field for Instance, which stays null until Instance is first read.
        /// </summary>
        private static NordevioAvailableCoumns instance;
        public static NordevioAvailableCoumns Instance
        {
            get
            {
                // On the first read the object is constructed, and every later read returns that
                // same object, so all callers of Instance reach one set of columns.
                if (instance == null)
                {
                    instance = new NordevioAvailableCoumns();
                }
                return instance;
            }
        }

        /// <summary>
        /// Fills _AvailableColumns through direct Add calls in a fixed order, with no check for an
        /// existing key. Every key added in this method is distinct. Most entries are written out
        /// one by one, and the last four come from a loop over AvailableColumnKeys constants.
        /// </summary>
        protected override void InitAvailableColumns()
        {
            #region My Orders 

            // Each AvailableColumnInfo takes, in order, a category, the same key again, header
            // text, a value type, a value format, an owner list, an integer that is 80 for most
            // entries here, a color and the double-click window. The number given to
            // ArabizingFormText changes from entry to entry and is passed on unchanged.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersDate, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersDate,
                TcTextTranslation.ArabizingFormText("التاريخ", 2),
                ColumnValueType.Other,
                ColumnValueFormat.Other,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            // Time is the only entry in this method typed ColumnValueType.Date, and its format is
            // ColumnValueFormat.Text.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersTime, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersTime,
                TcTextTranslation.ArabizingFormText("الزمن", 1),
                ColumnValueType.Date,
                ColumnValueFormat.Text,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));


            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersType, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersType,
                TcTextTranslation.ArabizingFormText("النوع", 3),
                ColumnValueType.Text,
                ColumnValueFormat.Text,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            // Symbol lists both owners, NordevioMyOrders and NordevioMyPortfolio. It is also the
            // only entry that passes a tenth argument, ColumnFont.AlwaysNumberFont.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersSymbol, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersSymbol,
                TcTextTranslation.ArabizingFormText("الرمز", 4),
                ColumnValueType.Text,
                ColumnValueFormat.Other,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders, ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists,
                ColumnFont.AlwaysNumberFont));

            // Name also belongs to both owners. It takes its header from the
            // OrderGridColumn.NordevioMyOrders constant rather than a literal, and its integer
            // argument is 180 instead of the usual 80.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersName, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersName,
                TcTextTranslation.ArabizingFormText(OrderGridColumn.NordevioMyOrders, 14),
                ColumnValueType.Text,
                ColumnValueFormat.Text,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders, ColumnOwner.NordevioMyPortfolio },
                180,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            // Side is the third and last order entry shared by both owners, and the order entries
            // after it belong to NordevioMyOrders alone.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersSide, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersSide,
                TcTextTranslation.ArabizingFormText("جانب الأمر", 5),
                ColumnValueType.Other,
                ColumnValueFormat.Other,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders, ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersQuantity, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersQuantity,
                TcTextTranslation.ArabizingFormText("الكمية", 6),
                ColumnValueType.Other,
                ColumnValueFormat.Other,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            // Price is the only order entry given ColumnColor.PriceColor, while every other order
            // entry uses ColumnColor.DefaultColor.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersPrice, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersPrice,
                TcTextTranslation.ArabizingFormText("السعر", 7),
                ColumnValueType.Other,
                ColumnValueFormat.Other,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders },
                80,
                ColumnColor.PriceColor,
                ColumnDoubleClickWindow.AllWatchlists));

            // Status takes its header from OrderGridColumn.Status, a key that this method does not
            // itself add as a column.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyOrdersStatus, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyOrdersStatus,
                TcTextTranslation.ArabizingFormText(OrderGridColumn.Status, 8),
                ColumnValueType.Text,
                ColumnValueFormat.Text,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyOrders },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));
            #endregion
            #region My Portfolio

            // From here on each entry lists NordevioMyPortfolio as its only owner. These entries
            // and the three shared order entries above are all the columns this method ties to
            // that owner.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyPortfolioSymbol, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyPortfolioSymbol,
                TcTextTranslation.ArabizingFormText("الرمز", 5),
                ColumnValueType.Other,
                ColumnValueFormat.Other,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));
            #endregion
            // Name and Code are the only portfolio entries colored ColumnColor.PriceColor. From
            // this entry on, every portfolio entry, the loop ones included, uses
            // ColumnValueFormat.Number.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyPortfolioName, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyPortfolioName,
                TcTextTranslation.ArabizingFormText("المسمى", 6),
                ColumnValueType.Other,
                ColumnValueFormat.Number,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.PriceColor,
                ColumnDoubleClickWindow.AllWatchlists));
            // Code passes the literal SYMBOL as its header text, and it is the only Latin-letter
            // literal among the headers here.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyPortfolioCode, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyPortfolioCode,
                TcTextTranslation.ArabizingFormText("SYMBOL", 7),
                ColumnValueType.Other,
                ColumnValueFormat.Number,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.PriceColor,
                ColumnDoubleClickWindow.AllWatchlists));
            // Quantity, Cost and MarketValue all take their header from
            // OrderGridColumn.NordevioMyOrders and share every other argument. They differ only in
            // the number given to ArabizingFormText, which is 8, 9 and 10.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyPortfolioQuantity, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyPortfolioQuantity,
                TcTextTranslation.ArabizingFormText(OrderGridColumn.NordevioMyOrders, 8),
                ColumnValueType.Other,
                ColumnValueFormat.Number,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            _AvailableColumns.Add(OrderGridColumn.NordevioMyPortfolioCost, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyPortfolioCost,
                TcTextTranslation.ArabizingFormText(OrderGridColumn.NordevioMyOrders, 9),
                ColumnValueType.Other,
                ColumnValueFormat.Number,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            _AvailableColumns.Add(OrderGridColumn.NordevioMyPortfolioMarketValue, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyPortfolioMarketValue,
                TcTextTranslation.ArabizingFormText(OrderGridColumn.NordevioMyOrders, 10),
                ColumnValueType.Other,
                ColumnValueFormat.Number,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                80,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            // ProfitLoss gets its header from OrderGridColumn.NordevioMyPortfolioPrice with 14,
            // and its integer argument is 95. After it, the loop adds AverageCost,
            // AverageCostCurr, FreeQty and TodaysPL_Percent with one shared set of arguments. Each
            // key serves as both the identifier and the only input to the one-argument
            // ArabizingFormText.
            _AvailableColumns.Add(OrderGridColumn.NordevioMyPortfolioProfitLoss, new AvailableColumnInfo(
                ColumnCategory.Orders,
                OrderGridColumn.NordevioMyPortfolioProfitLoss,
                TcTextTranslation.ArabizingFormText(OrderGridColumn.NordevioMyPortfolioPrice, 14),
                ColumnValueType.Other,
                ColumnValueFormat.Number,
                new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                95,
                ColumnColor.DefaultColor,
                ColumnDoubleClickWindow.AllWatchlists));

            // The rest of the keys the portfolio screen fills (AvailableColumnKeys).
            foreach (string key in new[] { AvailableColumnKeys.AverageCost, AvailableColumnKeys.AverageCostCurr, AvailableColumnKeys.FreeQty, AvailableColumnKeys.TodaysPL_Percent })
                _AvailableColumns.Add(key, new AvailableColumnInfo(
                    ColumnCategory.Orders,
                    key,
                    TcTextTranslation.ArabizingFormText(key),
                    ColumnValueType.Other,
                    ColumnValueFormat.Number,
                    new List<ColumnOwner>() { ColumnOwner.NordevioMyPortfolio },
                    80,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.AllWatchlists));

        }
    }
}
