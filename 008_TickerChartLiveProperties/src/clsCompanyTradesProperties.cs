/*
 * Holds the saved settings of two trade windows as plain property bags. clsCompanyTradeProperties
 * covers the trade list with its price, volume, value and split filters, and
 * clsCompanyTradeSummaryProperties covers the summary view with its total, buy and sell bars. Both
 * derive from clsTabProperties. They are marked [Serializable] for the binary clone in
 * clsPropertiesReadWrite, and that class also writes and reads them as XML. Each constructor sets
 * defaults and creates ColumnsSummaryProperties before it calls SetThemeColors, which needs that
 * object. SetThemeColors also runs after deserialization when the saved theme differs from the
 * current one.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Needed by clsPropertiesReadWrite.CloneProperties, whose BinaryFormatter rejects types
    /// without this attribute. Every object reachable from these fields must be serializable the
    /// same way.
    /// </summary>
    [Serializable]
    public class clsCompanyTradeProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// Backing field for the WindowGUID override. Unlike the summary class, this constructor
        /// leaves it, mdTitle, mdSymbol and mdIGridLayout at null.
        /// </summary>
        private string mdGUID;
        private AutoLinkColor mdAutoLink;
        private string mdTitle;
        private string mdSymbol;
        /// <summary>
        /// SetThemeColors replaces this with a new instance on every call, so column colors held
        /// here do not survive a theme refresh.
        /// </summary>
        private clsMarketWatchColumnsColors mdColumnsSettings;
        private clsColumnsSummaryProperties mdColumnsSummaryProperties;
        private bool mdShowColumnsSummary;
        private string[] mdVisibleColumns;
        /// <summary>
        /// Switch for the trade filters below. Each of price, volume, value and split has a value,
        /// a second To value and a CompanyTradesFilterOperation.
        /// </summary>
        private bool mdUseFilters;
        private double mdPriceValue;
        private CompanyTradesFilterOperation mdPriceCondition;
        private double mdVolumeValue;
        private CompanyTradesFilterOperation mdVolumeCondition;
        private double mdValueValue;
        private double mdSplitValue;
        private CompanyTradesFilterOperation mdValueCondition;
        private CompanyTradesFilterOperation mdSplitCondition;
        private double mdToPriceValue;
        private double mdToValueValue;
        private double mdToSplitValue;
        private double mdToVolumeValue;
        /// <summary>
        /// Grid layout kept as an opaque string and written to XML as text; this class never parses
        /// it.
        /// </summary>
        private string mdIGridLayout;
        /// <summary>
        /// Special-trade colors; SetThemeColors overwrites both from the current theme.
        /// </summary>
        private System.Drawing.Color mdSpecialTrade_BackColor;
        private System.Drawing.Color mdSpecialTrade_FontColor;
        /// <summary>
        /// Historical mode settings; the constructor sets the date to the moment the object is
        /// created.
        /// </summary>
        private bool mdWatchHistoricalTrades;
        private DateTime mdHistoricalTradesDate;
        /// <summary>
        /// Set to true in the constructor. ShouldSerializeColumnsAutoFill decides whether it is
        /// written to the XML file.
        /// </summary>
        private bool mdColumnsAutoFill;
        private bool mdPriceBackgroundColor;
        private bool mdShowCompanySummaryBar;

        #region Props

        /// <summary>
        /// Overrides the base property and stores the value in this class's own field.
        /// </summary>
        public override string WindowGUID
        {
            get
            {
                return mdGUID;
            }
            set
            {
                mdGUID = value;
            }
        }
        public AutoLinkColor AutoLink
        {
            get
            {
                return mdAutoLink;
            }
            set
            {
                mdAutoLink = value;
            }
        }
        public string Title
        {
            get
            {
                return mdTitle;
            }
            set
            {
                mdTitle = value;
            }
        }
        public string Symbol
        {
            get
            {
                return mdSymbol;
            }
            set
            {
                mdSymbol = value;
            }
        }
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get
            {
                return mdColumnsSettings;
            }
            set
            {
                mdColumnsSettings = value;
            }
        }

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get
            {
                return mdColumnsSummaryProperties;
            }
            set
            {
                mdColumnsSummaryProperties = value;
            }
        }
        public bool ShowColumnsSummary
        {
            get
            {
                return mdShowColumnsSummary;
            }
            set
            {
                mdShowColumnsSummary = value;
            }
        }
        /// <summary>
        /// Returns the stored array itself, so a caller that edits its elements changes the saved
        /// settings without going through the setter.
        /// </summary>
        public string[] VisibleColumns
        {
            get
            {
                return mdVisibleColumns;
            }
            set
            {
                mdVisibleColumns = value;
            }
        }

        public bool UseFilters
        {
            get
            {
                return mdUseFilters;
            }
            set
            {
                mdUseFilters = value;
            }
        }

        public double PriceValue
        {
            get
            {
                return mdPriceValue;
            }
            set
            {
                mdPriceValue = value;
            }
        }

        public CompanyTradesFilterOperation PriceCondition
        {
            get
            {
                return mdPriceCondition;
            }
            set
            {
                mdPriceCondition = value;
            }
        }

        public double VolumeValue
        {
            get
            {
                return mdVolumeValue;
            }
            set
            {
                mdVolumeValue = value;
            }
        }

        public CompanyTradesFilterOperation VolumeCondition
        {
            get
            {
                return mdVolumeCondition;
            }
            set
            {
                mdVolumeCondition = value;
            }
        }

        public double ValueValue
        {
            get
            {
                return mdValueValue;
            }
            set
            {
                mdValueValue = value;
            }
        }

        public double SplitValue
        {
            get
            {
                return mdSplitValue;
            }
            set
            {
                mdSplitValue = value;
            }
        }

        public CompanyTradesFilterOperation ValueCondition
        {
            get
            {
                return mdValueCondition;
            }
            set
            {
                mdValueCondition = value;
            }
        }

        public CompanyTradesFilterOperation SplitCondition
        {
            get
            {
                return mdSplitCondition;
            }
            set
            {
                mdSplitCondition = value;
            }
        }

        public double ToPriceValue
        {
            get
            {
                return mdToPriceValue;
            }
            set
            {
                mdToPriceValue = value;
            }
        }

        public double ToValueValue
        {
            get
            {
                return mdToValueValue;
            }
            set
            {
                mdToValueValue = value;
            }
        }

        public double ToSplitValue
        {
            get
            {
                return mdToSplitValue;
            }
            set
            {
                mdToSplitValue = value;
            }
        }

        public double ToVolumeValue
        {
            get
            {
                return mdToVolumeValue;
            }
            set
            {
                mdToVolumeValue = value;
            }
        }

        public string IGridLayout
        {
            get
            {
                return mdIGridLayout;
            }
            set
            {
                mdIGridLayout = value;
            }
        }

        /// <summary>
        /// System.Drawing.Color has no public settable members, so XmlSerializer could not
        /// round-trip it. This attribute makes the serializer write and read the element as
        /// Common.clsXMLColor instead. Every Color property in this file carries the same
        /// attribute.
        /// </summary>
        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public System.Drawing.Color SpecialTrade_BackColor
        {
            get
            {
                return mdSpecialTrade_BackColor;
            }
            set
            {
                mdSpecialTrade_BackColor = value;
            }
        }

        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public System.Drawing.Color SpecialTrade_FontColor
        {
            get
            {
                return mdSpecialTrade_FontColor;
            }
            set
            {
                mdSpecialTrade_FontColor = value;
            }
        }


        public bool WatchHistoricalTrades
        {
            get
            {
                return mdWatchHistoricalTrades;
            }
            set
            {
                mdWatchHistoricalTrades = value;
            }
        }
        public DateTime HistoricalTradesDate
        {
            get
            {
                return mdHistoricalTradesDate;
            }
            set
            {
                mdHistoricalTradesDate = value;
            }
        }
        public bool ColumnsAutoFill
        {
            get
            {
                return mdColumnsAutoFill;
            }
            set
            {
                mdColumnsAutoFill = value;
            }
        }
        //Do not delete, used by the XML serializer
        public bool ShouldSerializeColumnsAutoFill()
        {
            // XmlSerializer calls ShouldSerialize<Property> before writing that property, and a
            // false result omits ColumnsAutoFill. WriteDefaultProperties calls
            // SetNeedSerializeDefaultProperties(false) before serializing, and the other writers
            // pass true. When the element is left out, deserialization keeps the constructor's
            // value of true.
            return GetNeedSerializeDefaultProperties();
        }


        public bool PriceBackgroundColor
        {
            get
            {
                return mdPriceBackgroundColor;
            }
            set
            {
                mdPriceBackgroundColor = value;
            }
        }

        public bool ShowCompanySummaryBar
        {
            get
            {
                return mdShowCompanySummaryBar;
            }
            set
            {
                mdShowCompanySummaryBar = value;
            }
        }

        #endregion

        /// <summary>
        /// Reapplies theme-driven values: the base call first, then fresh column colors, then the
        /// special-trade colors from ObtaRia.Main.CurrentTheme. Calling it discards any custom
        /// values those members held.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            // A new instance rather than an update, so the previous column colors are dropped.
            this.ColumnsSettings = new clsMarketWatchColumnsColors();

            this.SpecialTrade_BackColor = ObtaRia.Main.CurrentTheme.CompanyTrades_SpecialTrade_BackColor;
            this.SpecialTrade_FontColor = ObtaRia.Main.CurrentTheme.CompanyTrades_SpecialTrade_FontColor;
            // Cascades the refresh into the nested summary settings. This dereferences
            // ColumnsSummaryProperties, which is why the constructor assigns it before calling
            // this method.
            this.ColumnsSummaryProperties.SetThemeColors();
        }

        /// <summary>
        /// XmlSerializer runs this parameterless constructor before filling in saved values, so
        /// every default set here applies to any element missing from a file.
        /// </summary>
        public clsCompanyTradeProperties()
        {
            // The keys of the time and sales grid's five columns that InitGrid does not hide.
            this.mdVisibleColumns = new string[] { "TIME", "LAST", "LASTVALUE", "LASTVOLUME", "DOWN_UP" };
            // A file that lacks this element leaves the date at the time of loading, not the time
            // of saving.
            this.HistoricalTradesDate = DateTime.Now;
            // All four filter comparisons start as greater-than-or-equal.
            SplitCondition = CompanyTradesFilterOperation.GreaterThanEqual;
            ValueCondition = CompanyTradesFilterOperation.GreaterThanEqual;
            VolumeCondition = CompanyTradesFilterOperation.GreaterThanEqual;
            PriceCondition = CompanyTradesFilterOperation.GreaterThanEqual;
            ColumnsAutoFill = true;
            AutoLink = AutoLinkColor.None;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = false;
            // Must stay last: it reads ColumnsSummaryProperties and overwrites ColumnsSettings and
            // both special-trade colors with theme values.
            SetThemeColors();
        }
    }

    /// <summary>
    /// Settings for the trade summary window: a summary type, total, buy and sell bar switches and
    /// colors, historical mode and a columns summary. It has the same WindowGUID override and
    /// ShouldSerializeColumnsAutoFill hook as the class above.
    /// </summary>
    [Serializable]
    public class clsCompanyTradeSummaryProperties : clsTabProperties, IThemeProperties
    {
        private string mdGUID;
        private AutoLinkColor mdAutoLink;
        private string mdTitle;
        private string mdSymbol;
        private clsMarketWatchColumnsColors mdColumnsSettings;
        /// <summary>
        /// Which summary the window shows; the constructor starts it at
        /// CompanyTradeSummary_Type.Trades.
        /// </summary>
        private CompanyTradeSummary_Type mdCompanyTradeSummaryType;
        private string mdIGridLayout;
        /// <summary>
        /// Bar visibility switches, all true by default. The matching colors come from the theme in
        /// SetThemeColors.
        /// </summary>
        private bool mdShowTotalBars;
        private bool mdShowBuyBars;
        private bool mdShowSellBars;
        private System.Drawing.Color mdTotalBarsColor;
        private System.Drawing.Color mdBuyBarsColor;
        private System.Drawing.Color mdSellBarsColor;
        private bool mdWatchHistoricalTrades;
        private DateTime mdHistoricalTradesDate;
        private bool mdColumnsAutoFill;
        private bool mdShowCompanySummaryBar;
        private clsColumnsSummaryProperties mdColumnsSummaryProperties;
        private bool mdShowColumnsSummary;

        #region Props

        public override string WindowGUID
        {
            get
            {
                return mdGUID;
            }
            set
            {
                mdGUID = value;
            }
        }
        public AutoLinkColor AutoLink
        {
            get
            {
                return mdAutoLink;
            }
            set
            {
                mdAutoLink = value;
            }
        }
        public string Title
        {
            get
            {
                return mdTitle;
            }
            set
            {
                mdTitle = value;
            }
        }
        public string Symbol
        {
            get
            {
                return mdSymbol;
            }
            set
            {
                mdSymbol = value;
            }
        }
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get
            {
                return mdColumnsSettings;
            }
            set
            {
                mdColumnsSettings = value;
            }
        }

        public CompanyTradeSummary_Type CompanyTradeSummaryType
        {
            get
            {
                return mdCompanyTradeSummaryType;
            }
            set
            {
                mdCompanyTradeSummaryType = value;
            }
        }
        public string IGridLayout
        {
            get
            {
                return mdIGridLayout;
            }
            set
            {
                mdIGridLayout = value;
            }
        }

        public bool ShowTotalBars
        {
            get
            {
                return mdShowTotalBars;
            }
            set
            {
                mdShowTotalBars = value;
            }
        }

        public bool ShowBuyBars
        {
            get
            {
                return mdShowBuyBars;
            }
            set
            {
                mdShowBuyBars = value;
            }
        }

        public bool ShowSellBars
        {
            get
            {
                return mdShowSellBars;
            }
            set
            {
                mdShowSellBars = value;
            }
        }

        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public System.Drawing.Color TotalBarsColor
        {
            get
            {
                return mdTotalBarsColor;
            }
            set
            {
                mdTotalBarsColor = value;
            }
        }

        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public System.Drawing.Color BuyBarsColor
        {
            get
            {
                return mdBuyBarsColor;
            }
            set
            {
                mdBuyBarsColor = value;
            }
        }

        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public System.Drawing.Color SellBarsColor
        {
            get
            {
                return mdSellBarsColor;
            }
            set
            {
                mdSellBarsColor = value;
            }
        }


        public bool WatchHistoricalTrades
        {
            get
            {
                return mdWatchHistoricalTrades;
            }
            set
            {
                mdWatchHistoricalTrades = value;
            }
        }
        public DateTime HistoricalTradesDate
        {
            get
            {
                return mdHistoricalTradesDate;
            }
            set
            {
                mdHistoricalTradesDate = value;
            }
        }
        public bool ColumnsAutoFill
        {
            get
            {
                return mdColumnsAutoFill;
            }
            set
            {
                mdColumnsAutoFill = value;
            }
        }
        //Do not delete, used by the XML serializer
        public bool ShouldSerializeColumnsAutoFill()
        {
            // Same rule as in clsCompanyTradeProperties: when this returns false, ColumnsAutoFill
            // is left out of the XML and reads back as the constructor's true.
            return GetNeedSerializeDefaultProperties();
        }

        public bool ShowCompanySummaryBar
        {
            get
            {
                return mdShowCompanySummaryBar;
            }
            set
            {
                mdShowCompanySummaryBar = value;
            }
        }

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get
            {
                return mdColumnsSummaryProperties;
            }
            set
            {
                mdColumnsSummaryProperties = value;
            }
        }

        public bool ShowColumnsSummary
        {
            get
            {
                return mdShowColumnsSummary;
            }
            set
            {
                mdShowColumnsSummary = value;
            }
        }

        #endregion

        /// <summary>
        /// Unlike the trade list constructor, this one sets the string members to empty strings
        /// instead of leaving them null. They are therefore written as empty elements rather than
        /// omitted.
        /// </summary>
        public clsCompanyTradeSummaryProperties()
        {
            this.WindowGUID = "";
            this.AutoLink = AutoLinkColor.None;
            this.Title = "";
            this.Symbol = "";
            this.CompanyTradeSummaryType = CompanyTradeSummary_Type.Trades;
            this.IGridLayout = "";
            this.ShowTotalBars = true;
            this.ShowBuyBars = true;
            this.ShowSellBars = true;
            this.WatchHistoricalTrades = false;
            this.HistoricalTradesDate = DateTime.Now;
            this.ColumnsAutoFill = true;
            this.ShowCompanySummaryBar = false;
            // Must be assigned before the SetThemeColors call below, which calls into it.
            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            this.ShowColumnsSummary = false;
            this.SetThemeColors();
        }

        /// <summary>
        /// Same sequence as the trade list class: base first, fresh column colors, the three bar
        /// colors from the current theme, then the nested summary refresh.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            this.ColumnsSettings = new clsMarketWatchColumnsColors();

            this.TotalBarsColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Bars_Total_Color;
            this.BuyBarsColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Bars_Buy_Color;
            this.SellBarsColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Bars_Sell_Color;
            this.ColumnsSummaryProperties.SetThemeColors();
        }
    }
}
