/*
 * Holds serializable settings for several trading windows: a market scope, market depth (the
 * by-order and by-price forms share one base), pre-open, technical signals and an analysis tab,
 * plus a map of column double-click targets. Each window class derives from clsTabProperties,
 * fills its defaults in its constructor and ends by calling SetThemeColors. SetThemeColors calls
 * the base version first and then rebuilds the theme-dependent members, either by creating fresh
 * colour objects or by copying colours from Main.CurrentTheme. The ShouldSerializeColumnsAutoFill
 * methods use the XmlSerializer ShouldSerialize naming pattern and defer to the base
 * GetNeedSerializeDefaultProperties. The double-click map keeps column keys against
 * ColumnDoubleClickWindow values and shows them as one flat string so they can be saved as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Common;
using TickerChartLive;
using TickerChartLib;
using TickerChartDocking.Docking;
using ObtaRia;



namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings for the market scope window: columns, actions with their colours, watchlist and
    /// sector filter, five free-text filter slots and display switches.
    /// </summary>
    [Serializable()]
    public class clsMarketScopeProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// AutoLink is not set here, unlike the other windows in this file, so it keeps the enum's
        /// default value. SetThemeColors runs last because it is what creates ColumnsSettings and
        /// ActionsColor, and without it both would stay null.
        /// </summary>
        public clsMarketScopeProperties()
        {
            WindowGUID = "";
            this.Title = "";
            // Five columns are shown by default, all price and trade figures. The symbol column is
            // not in the list, while the technical signals window lists its symbol first.
            this.VisibleColumns = new string[] { Constants.MSW_COLS_LASTTRDPRICE, Constants.MSW_COLS_NETRADE, Constants.MSW_COLS_NETTRADEPERC, Constants.MSW_COLS_NETCHANGE, Constants.MSW_COLS_NETCHANGEPERC };
            this.WatchlistID = "";
            this.SectorID = Constants.MSW_FILTER_ALLCOMPANIES;
            // All twenty-three action constants are on by default, including both the HTML and the
            // non-HTML forms of the symbol and the action.
            this.VisibleActions = new string[] { Constants.MSW_ACTIONS_SYMBOL, Constants.MSW_ACTIONS_LASTTRDDATETIME, Constants.MSW_ACTIONS_LASTTRDPRICE, Constants.MSW_ACTIONS_CHANGE, Constants.MSW_ACTIONS_CHANGEPERCENT, Constants.MSW_ACTIONS_TRADE, Constants.MSW_ACTIONS_TRADEPERC, Constants.MSW_ACTIONS_VOLUME, Constants.MSW_ACTIONS_ACTION, Constants.MSW_ACTIONS_ACTIONDATETIME, Constants.MSW_ACTIONS_ACTIONSRC, Constants.MSW_ACTIONS_OPEN, Constants.MSW_ACTIONS_OPENCHANGE, Constants.MSW_ACTIONS_OPENCHANGEPERCENT, Constants.MSW_ACTIONS_CLOSE, Constants.MSW_ACTIONS_CLOSECHANGE, Constants.MSW_ACTIONS_CLOSECHANGEPERCENT, Constants.MSW_ACTIONS_SYMBOL_HTML, Constants.MSW_ACTIONS_SYMBOL_NO_HTML, Constants.MSW_ACTIONS_ACTION_HTML, Constants.MSW_ACTIONS_ACTION_NO_HTML, Constants.MSW_ACTIONS_HIGH, Constants.MSW_ACTIONS_LOW };
            this.IGridLayout = "";

            // This is the default window size in pixels before any saved size replaces it.
            this.ScreenSize = new Size(730, 500);

            SetThemeColors();
        }

        /// <summary>
        /// The base colours are applied first, then both colour holders are replaced by new default
        /// instances. Calling this again on a loaded object therefore drops any colours held in the
        /// previous ColumnsSettings and ActionsColor.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            this.ColumnsSettings = new clsMarketWatchColumnsColors();
            this.ActionsColor = new clsActionsColor();
        }

        /// <summary>
        /// WindowGUID starts as an empty string in the constructor until the owning window assigns
        /// one.
        /// </summary>
        private string mWindowGUID; public override string WindowGUID { get { return mWindowGUID; } set { mWindowGUID = value; } }

        //----------
        private AutoLinkColor mAutoLink; public AutoLinkColor AutoLink { get { return mAutoLink; } set { mAutoLink = value; } }
        //----------
        private string mTitle; public string Title { get { return mTitle; } set { mTitle = value; } }

        //----------
        private Size mScreenSize; public Size ScreenSize { get { return mScreenSize; } set { mScreenSize = value; } }
        
        //----------
        private string[] mVisibleColumns; public string[] VisibleColumns { get { return mVisibleColumns; } set { mVisibleColumns = value; } }

        //----------
        private clsMarketWatchColumnsColors mColumnsSettings; public clsMarketWatchColumnsColors ColumnsSettings { get { return mColumnsSettings; } set { mColumnsSettings = value; } }

        //----------
        private string mWatchlistID; public string WatchlistID { get { return mWatchlistID; } set { mWatchlistID = value; } }

        //----------
        private string mSectorID; public string SectorID { get { return mSectorID; } set { mSectorID = value; } }

        //----------
        private string[] mVisibleActions; public string[] VisibleActions { get { return mVisibleActions; } set { mVisibleActions = value; } }

        //----------
        private clsActionsColor mActionsColor; public clsActionsColor ActionsColor { get { return mActionsColor; } set { mActionsColor = value; } }

        //----------
        private string mIGridLayout; public string IGridLayout { get { return mIGridLayout; } set { mIGridLayout = value; } }

        //----------
        private bool mColumnsAutoFill = true; public bool ColumnsAutoFill { get { return mColumnsAutoFill; } set { mColumnsAutoFill = value; } }
        /// <summary>
        /// ColumnsAutoFill is written only when the base says default properties must be saved.
        /// When the element is left out, loading keeps the true set by the field initializer.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill() { return GetNeedSerializeDefaultProperties(); }

        //----------
        private bool mColorWholeLine; public bool ColorWholeLine { get { return mColorWholeLine; } set { mColorWholeLine = value; } }

        //----------
        private string mFilterValues1 = ""; public string FilterValues1 { get { return mFilterValues1; } set { mFilterValues1 = value; } }

        //----------
        private string mFilterValues2 = ""; public string FilterValues2 { get { return mFilterValues2; } set { mFilterValues2 = value; } }

        //----------
        private string mFilterValues3 = ""; public string FilterValues3 { get { return mFilterValues3; } set { mFilterValues3 = value; } }

        //----------
        private string mFilterValues4 = ""; public string FilterValues4 { get { return mFilterValues4; } set { mFilterValues4 = value; } }

        //----------
        private string mFilterValues5 = ""; public string FilterValues5 { get { return mFilterValues5; } set { mFilterValues5 = value; } }

        //----------
        private bool mShowOnlyCompaniesMeetAllFilters; public bool ShowOnlyCompaniesMeetAllFilters { get { return mShowOnlyCompaniesMeetAllFilters; } set { mShowOnlyCompaniesMeetAllFilters = value; } }

        //----------
        private bool mIsAutoHideToolbarFilterUsed; public bool IsAutoHideToolbarFilterUsed { get { return mIsAutoHideToolbarFilterUsed; } set { mIsAutoHideToolbarFilterUsed = value; } }
    }


    /// <summary>
    /// This type adds no members. It gives by-order depth settings a type of their own while
    /// sharing every setting in clsMarketDepthProperties.
    /// </summary>
    [Serializable()]
    public class clsMarketDepthByOrderProperties : clsMarketDepthProperties
    {
        public clsMarketDepthByOrderProperties()
        {
        }
    }


    /// <summary>
    /// The by-price counterpart also adds nothing and inherits all of its defaults and theme
    /// handling from clsMarketDepthProperties.
    /// </summary>
    [Serializable()]
    public class clsMarketDepthByPriceProperties : clsMarketDepthProperties
    {
        public clsMarketDepthByPriceProperties()
        {
        }
    }


    /// <summary>
    /// Shared settings for the market depth windows: the symbol, header colours, which visual aids
    /// are drawn, grid layout and the optional columns summary.
    /// </summary>
    [Serializable()]
    public class clsMarketDepthProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// By default the volume bars, depth meter, totals rows and gradual background colours are
        /// on. Vertical view, the company summary bar and the columns summary are off.
        /// </summary>
        public clsMarketDepthProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.None;
            this.Title = "";
            this.Symbol = "";
            this.ShowVolumeBars = true;
            this.ShowDepthMeter = true;
            this.ShowTotalsRows = true;
            this.ShowInVerticalView = false;
            this.ShowGradualBackgroundColors = true;
            this.ColumnsAutoFill = true;
            this.IGridLayout = "";

            this.ShowCompanySummaryBar = false;
            // ColumnsSummaryProperties must exist before SetThemeColors runs, because that method
            // calls SetThemeColors on it and would throw on null.
            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            this.ShowColumnsSummary = false;

            SetThemeColors();
        }

        /// <summary>
        /// The header colours come from the active theme each time this runs, so any header colours
        /// loaded earlier are overwritten.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            // The header back colour uses the theme's Grid_Header_BackColor2, not another header
            // colour.
            this.Header_BackColor = Main.CurrentTheme.Grid_Header_BackColor2;
            this.Header_ForeColor = Main.CurrentTheme.Grid_Header_ForeColor;

            // This depends on ColumnsSummaryProperties being non-null. If a caller assigns null
            // and then reapplies the theme, it throws here.
            this.ColumnsSummaryProperties.SetThemeColors();
        }

        private string mWindowGUID; public override string WindowGUID { get { return mWindowGUID; } set { mWindowGUID = value; } }

        //----------
        private AutoLinkColor mAutoLink; public AutoLinkColor AutoLink { get { return mAutoLink; } set { mAutoLink = value; } }
        //----------
        private string mTitle; public string Title { get { return mTitle; } set { mTitle = value; } }

        //----------
        private System.Drawing.Color mHeader_BackColor;
        /// <summary>
        /// System.Drawing.Color is declared for XML as clsXMLColor, so the serializer reads and
        /// writes this colour through that type.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(clsXMLColor))]
        public System.Drawing.Color Header_BackColor { get { return mHeader_BackColor; } set { mHeader_BackColor = value; } }
        private System.Drawing.Color mHeader_ForeColor;
        /// <summary>
        /// Like the back colour, this goes through clsXMLColor.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(clsXMLColor))]
        public System.Drawing.Color Header_ForeColor { get { return mHeader_ForeColor; } set { mHeader_ForeColor = value; } }

        //----------
        private string mSymbol; public string Symbol { get { return mSymbol; } set { mSymbol = value; } }

        /// <summary>
        /// These five switches get their starting values in the constructor, not from the field
        /// defaults.
        /// </summary>
        private bool mShowVolumeBars; public bool ShowVolumeBars { get { return mShowVolumeBars; } set { mShowVolumeBars = value; } }
        private bool mShowDepthMeter; public bool ShowDepthMeter { get { return mShowDepthMeter; } set { mShowDepthMeter = value; } }
        private bool mShowTotalsRows; public bool ShowTotalsRows { get { return mShowTotalsRows; } set { mShowTotalsRows = value; } }
        private bool mShowInVerticalView; public bool ShowInVerticalView { get { return mShowInVerticalView; } set { mShowInVerticalView = value; } }
        private bool mShowGradualBackgroundColors; public bool ShowGradualBackgroundColors { get { return mShowGradualBackgroundColors; } set { mShowGradualBackgroundColors = value; } }

        //----------
        private bool mColumnsAutoFill = true; public bool ColumnsAutoFill { get { return mColumnsAutoFill; } set { mColumnsAutoFill = value; } }
        /// <summary>
        /// As in the market scope settings, this element is saved only when the base asks for
        /// default properties. When it is absent, the constructor's true stays in place.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill() { return GetNeedSerializeDefaultProperties(); }

        //----------
        private string mIGridLayout; public string IGridLayout { get { return mIGridLayout; } set { mIGridLayout = value; } }
        
        //----------
        private bool mShowCompanySummaryBar; public bool ShowCompanySummaryBar { get { return mShowCompanySummaryBar; } set { mShowCompanySummaryBar = value; } }

        //----------
        private clsColumnsSummaryProperties mColumnsSummaryProperties; public clsColumnsSummaryProperties ColumnsSummaryProperties { get { return mColumnsSummaryProperties; } set { mColumnsSummaryProperties = value; } }
        
        //----------
        private bool mShowColumnsSummary; public bool ShowColumnsSummary { get { return mShowColumnsSummary; } set { mShowColumnsSummary = value; } }
    }


    /// <summary>
    /// Settings for the pre-open window: size, watchlist and sector filter, company filter type,
    /// frozen columns, columns summary and the visible grid columns.
    /// </summary>
    [Serializable()]
    public class clsMarketPreOpenProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// The default size is 1100 by 650. FreezeColumnIndex defaults to 2, and
        /// CompaniesFilterType and VisibleColumns get their defaults from their field initializers,
        /// not from here.
        /// </summary>
        public clsMarketPreOpenProperties()
        {
            WindowGUID = "";
            this.AutoLink = AutoLinkColor.None;
            this.Title = "";
            this.ScreenSize = new Size(1100, 650);
            this.WatchlistID = "";
            this.SectorID = Constants.MSW_FILTER_ALLCOMPANIES;
            // The summary object is created before SetThemeColors, which calls into it.
            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            this.ShowColumnsSummary = false;
            this.FreezeColumnIndex = 2;
            this.IGridLayout = "";

            SetThemeColors();
        }

        /// <summary>
        /// Apart from the base colours, this window's only theme-dependent part is the columns
        /// summary, so that is the only one refreshed.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            this.ColumnsSummaryProperties.SetThemeColors();
        }

        //----------
        private string mWindowGUID; public override string WindowGUID { get { return mWindowGUID; } set { mWindowGUID = value; } }
        //------
        private AutoLinkColor mAutoLink; public AutoLinkColor AutoLink { get { return mAutoLink; } set { mAutoLink = value; } }
        //------
        private string mTitle; public string Title { get { return mTitle; } set { mTitle = value; } }
        //------
        private Size mScreenSize; public Size ScreenSize { get { return mScreenSize; } set { mScreenSize = value; } }
        //----------
        private string mWatchlistID; public string WatchlistID { get { return mWatchlistID; } set { mWatchlistID = value; } }
        //----------
        private string mSectorID; public string SectorID { get { return mSectorID; } set { mSectorID = value; } }
        //----------
        private clsColumnsSummaryProperties mColumnsSummaryProperties; public clsColumnsSummaryProperties ColumnsSummaryProperties { get { return mColumnsSummaryProperties; } set { mColumnsSummaryProperties = value; } }
        //----------
        private int mCompaniesFilterType = 0; public int CompaniesFilterType { get { return mCompaniesFilterType; } set { mCompaniesFilterType = value; } }
        //----------
        private bool mShowColumnsSummary; public bool ShowColumnsSummary { get { return mShowColumnsSummary; } set { mShowColumnsSummary = value; } }
        //----------
        private int mFreezeColumnIndex; public int FreezeColumnIndex { get { return mFreezeColumnIndex; } set { mFreezeColumnIndex = value; } }
        //----------
        // The pre-open grid's keys (its GridColumnKey) for the market scope's columns of the same
        // meaning: symbol (with the name and the expected price it opens at), last price, buy and
        // sell trades' value, change and change %.
        private string[] mVisibleColumns = new string[] { "CompanySymbol", "Company", "Price", "LastPrice", "TotalBuyTradesValue", "TotalSaleTradesValue", "Change", "ChangePercent" };
        /// <summary>
        /// The constructor does not assign VisibleColumns, so a new instance shows the eight keys
        /// above until a saved value or a caller replaces them.
        /// </summary>
        public string[] VisibleColumns { get { return mVisibleColumns; } set { mVisibleColumns = value; } }
        //----------
        private string mIGridLayout; public string IGridLayout { get { return mIGridLayout; } set { mIGridLayout = value; } }
        public bool ShouldSerializeColumnsAutoFill() { return GetNeedSerializeDefaultProperties(); }
    }



    /// <summary>
    /// Settings for the technical signals window: columns, time interval, watchlist and sector
    /// filter, and which indicator signals are shown.
    /// </summary>
    [Serializable()]
    public class clsMarketScopeTechnicalSignalsProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// The default size is 950 by 500, with six columns that start with the symbol and end with
        /// the last trade time.
        /// </summary>
        public clsMarketScopeTechnicalSignalsProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.None;
            this.Title = "";
            this.ScreenSize = new Size(950, 500);
            this.VisibleColumns = new string[] { Constants.MSW_COLS_SYMBOL, Constants.MSW_COLS_LASTTRDPRICE, Constants.MSW_COLS_NETRADE, Constants.MSW_COLS_NETCHANGE, Constants.MSW_COLS_NETCHANGEPERC, Constants.MSW_COLS_LASTTRDDATETIME };
            this.WatchlistID = "";
            // The interval is stored as the interval's name, which the signals window compares
            // with the names of TechnicalStrategyInterval, with one day as the default.
            this.Interval = Properties.TechnicalStrategyInterval.Instance.OneDay.Name;
            this.SectorID = Constants.MSW_FILTER_ALLCOMPANIES;
            // Thirty signals are on by default. Ten come from an indicator's Title, and for SMA
            // and EMA the spaces are removed from it. The rest are constants used directly, so
            // each stored string must match the form the window checks against.
            this.VisibleSignals = new string[] { Constants.IND_SMA.Title.Replace(" ", ""), Constants.IND_EMA.Title.Replace(" ", ""), Constants.IND_MACD.Title, Constants.IND_BOLLINGER_BANDS.Title, Constants.IND_ENVELOPE.Title, Constants.IND_PSAR.Title, Constants.IND_ALLIGATOR, Constants.IND_RSI.Title, Constants.IND_STOCHASTICS.Title, Constants.IND_STOCHASTIC_RSI.Title, Constants.IND_ACC_DIST.Title, Constants.IND_ACCELERATOR_OSCILLATOR, Constants.IND_AWESOME_OSCILLATOR, Constants.IND_BS_LONG_SHORT, Constants.IND_BROKEHIGH_LOW, Constants.IND_CCI, Constants.IND_CHAIKIN_OSCIL, Constants.IND_DONCHAIN_CH, Constants.IND_GATOR_OSCIL, Constants.IND_GUPPY_MULTIPLE, Constants.IND_ICHIMOKU, Constants.IND_MONEY_FLOW, Constants.IND_MOM, Constants.IND_ON_BALANCE_VOLUME, Constants.IND_PRICE_OSCIL, Constants.IND_ROC, Constants.IND_TRIX, Constants.IND_ULTIMATE_OSCIL, Constants.IND_VOLUME, Constants.IND_WAF_AVG_PRICE };
            this.IGridLayout = "";
            this.ColumnsAutoFill = true;
            // Colouring the whole line is off by default, so only the cells themselves are
            // coloured.
            this.ColorWholeLine = false;

            SetThemeColors();
        }

        /// <summary>
        /// Only the column colours are recreated here, since this window has no action colours.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            this.ColumnsSettings = new clsMarketWatchColumnsColors();
        }



        //----------
        private string mWindowGUID; public override string WindowGUID { get { return mWindowGUID; } set { mWindowGUID = value; } }
        //------
        private AutoLinkColor mAutoLink; public AutoLinkColor AutoLink { get { return mAutoLink; } set { mAutoLink = value; } }
        //------
        private string mTitle; public string Title { get { return mTitle; } set { mTitle = value; } }

        //----------
        private Size mScreenSize; public Size ScreenSize { get { return mScreenSize; } set { mScreenSize = value; } }

        //----------
        private string[] mVisibleColumns; public string[] VisibleColumns { get { return mVisibleColumns; } set { mVisibleColumns = value; } }

        //----------
        private clsMarketWatchColumnsColors mColumnsSettings; public clsMarketWatchColumnsColors ColumnsSettings { get { return mColumnsSettings; } set { mColumnsSettings = value; } }

        //----------
        private string mWatchlistID; public string WatchlistID { get { return mWatchlistID; } set { mWatchlistID = value; } }

        //----------
        private string mInterval; public string Interval { get { return mInterval; } set { mInterval = value; } }

        //----------
        private string mSectorID; public string SectorID { get { return mSectorID; } set { mSectorID = value; } }

        //----------
        private string[] mVisibleSignals; public string[] VisibleSignals { get { return mVisibleSignals; } set { mVisibleSignals= value; } }

        //----------
        private string mIGridLayout; public string IGridLayout { get { return mIGridLayout; } set { mIGridLayout = value; } }

        //----------
        private bool mColumnsAutoFill = true; public bool ColumnsAutoFill { get { return mColumnsAutoFill; } set { mColumnsAutoFill = value; } }
        /// <summary>
        /// The same saving rule as the other ColumnsAutoFill properties applies.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill() { return GetNeedSerializeDefaultProperties(); }

        //----------
        private bool mColorWholeLine; public bool ColorWholeLine { get { return mColorWholeLine; } set { mColorWholeLine = value; } }
    }



    /// <summary>
    /// Maps a market watch column key to the window that double-clicking that column opens. It is
    /// stored as a dictionary and saved as text.
    /// </summary>
    [Serializable()]
    public class clsMarketWatchColumnDblClickScreen
    {
        /// <summary>
        /// The map starts empty, so MarketWatchColumnDblClick reads as "" until an entry is set.
        /// </summary>
        public clsMarketWatchColumnDblClickScreen()
        {
            mMarketWatchColumnDblClick = new Dictionary<string, ColumnDoubleClickWindow>();
        }

        /// <summary>
        /// The whole map as one string of key=value pairs, for saving and loading.
        /// </summary>
        public string MarketWatchColumnDblClick
        {
            get
            {
                // Each entry becomes "key=value", with the value text coming from
                // ConversionUtils.ToString. Pairs are joined with Constants.SEP2 in the
                // dictionary's enumeration order, and an empty map gives "" instead of a join of
                // nothing.
                List<String> set = new List<string>();

                foreach (string key in mMarketWatchColumnDblClick.Keys)
                {
                    set.Add(key + "=" + ConversionUtils.ToString(mMarketWatchColumnDblClick[key]));
                }

                if (set.Count > 0)
                {
                    return string.Join(Constants.SEP2, set.ToArray());
                }

                return "";
            }
            // The setter replaces the whole map because it clears it first. It splits on ';', so a
            // string from the getter reads back only if Constants.SEP2 is ';' and the value text
            // is a name or number that Enum.Parse accepts. A null value throws on Split after the
            // map is already cleared.
            set
            {
                mMarketWatchColumnDblClick.Clear();

                foreach (string item in value.Split(new char[] { ';' }))
                {
                    string[] vals = item.Split(new char[] { '=' });

                    // Items without exactly one '=' are skipped, and a repeated key keeps its
                    // first value. For example, "A=1;B;A=2" yields only A mapped to enum value 1,
                    // and "" yields an empty map. A value that Enum.Parse rejects throws and
                    // leaves the entries added so far.
                    if (vals.Length == 2 && !mMarketWatchColumnDblClick.ContainsKey(vals[0]))
                        mMarketWatchColumnDblClick.Add(vals[0], (ColumnDoubleClickWindow)Enum.Parse(typeof(ColumnDoubleClickWindow), vals[1]));
                }
            }
        }

        /// <summary>
        /// The return type is nullable so callers can tell a column with no entry (null) from one
        /// mapped to any enum value.
        /// </summary>
        public ColumnDoubleClickWindow? GetDblClickScreen(string colKey)
        {
            if (mMarketWatchColumnDblClick.ContainsKey(colKey))
                return mMarketWatchColumnDblClick[colKey];

            return null;
        }

        /// <summary>
        /// This adds the key, or overwrites its existing value, so a key always holds a single
        /// target.
        /// </summary>
        public void SetDblClickScreen(string colKey, ColumnDoubleClickWindow dblClickScreen)
        {
            if (mMarketWatchColumnDblClick.ContainsKey(colKey))
                mMarketWatchColumnDblClick[colKey] = dblClickScreen;
            else
                mMarketWatchColumnDblClick.Add(colKey, dblClickScreen);
        }

        //---------
        private Dictionary<string, ColumnDoubleClickWindow> mMarketWatchColumnDblClick;

    }



    /// <summary>
    /// Settings for the analysis tab. It does not implement IThemeProperties and has no
    /// SetThemeColors, so theme changes do not touch it.
    /// </summary>
    [Serializable()]
    public class clsMyAnalysisProperties : clsTabProperties
    {
        /// <summary>
        /// ColumnsAutoFill gets its true here instead of from a field initializer, and
        /// SplitterDistance1 starts at -1 instead of 0.
        /// </summary>
        public clsMyAnalysisProperties()
        {
            WindowGUID = "";
            IGridLayout = "";
            ColumnsAutoFill = true;
            SplitterDistance1 = -1;
        }

        private string mWindowGUID; public override string WindowGUID { get { return mWindowGUID; } set { mWindowGUID = value; } }
        //----------
        private string mIGridLayout; public string IGridLayout { get { return mIGridLayout; } set { mIGridLayout = value; } }
        //----------
        private bool mColumnsAutoFill; public bool ColumnsAutoFill { get { return mColumnsAutoFill; } set { mColumnsAutoFill = value; } }
        /// <summary>
        /// When this returns false, ColumnsAutoFill is not saved, and loading keeps the true set in
        /// the constructor.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill() { return GetNeedSerializeDefaultProperties(); }
        //----------
        private int mSplitterDistance1; public int SplitterDistance1 { get { return mSplitterDistance1; } set { mSplitterDistance1 = value; } }
    }
}
