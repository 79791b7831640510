/*
 * Builds a fixed catalogue of paper-trading grid columns. It is a lazily created single instance
 * of an AvailableColumnsService subclass, and its InitAvailableColumns override fills the
 * inherited _AvailableColumns collection with 29 AvailableColumnInfo entries. Each entry is keyed
 * by the same string it passes as its column name, and every entry uses ColumnCategory.Order and
 * the OpenChart double-click window. By ColumnOwner the entries fall into four groups: 14 for
 * PaperTradingMyOrders only, 4 shared by PaperTradingMyOrders and PaperTradingMyPortfolio, 7 for
 * PaperTradingMyPortfolio only, and 4 for PaperTradingAccountTransactions. The display text of
 * each entry comes from one TcTextTranslation.ArabizingFormText call, made while the collection is
 * filled.
 */
using System.Collections.Generic;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Trading.PaperTrading
{
    /// <summary>
    /// The only public member declared here is the static Instance property. Every other member
    /// callers use, including any lookup into _AvailableColumns, is inherited from
    /// AvailableColumnsService, because the one other member here, the InitAvailableColumns
    /// override, is protected.
    /// </summary>
    public class PaperTradingAvailableColumns : AvailableColumnsService
    {
        #region Singlton 

        /// <summary>
        /// Stays null until the first read of Instance, so nothing is built when the type loads.
        /// From then on it holds the object every caller receives.
        /// </summary>
        private static PaperTradingAvailableColumns _instance;
        public static PaperTradingAvailableColumns Instance
        {
            get 
            {
                // Only the first read of Instance finds null and constructs the object. Each later
                // read skips this branch and returns the stored reference, so all callers share
                // one catalogue and its one set of entries.
                if (_instance == null)
                {
                    _instance = new PaperTradingAvailableColumns();
                }
                return _instance;
            }

        }
        #endregion Singlton 

        /// <summary>
        /// Adds 29 entries. Each key is distinct and equals the second constructor argument, so a
        /// lookup by column name finds its own entry. A new column needs a key not used here and
        /// should pass that same string as its name to keep the pairing. The positional arguments
        /// run in this order: category, name, display text, value type, value format, owner list,
        /// then the integer that the later comment calls width. The named arguments set colour,
        /// double-click window and font. Every entry builds its own new owner List, so editing one
        /// entry's owners never changes another's.
        /// </summary>
        protected override void InitAvailableColumns()
        {
            // Side is listed only for PaperTradingMyOrders, with a Decimal value in Default
            // format, DefaultColor and width 80. Symbol further down passes the same literal to
            // ArabizingFormText but a different integer (1 here is 2), so the two entries differ
            // in that integer, their key, their value type and nothing else among the arguments
            // shown.
            _AvailableColumns.Add("Side",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "Side",
                                                                    TcTextTranslation.ArabizingFormText("נכס", 2),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // MOE is the first of four entries listed for both PaperTradingMyOrders and
            // PaperTradingMyPortfolio, along with MOD, MOT and OID. It holds a Time value in
            // Default format at width 80. Taking one owner out of this list removes the entry from
            // that owner's set only, because the list is created for this entry alone.
            _AvailableColumns.Add("MOE",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "MOE",
                                                                    TcTextTranslation.ArabizingFormText("שע.ביצוע", 309),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders,
                                                                        ColumnOwner.PaperTradingMyPortfolio
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // MOD has the same two owners, Time type, Default format and width 80 as MOE. It is
            // the only entry in the catalogue that sets columnUsedFont to
            // ColumnFont.AlwaysNumberFont; every other entry passes ColumnFont.Default. Changing
            // the font here therefore affects only this column.
            _AvailableColumns.Add("MOD",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "MOD",
                                                                    TcTextTranslation.ArabizingFormText("ת.ביצוע", 3),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders,
                                                                        ColumnOwner.PaperTradingMyPortfolio
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.AlwaysNumberFont));
            // MOT shares MOE's owners and Time type but is 130 wide. That makes it the widest
            // entry listed for orders or portfolio. Only Interest at 280 and
            // TradingBalanceDailyMarketValue at 154 are wider anywhere in the catalogue.
            _AvailableColumns.Add("MOT",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "MOT",
                                                                    TcTextTranslation.ArabizingFormText("מועד עסקה", 14),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders,
                                                                        ColumnOwner.PaperTradingMyPortfolio
                                                                    }, 130,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // OID is the last of the four shared entries. It uses ColumnValueFormat.Integer, which
            // only OID and OQT use, on a Decimal value. Its owner list is written as new
            // List<ColumnOwner>() with explicit parentheses before the initializer, which builds
            // the same two-item list as the bare initializer form used by its neighbours.
            _AvailableColumns.Add("OID",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "OID",
                                                                    TcTextTranslation.ArabizingFormText("מס' פקודה", 4),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Integer,
                                                                    new List<ColumnOwner>()
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders,
                                                                        ColumnOwner.PaperTradingMyPortfolio
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // OQT opens the seven entries listed only for PaperTradingMyPortfolio. The 3 in
            // List<ColumnOwner>(3) is the list's initial capacity, not an owner count, and the
            // list holds one owner. OQT, ODP, OGL and OCH pass 3 and OLP passes 2, each with a
            // single owner. Integer format and width 100.
            _AvailableColumns.Add("OQT",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "OQT",
                                                                    TcTextTranslation.ArabizingFormText("כמות מקור", 5),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Integer,
                                                                    new List<ColumnOwner>(3) { ColumnOwner.PaperTradingMyPortfolio },
                                                                    100,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // ODP has Price format on a Decimal value at width 100. Among the seven portfolio-only
            // entries, only ODP and OQL set colTheme to ColumnColor.PriceColor; the other five
            // keep DefaultColor.
            _AvailableColumns.Add("ODP",
                                             new AvailableColumnInfo(ColumnCategory.Order,
                                                                     "ODP",
                                                                     TcTextTranslation.ArabizingFormText("מחיר מקור", 6),
                                                                     ColumnValueType.Decimal,
                                                                     ColumnValueFormat.Price,
                                                                     new List<ColumnOwner>(3) { ColumnOwner.PaperTradingMyPortfolio },
                                                                     100,
                                                                     colTheme: ColumnColor.PriceColor,
                                                                     defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                     columnUsedFont: ColumnFont.Default));
            // OLP has the same Price format and Decimal type as ODP but keeps DefaultColor and
            // width 80. Its capacity hint is 2 rather than 3, which changes nothing about the
            // single owner the list holds.
            _AvailableColumns.Add("OLP",
                                             new AvailableColumnInfo(ColumnCategory.Order,
                                                                     "OLP",
                                                                     TcTextTranslation.ArabizingFormText("שער ע.ימי", 8),
                                                                     ColumnValueType.Decimal,
                                                                     ColumnValueFormat.Price,
                                                                     new List<ColumnOwner>(2) { ColumnOwner.PaperTradingMyPortfolio },
                                                                     80,
                                                                     colTheme: ColumnColor.DefaultColor,
                                                                     defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                     columnUsedFont: ColumnFont.Default));
            // OQL is a Decimal value with Price format and PriceColor, listed for the portfolio
            // only at width 80. It goes back to the bare collection-initializer form for its owner
            // list, with no capacity argument.
            _AvailableColumns.Add("OQL",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "OQL",
                                                                    TcTextTranslation.ArabizingFormText("כמות מוכרת", 7),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Price,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyPortfolio
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // OGL uses Price format with DefaultColor. Its width of 90 is one of only two widths
            // in the portfolio-only group that is neither 80 nor 100, the other being OCH at 95.
            _AvailableColumns.Add("OGL",
                                             new AvailableColumnInfo(ColumnCategory.Order,
                                                                     "OGL",
                                                                     TcTextTranslation.ArabizingFormText("רווח הפסד", 9),
                                                                     ColumnValueType.Decimal,
                                                                     ColumnValueFormat.Price,
                                                                     new List<ColumnOwner>(3) { ColumnOwner.PaperTradingMyPortfolio },
                                                                     90,
                                                                     colTheme: ColumnColor.DefaultColor,
                                                                     defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                     columnUsedFont: ColumnFont.Default));
            // OPP is the only entry in the catalogue that uses ColumnValueFormat.ZeroIfInvalid.
            // All others use Default, Integer or Price, so any handling tied to that format value
            // reaches this column alone. Decimal value, DefaultColor, width 80.
            _AvailableColumns.Add("OPP",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "OPP",
                                                                    TcTextTranslation.ArabizingFormText("ערך שוק", 10),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.ZeroIfInvalid,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyPortfolio
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // OCH is the last portfolio-only entry: Decimal, Price format, DefaultColor, width 95.
            // Every entry after it up to OTH is listed only for PaperTradingMyOrders.
            _AvailableColumns.Add("OCH",
                                             new AvailableColumnInfo(ColumnCategory.Order,
                                                                     "OCH",
                                                                     TcTextTranslation.ArabizingFormText("שינוי", 15),
                                                                     ColumnValueType.Decimal,
                                                                     ColumnValueFormat.Price,
                                                                     new List<ColumnOwner>(3) { ColumnOwner.PaperTradingMyPortfolio },
                                                                     95,
                                                                     colTheme: ColumnColor.DefaultColor,
                                                                     defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                     columnUsedFont: ColumnFont.Default));
            // Symbol is the only entry with ColumnValueType.Char; all 28 others are Decimal or
            // Time. It is listed for PaperTradingMyOrders only, in Default format at width 80.
            _AvailableColumns.Add("Symbol",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "Symbol",
                                                                    TcTextTranslation.ArabizingFormText("נכס", 1),
                                                                    ColumnValueType.Char,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // LP is a Time value in Default format but with PriceColor, listed for
            // PaperTradingMyOrders only at width 80. The integer passed to ArabizingFormText is
            // not unique across entries: 3 is also passed by MOD and
            // TradingBalanceDailyMarketValue, and other values repeat too, such as 8 for OLP and
            // ER or 7 for OQL and TOPTAC.
            _AvailableColumns.Add("LP",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "LP",
                                                                    TcTextTranslation.ArabizingFormText("מחיר אחרון", 3),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // IE has the same settings as LP: a Time value, Default format, PriceColor, a
            // MyOrders-only owner list and width 80. Only its key, name and display text differ.
            _AvailableColumns.Add("IE",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "IE",
                                                                    TcTextTranslation.ArabizingFormText("כמות ביצוע", 78),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // ER is a Time value in Default format like IE, but it keeps DefaultColor. It is
            // listed for PaperTradingMyOrders only at width 80.
            _AvailableColumns.Add("ER",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "ER",
                                                                    TcTextTranslation.ArabizingFormText("מחיר ביצוע", 8),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // TOPTAC starts a run of Decimal entries with Price format and PriceColor for
            // PaperTradingMyOrders only, all 80 wide; GDT and ODC follow with the same settings.
            // Among the MyOrders-only entries, every one with Price format also uses PriceColor.
            _AvailableColumns.Add("TOPTAC",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "TOPTAC",
                                                                    TcTextTranslation.ArabizingFormText("מס\"ע", 7),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Price,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // GDT matches TOPTAC in type, format, colour, owner and width. It differs only in key,
            // name and the text and integer given to ArabizingFormText.
            _AvailableColumns.Add("GDT",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "GDT",
                                                                    TcTextTranslation.ArabizingFormText("תנועה", 69),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Price,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // ODC closes the TOPTAC-style run: Decimal, Price format, PriceColor,
            // PaperTradingMyOrders only, width 80. Its owner-list braces are indented one space
            // differently from its neighbours, which has no effect on the list built.
            _AvailableColumns.Add("ODC",
                                             new AvailableColumnInfo(ColumnCategory.Order,
                                                                     "ODC",
                                                                     TcTextTranslation.ArabizingFormText("פקודת קנייה", 70),
                                                                     ColumnValueType.Decimal,
                                                                     ColumnValueFormat.Price,
                                                                     new List<ColumnOwner>
                                                                     {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                     }, 80,
                                                                     colTheme: ColumnColor.PriceColor,
                                                                     defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                     columnUsedFont: ColumnFont.Default));
            // ODL breaks the run with a Time value in Default format and DefaultColor. It is still
            // listed for PaperTradingMyOrders only at width 80.
            _AvailableColumns.Add("ODL",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "ODL",
                                                                    TcTextTranslation.ArabizingFormText("פקודת מכירה", 71),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // ODE returns to Decimal with Price format and PriceColor, for PaperTradingMyOrders
            // only at width 80, the same settings as TOPTAC.
            _AvailableColumns.Add("ODE",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "ODE",
                                                                    TcTextTranslation.ArabizingFormText("פקודת ביצוע", 72),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Price,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // ODK has the same settings as ODL: a Time value, Default format, DefaultColor,
            // PaperTradingMyOrders only, width 80.
            _AvailableColumns.Add("ODK",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "ODK",
                                                                    TcTextTranslation.ArabizingFormText("פקודת קצה", 73),
                                                                    ColumnValueType.Time,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // ASL is a Decimal value with Price format and PriceColor, listed for
            // PaperTradingMyOrders only at width 80. ASLP below uses the same settings.
            _AvailableColumns.Add("ASL",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "ASL",
                                                                    TcTextTranslation.ArabizingFormText("סטופ", 74),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Price,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // ASLP copies every setting of ASL except its key, name and display-text arguments.
            // Its integer 76 is passed by no other entry.
            _AvailableColumns.Add("ASLP",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "ASLP",
                                                                    TcTextTranslation.ArabizingFormText("השמא", 76),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Price,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.PriceColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // OTH is the last MyOrders-only entry and a Decimal value in Default format with
            // DefaultColor. It shares this combination only with Side among the MyOrders-only
            // entries; every other Decimal entry in that group uses Price format.
            _AvailableColumns.Add("OTH",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "OTH",
                                                                    TcTextTranslation.ArabizingFormText("מחיר הוצאה בפועל", 75),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingMyOrders
                                                                    }, 80,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // The lookup key is the column name TradingBalanceDailyMarketValue, as for every other
            // entry. The three entries below add their own single-name keys. This entry belongs to
            // the account-transactions view and is 154 wide.
            _AvailableColumns.Add("TradingBalanceDailyMarketValue",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "TradingBalanceDailyMarketValue",
                                                                    TcTextTranslation.ArabizingFormText("ערך נוכחי בפקודות", 3),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingAccountTransactions
                                                                    }, 154,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // Interest is listed for PaperTradingAccountTransactions like the entry above. At 280
            // it is the widest entry in the catalogue, almost twice
            // TradingBalanceDailyMarketValue's 154. Decimal value, Default format, DefaultColor,
            // Default font.
            _AvailableColumns.Add("Interest",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "Interest",
                                                                    TcTextTranslation.ArabizingFormText("ח.ד", 4),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingAccountTransactions
                                                                    }, 280,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
            // MoneyMarketMarketValue is another PaperTradingAccountTransactions entry at width
            // 100. All four entries for that owner use Decimal, Default format, DefaultColor and
            // Default font. They differ only in key, name, the ArabizingFormText arguments and
            // width.
            _AvailableColumns.Add("MoneyMarketMarketValue",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "MoneyMarketMarketValue",
                                                                    TcTextTranslation.ArabizingFormText("ח.ד. כספית", 6),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingAccountTransactions
                                                                    }, 100,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));

            // OverdraftMarketValue is the last entry added, bringing the collection to 29. Like
            // MoneyMarketMarketValue it is listed for PaperTradingAccountTransactions at width
            // 100. A column appended after this call is added after it and needs a key distinct
            // from all 29 used above.
            _AvailableColumns.Add("OverdraftMarketValue",
                                            new AvailableColumnInfo(ColumnCategory.Order,
                                                                    "OverdraftMarketValue",
                                                                    TcTextTranslation.ArabizingFormText("מסגרת מינוס", 2),
                                                                    ColumnValueType.Decimal,
                                                                    ColumnValueFormat.Default,
                                                                    new List<ColumnOwner>
                                                                    {
                                                                        ColumnOwner.PaperTradingAccountTransactions
                                                                    }, 100,
                                                                    colTheme: ColumnColor.DefaultColor,
                                                                    defaultWindow: TickerChartLive_Properties.ColumnDoubleClickWindow.OpenChart,
                                                                    columnUsedFont: ColumnFont.Default));
        }

    }
}
