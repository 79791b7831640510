/*
 * Builds the fixed set of column descriptions for the CYVIVEL order and portfolio grids and shares
 * it through one lazily created instance. InitAvailableColumns fills the inherited
 * _AvailableColumns collection in two passes. First come twenty hand-written entries keyed by
 * Arabic strings. Then a loop adds thirteen portfolio-only entries built from upper-case field
 * keys. Every entry passes the same ten positional constructor arguments in the same order, so a
 * new column must keep that order. All entries share the OrderDetails category and the TradeTicket
 * double-click window, and differ only in owners, value type, format, width, colour and font.
 */
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using System.Collections.Generic;
using static TickerChartLive.Services.TextTranslation.TcTextTranslation;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    /// <summary>
    /// Column catalogue for the CYVIVEL order and portfolio grids. Each entry ties a key to its
    /// category, header text, value type, format, the grids that may show it, a default width, a
    /// colour rule, the window a double-click opens and a font.
    /// </summary>
    public class CYVIVELAvailableColumns : AvailableColumnsService
    {
        /// <summary>
        /// Backing field for the shared instance. It stays null until Instance is first read, and
        /// nothing else in this class assigns it.
        /// </summary>
        private static CYVIVELAvailableColumns _instance;
        public static CYVIVELAvailableColumns Instance
        {
            get
            {
                // When the field is null, the assignment inside the parentheses constructs the
                // catalogue, stores it and yields it. The first read therefore creates the object
                // and every later read returns that same object.
                return _instance ?? (_instance = new CYVIVELAvailableColumns());
            }
        }

        /// <summary>
        /// Nothing in this class calls this method, so when it runs is decided by
        /// AvailableColumnsService. All 33 keys it adds are distinct; a new column should take a
        /// key none of them uses, including the upper-case loop keys.
        /// </summary>
        protected override void InitAvailableColumns()
        {
            // The first argument to Add is the lookup key, and here it matches the second
            // constructor string. At 180 this is the widest order-only column. It shows in the
            // orders grid alone.
            _AvailableColumns.Add("خيارات سريعة",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "خيارات سريعة",
                    ArabizingFormText("خيارات سريعة", 2),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    180,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Currency value type paired with the two-digit number format, width 100. Only
            // CYVIVELMyOrders lists it, so the portfolio grid never offers it.
            _AvailableColumns.Add("الكمية",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "الكمية",
                    ArabizingFormText("", 1),
                    ColumnValueType.Currency,
                    ColumnValueFormat.Number2Digits,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    100,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Same settings as the previous entry apart from its texts: Currency, two-digit
            // format, width 100, orders grid only.
            _AvailableColumns.Add("الدوري",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "الدوري",
                    ArabizingFormText("الدوري", 32),
                    ColumnValueType.Currency,
                    ColumnValueFormat.Number2Digits,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    100,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Uses the Number value type rather than Currency, with the same two-digit format. The
            // parenthesised new List<ColumnOwner>() builds the same one-item list as the other
            // initialisers.
            _AvailableColumns.Add("السعر المستهدف",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "السعر المستهدف",
                    ArabizingFormText("السعر المستهدف", 3),
                    ColumnValueType.Number,
                    ColumnValueFormat.Number2Digits,
                    new List<ColumnOwner>()
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    100,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // The only entry with ColumnFont.AlwaysNumberFont and the narrowest at 80. It is also
            // the first column both grids may show, since it lists CYVIVELMyOrders and
            // CYVIVELMyPortfolio. The value type is Number but the format is Default, not the
            // two-digit one.
            _AvailableColumns.Add("وقف الخسارة السعر",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "وقف الخسارة السعر",
                    ArabizingFormText("وقف الخسارة السعر", 4),
                    ColumnValueType.Number,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>() {
                        ColumnOwner.CYVIVELMyOrders,
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    80,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.AlwaysNumberFont));
            // Listed for both grids. At 200 it is the widest column in the catalogue.
            _AvailableColumns.Add("وزن",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "وزن",
                    TcTextTranslation.ArabizingFormText("الرقم المتسلسل", 14),
                    ColumnValueType.Number,
                    ColumnValueFormat.Number2Digits,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders,
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    200,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Shared by both grids, with the Empty value type and Default format.
            _AvailableColumns.Add("الحالة",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "الحالة",
                    ArabizingFormText("الحالة", 5),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders,
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    100,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Here the key "عملة" differs from the second constructor string "العملة". A lookup in
            // _AvailableColumns must use the key passed to Add; the other string will not find
            // this entry.
            _AvailableColumns.Add("عملة",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "العملة",
                    ArabizingFormText("الحالة", 6),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    120,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Orders grid only, width 120, Empty value type with Default format.
            _AvailableColumns.Add("الاستراتيجية",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "الاستراتيجية",
                    ArabizingFormText("الاستراتيجية", 33),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    120,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // First of three entries that use ColumnColor.PriceColor and the only one of them in
            // the orders grid. The other two, صفقه and اتجاه, are portfolio-only.
            _AvailableColumns.Add("الحجم التنفيذي",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "الحجم التنفيذي",
                    ArabizingFormText("الحجم", 7),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    100,
                    ColumnColor.PriceColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Number value type with the two-digit format, width 160, orders grid only.
            _AvailableColumns.Add("رسالة الترحيب",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "رسالة الترحيب",
                    ArabizingFormText("رسالة الترحيب", 8),
                    ColumnValueType.Number,
                    ColumnValueFormat.Number2Digits,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders
                    },
                    160,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // First portfolio-only entry. From here down to رقم الحساب, every hand-written entry
            // lists only CYVIVELMyPortfolio.
            _AvailableColumns.Add("السوق",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "السوق",
                    ArabizingFormText("الحالة", 5),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    120,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Empty value type with Default format, width 120, portfolio grid only.
            _AvailableColumns.Add("درجة الفقدان",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "درجة الفقدان",
                    ArabizingFormText("درجة الفقدان", 15),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    120,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Pairs the Empty value type with ColumnValueFormat.Number and uses PriceColor. It is
            // one of the two portfolio entries with that colour.
            _AvailableColumns.Add("صفقه",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "صفقه",
                    ArabizingFormText("الحالة", 6),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Number,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    120,
                    ColumnColor.PriceColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Same type, format, width, owner and colour as صفقه just above. Only the texts
            // differ.
            _AvailableColumns.Add("اتجاه",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "اتجاه",
                    ArabizingFormText("التوجه", 7),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Number,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    120,
                    ColumnColor.PriceColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Empty value type with Number format, width 100, portfolio grid only.
            _AvailableColumns.Add("الأسهم",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "الأسهم",
                    ArabizingFormText("الأسهم", 8),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Number,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    100,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Key and second string differ from the first argument passed to ArabizingFormText.
            // The entry is portfolio-only at width 120.
            _AvailableColumns.Add("القيمة العادلة",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "القيمة العادلة",
                    ArabizingFormText("القيمة السوقية", 9),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Number,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    120,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // The key and the second string both carry two zero-width characters between the
            // words. Any code that looks this column up by key must include the same invisible
            // characters, or the lookup will not match.
            _AvailableColumns.Add("متوسط ​​السعر",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "متوسط ​​السعر",
                    ArabizingFormText("متوسط ​​السعر", 10),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Number,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    150,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Width 150 with Number format on an Empty value type, portfolio grid only.
            _AvailableColumns.Add("رقم الحساب",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "رقم الحساب",
                    ArabizingFormText("رقم الحساب", 14),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Number,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    150,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // Last hand-written entry, shared by both grids at width 160. After it, the loop adds
            // thirteen keys using the Other value type, width 100, portfolio grid only. The loop's
            // single-argument ArabizingFormText call reuses the key as its text. Its upper-case
            // ASCII keys cannot collide with the Arabic keys above.
            _AvailableColumns.Add("نوعامر",
                new AvailableColumnInfo(ColumnCategory.OrderDetails,
                    "نوعامر",
                    ArabizingFormText("نوعامر", 21),
                    ColumnValueType.Empty,
                    ColumnValueFormat.Default,
                    new List<ColumnOwner>
                    {
                        ColumnOwner.CYVIVELMyOrders,
                        ColumnOwner.CYVIVELMyPortfolio
                    },
                    160,
                    ColumnColor.DefaultColor,
                    ColumnDoubleClickWindow.TradeTicket,
                    ColumnFont.Default));
            // The keys the portfolio screen fills (CYVIVELMyPortfolioScreen).
            foreach (string key in new[] { "COMPANYSYMBOL", "COMPANYNAME", "PORTFOLIO", "QUANTITY", "AVAILABLE_QUANTITY", "BLOCKED_QUANTITY", "TOTAL_COST", "CURRENCY", "CURRENT_VALUE", "FINANCIAL_STATUS", "LASTTRADE", "CHANGE", "PERCENTCHANGE" })
                _AvailableColumns.Add(key, new AvailableColumnInfo(ColumnCategory.OrderDetails, key, ArabizingFormText(key), ColumnValueType.Other, ColumnValueFormat.Default,
                    new List<ColumnOwner> { ColumnOwner.CYVIVELMyPortfolio }, 100, ColumnColor.DefaultColor, ColumnDoubleClickWindow.TradeTicket, ColumnFont.Default));
        }
    }
}
