/*
 * Defines the column catalogue for the TalsaTro order and portfolio screens, reached through one
 * lazily created instance of this AvailableColumnsService subclass. InitAvailableColumns is an
 * override, so the base class decides when it runs; it adds entries to the inherited
 * _AvailableColumns collection, keyed by column name. Each entry is an AvailableColumnInfo holding
 * a category, a title string, a translated header, a value type and format, the screens that may
 * show it, and an integer. Screens find their columns by the ColumnOwner values in each entry's
 * list, since every entry here uses the same category.
 */
using System.Collections.Generic;

using TickerChartLive.Services.AvailableColumns;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    /// <summary>
    /// Only adds TalsaTro-specific entries; storage, lookup and the timing of initialisation come
    /// from AvailableColumnsService.
    /// </summary>
    public class TalsaTroAvailableColumns : AvailableColumnsService
    {
        /// <summary>The id of the quotes filter of the portfolio screen.</summary>
        public const string QUOTE_FILTER_MY_PORTFOLIO = "TalsaTroMyPortfolio";

        #region Singelton
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance.
        /// </summary>
        static TalsaTroAvailableColumns _Instance;
        /// <summary>
        /// Callers should use this rather than constructing the class, so every screen reads the
        /// same column catalogue.
        /// </summary>
        public static TalsaTroAvailableColumns Instance
        {
            get
            {
                // The first read creates the instance, and later reads return that same object, so
                // the column set is built only through this one object.
                if (_Instance == null)
                {
                    _Instance = new TalsaTroAvailableColumns();
                }
                return _Instance;
            }
        }
        #endregion

        /// <summary>
        /// Every entry uses ColumnCategory.MyOrders, including the portfolio-only ones, so the
        /// ColumnOwner list is the only thing that tells order columns from portfolio columns.
        /// Entries that list both TalsaTroMyPortfolio and TalsaTroMyOrders are offered on both
        /// screens. The keys must match the names the screens ask for, because lookups go by key.
        /// </summary>
        protected override void InitAvailableColumns()
        {
            _AvailableColumns.Add("Rejected", new AvailableColumnInfo(ColumnCategory.MyOrders, "لم يتم التنفيذ", TcTextTranslation.ArabizingFormText("Rejected", 2), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 75));
            _AvailableColumns.Add("CommissionAmount", new AvailableColumnInfo(ColumnCategory.MyOrders, "مبلغ الرسوم", TcTextTranslation.ArabizingFormText("CommissionAmount", 1), ColumnValueType.Date, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 80));
            _AvailableColumns.Add("TradeDate", new AvailableColumnInfo(ColumnCategory.MyOrders, "تاريخ الصفقة", TcTextTranslation.ArabizingFormText("TradeDate", 32), ColumnValueType.Date, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 70));
            _AvailableColumns.Add("OrderDateString", new AvailableColumnInfo(ColumnCategory.MyOrders, "تاريخ التقديم", TcTextTranslation.ArabizingFormText("OrderDateString", 3), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 80));
            // This is the only entry that passes the optional trailing arguments: a default
            // colour, the DisplayColumnProducer double-click window and the always-number font.
            // Entries that leave them out rely on the constructor's defaults for these settings.
            _AvailableColumns.Add("VAT", new AvailableColumnInfo(ColumnCategory.MyOrders, "ضريبة 5%", TcTextTranslation.ArabizingFormText("VAT", 4), ColumnValueType.Number, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio, ColumnOwner.TalsaTroMyOrders }, 60, ColumnColor.DefaultColor, ColumnDoubleClickWindow.DisplayColumnProducer, ColumnFont.AlwaysNumberFont));
            // Shared by both screens, so removing either owner hides this column from that screen
            // only.
            _AvailableColumns.Add("FormattedIssueDate", new AvailableColumnInfo(ColumnCategory.MyOrders, "تاريخ الاصدار", TcTextTranslation.ArabizingFormText("FormattedIssueDate", 14), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio, ColumnOwner.TalsaTroMyOrders }, 160));
            _AvailableColumns.Add("UnresolvedColumn1", new AvailableColumnInfo(ColumnCategory.MyOrders, "UnresolvedColumn1", TcTextTranslation.ArabizingFormText("UnresolvedColumn1", 5), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio, ColumnOwner.TalsaTroMyOrders }, 100));
            _AvailableColumns.Add("UnresolvedColumn2", new AvailableColumnInfo(ColumnCategory.MyOrders, "UnresolvedColumn2", TcTextTranslation.ArabizingFormText("UnresolvedColumn2", 6), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 100));
            // Passes ColumnColor.PriceColor without the later optional arguments, so only the
            // colour differs from the defaults.
            _AvailableColumns.Add("UnresolvedColumn3", new AvailableColumnInfo(ColumnCategory.MyOrders, "UnresolvedColumn3", TcTextTranslation.ArabizingFormText("UnresolvedColumn3", 7), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 80, ColumnColor.PriceColor));
            _AvailableColumns.Add("UnresolvedColumn4", new AvailableColumnInfo(ColumnCategory.MyOrders, "UnresolvedColumn4", TcTextTranslation.ArabizingFormText("UnresolvedColumn4", 8), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 140));
            _AvailableColumns.Add("FormattedToDate", new AvailableColumnInfo(ColumnCategory.MyOrders, "تاريخ الاستحقاق", TcTextTranslation.ArabizingFormText("FormattedToDate", 37), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyOrders }, 90));
            _AvailableColumns.Add("CouponRate", new AvailableColumnInfo(ColumnCategory.MyOrders, "معدل الكوبون", TcTextTranslation.ArabizingFormText("CouponRate", 6), ColumnValueType.Text, ColumnValueFormat.FloatString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 110, ColumnColor.PriceColor));
            _AvailableColumns.Add("CouponFrequency", new AvailableColumnInfo(ColumnCategory.MyOrders, "تكرار الكوبون", TcTextTranslation.ArabizingFormText("CouponFrequency", 7), ColumnValueType.Text, ColumnValueFormat.FloatString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80, ColumnColor.PriceColor));
            _AvailableColumns.Add("FaceValue", new AvailableColumnInfo(ColumnCategory.MyOrders, "القيمة الأسمية", TcTextTranslation.ArabizingFormText("FaceValue", 8), ColumnValueType.Text, ColumnValueFormat.FloatString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 110));   
            _AvailableColumns.Add("LastCouponDate", new AvailableColumnInfo(ColumnCategory.MyOrders, "تاريخ آخر كوبون", TcTextTranslation.ArabizingFormText("LastCouponDate", 9), ColumnValueType.Text, ColumnValueFormat.FloatString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 110));  
            _AvailableColumns.Add("NextCouponDate", new AvailableColumnInfo(ColumnCategory.MyOrders, "تاريخ الكوبون القادم", TcTextTranslation.ArabizingFormText("NextCouponDate", 10), ColumnValueType.Text, ColumnValueFormat.FloatString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 110));  
            _AvailableColumns.Add("BookMaterityYield", new AvailableColumnInfo(ColumnCategory.MyOrders, "عائد الاستحقاق", TcTextTranslation.ArabizingFormText("BookMaterityYield", 14), ColumnValueType.Text, ColumnValueFormat.FloatString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80));   
            _AvailableColumns.Add("HeaderCouponAccruedInterest", new AvailableColumnInfo(ColumnCategory.MyOrders, "حساب الكوبون المستحق العلوي", TcTextTranslation.ArabizingFormText("HeaderCouponAccruedInterest", 21), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio, ColumnOwner.TalsaTroMyOrders }, 100));  
            _AvailableColumns.Add("IssuerCountry", new AvailableColumnInfo(ColumnCategory.MyOrders, "دولة المصدر", TcTextTranslation.ArabizingFormText("IssuerCountry", 23), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 100));
            // The portfolio screen's own columns (TalsaTroMyPortfolioScreen's keys).
            _AvailableColumns.Add("colSymbol", new AvailableColumnInfo(ColumnCategory.MyOrders, "colSymbol", TcTextTranslation.ArabizingFormText("Symbol"), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80));
            // The col-prefixed entries call the one-argument ArabizingFormText overload with an
            // English phrase instead of the key and a number, and put the key in the title slot.
            _AvailableColumns.Add("colStockCompanyName", new AvailableColumnInfo(ColumnCategory.MyOrders, "colStockCompanyName", TcTextTranslation.ArabizingFormText("Company"), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 160));
            _AvailableColumns.Add("colPortfolioName", new AvailableColumnInfo(ColumnCategory.MyOrders, "colPortfolioName", TcTextTranslation.ArabizingFormText("Portfolio"), ColumnValueType.Text, ColumnValueFormat.Normal, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 100));
            // From here to the end, the numeric portfolio values use ColumnValueType.Number with
            // FreeDecimalString, while the text columns above use Text with Normal.
            _AvailableColumns.Add("colQuantity", new AvailableColumnInfo(ColumnCategory.MyOrders, "colQuantity", TcTextTranslation.ArabizingFormText("Quantity"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80));
            _AvailableColumns.Add("colCost", new AvailableColumnInfo(ColumnCategory.MyOrders, "colCost", TcTextTranslation.ArabizingFormText("Cost"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80));
            _AvailableColumns.Add("colOpenPositionCostBaseCurrency", new AvailableColumnInfo(ColumnCategory.MyOrders, "colOpenPositionCostBaseCurrency", TcTextTranslation.ArabizingFormText("Open Position Cost"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 100));
            _AvailableColumns.Add("colUnSettledSellQuantity", new AvailableColumnInfo(ColumnCategory.MyOrders, "colUnSettledSellQuantity", TcTextTranslation.ArabizingFormText("Unsettled Sell Quantity"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 100));
            _AvailableColumns.Add("colTradingPrice", new AvailableColumnInfo(ColumnCategory.MyOrders, "colTradingPrice", TcTextTranslation.ArabizingFormText("Price"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80));
            _AvailableColumns.Add("colMarketValue", new AvailableColumnInfo(ColumnCategory.MyOrders, "colMarketValue", TcTextTranslation.ArabizingFormText("Market Value"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 100));
            _AvailableColumns.Add("colGainOpen", new AvailableColumnInfo(ColumnCategory.MyOrders, "colGainOpen", TcTextTranslation.ArabizingFormText("Gain"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80));
            // Uses the same type and format as colGainOpen; the percentage form comes only from
            // its translated header text.
            _AvailableColumns.Add("colGainOpenPercentage", new AvailableColumnInfo(ColumnCategory.MyOrders, "colGainOpenPercentage", TcTextTranslation.ArabizingFormText("Gain %"), ColumnValueType.Number, ColumnValueFormat.FreeDecimalString, new List<ColumnOwner>() { ColumnOwner.TalsaTroMyPortfolio }, 80));
        }
    }
}
