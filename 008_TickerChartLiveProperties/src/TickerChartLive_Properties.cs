/*
 * Defines the settings objects that several docked windows keep and persist, each filled with
 * working defaults by its parameterless constructor. All but the notification holder derive from
 * clsTabProperties, override WindowGUID with their own backing field, and carry [Serializable],
 * while XmlElement attributes control how colors are written as XML. Most constructors assign
 * their defaults first and call SetThemeColors last, because that method reads members the
 * constructor has just created. clsMyScreenProperties nests four other settings objects and passes
 * its theme refresh on to each of them. The two grid classes replace their column colors and
 * refresh their summary settings on every theme refresh.
 */
using System;
using Common;
using TickerChartLib;
using System.Xml.Serialization;
using System.Drawing;
using ObtaRia;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings for a screen made of four panes: each pane pairs a window-type value
    /// (MyScreenType1..4) with a settings object (MyScreenProperties1..4) of the matching class,
    /// and three splitter distances record the dividers between panes.
    /// </summary>
    [Serializable]
    public class clsMyScreenProperties : clsTabProperties, IThemeProperties
    {

        private System.String mstr_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor menm_AutoLink;
        private System.String mstr_Title;
        private System.String mstr_Symbol;
        private MyScreen_Layout mMyScreenLayout;
        /// <summary>
        /// The four pane slots are independent fields, so the code never checks that a slot's
        /// window type and its settings object match; whoever changes one must change the other to
        /// suit.
        /// </summary>
        private MyScreen_AvailableWindows mMyScreenAvailableWindows1;
        private MyScreen_AvailableWindows mMyScreenAvailableWindows2;
        private MyScreen_AvailableWindows mMyScreenAvailableWindows3;
        private MyScreen_AvailableWindows mMyScreenAvailableWindows4;
        /// <summary>
        /// Typed as the general clsProperties, yet SetThemeColors casts each of these to
        /// IThemeProperties, so any object stored here must implement that interface and must not
        /// be null.
        /// </summary>
        private clsProperties mMyScreenProperties1;
        private clsProperties mMyScreenProperties2;
        private clsProperties mMyScreenProperties3;
        private clsProperties mMyScreenProperties4;
        private int mintSplitterDistance1;
        private int mintSplitterDistance2;
        private int mintSplitterDistance3;
        /// <summary>
        /// Overrides the base member with storage local to this class; the constructor starts it as
        /// an empty string rather than null.
        /// </summary>
        public override string WindowGUID
        {
            get { return mstr_WindowGUID; }
            set { mstr_WindowGUID = value; }
        }

        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return menm_AutoLink; }
            set { menm_AutoLink = value; }
        }

        public System.String Title
        {
            get { return mstr_Title; }
            set { mstr_Title = value; }
        }

        public System.String Symbol
        {
            get { return mstr_Symbol; }
            set { mstr_Symbol = value; }
        }

        public MyScreen_Layout MyScreenLayout
        {
            get { return mMyScreenLayout; }
            set { mMyScreenLayout = value; }
        }

        /// <summary>
        /// Selects which kind of window fills pane 1; the constructor pairs CompanyTrades here with
        /// a clsCompanyTradeProperties in MyScreenProperties1, and slots 2 to 4 follow the same
        /// pattern.
        /// </summary>
        public MyScreen_AvailableWindows MyScreenType1
        {
            get { return mMyScreenAvailableWindows1; }
            set { mMyScreenAvailableWindows1 = value; }
        }

        public MyScreen_AvailableWindows MyScreenType2
        {
            get { return mMyScreenAvailableWindows2; }
            set { mMyScreenAvailableWindows2 = value; }
        }

        public MyScreen_AvailableWindows MyScreenType3
        {
            get { return mMyScreenAvailableWindows3; }
            set { mMyScreenAvailableWindows3 = value; }
        }

        public MyScreen_AvailableWindows MyScreenType4
        {
            get { return mMyScreenAvailableWindows4; }
            set { mMyScreenAvailableWindows4 = value; }
        }

        public clsProperties MyScreenProperties1
        {
            get { return mMyScreenProperties1; }
            set { mMyScreenProperties1 = value; }
        }
        public clsProperties MyScreenProperties2
        {
            get { return mMyScreenProperties2; }
            set { mMyScreenProperties2 = value; }
        }
        public clsProperties MyScreenProperties3
        {
            get { return mMyScreenProperties3; }
            set { mMyScreenProperties3 = value; }
        }
        public clsProperties MyScreenProperties4
        {
            get { return mMyScreenProperties4; }
            set { mMyScreenProperties4 = value; }
        }

        /// <summary>
        /// All three distances start at -1 instead of 0, which keeps the unset value apart from any
        /// real non-negative distance.
        /// </summary>
        public int SplitterDistance1 { get { return mintSplitterDistance1; } set { mintSplitterDistance1 = value; } }
        public int SplitterDistance2 { get { return mintSplitterDistance2; } set { mintSplitterDistance2 = value; } }
        public int SplitterDistance3 { get { return mintSplitterDistance3; } set { mintSplitterDistance3 = value; } }
        /// <summary>
        /// Builds the default four-pane screen. The steps must stay in this order: the four
        /// settings objects are created before the SetThemeColors call at the end, because that
        /// call dereferences each of them.
        /// </summary>
        public clsMyScreenProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.None;
            Title = "";
            Symbol = "";
            // Layout3 is the starting arrangement; the four type and settings pairs below fill the
            // panes that the layout shows.
            MyScreenLayout = global::TickerChartLive_Properties.MyScreen_Layout.Layout3;
            MyScreenType1 = global::TickerChartLive_Properties.MyScreen_AvailableWindows.CompanyTrades;
            MyScreenType2 = global::TickerChartLive_Properties.MyScreen_AvailableWindows.MarketDepthByPrice;
            MyScreenType3 = global::TickerChartLive_Properties.MyScreen_AvailableWindows.MarketDepthByOrder;
            MyScreenType4 = global::TickerChartLive_Properties.MyScreen_AvailableWindows.Chart;
            // Each new settings object matches the window type set for the same slot just above,
            // for example MarketDepthByPrice in slot 2 with clsMarketDepthByPriceProperties.
            MyScreenProperties1 = new clsCompanyTradeProperties();
            MyScreenProperties2 = new clsMarketDepthByPriceProperties();
            MyScreenProperties3 = new clsMarketDepthByOrderProperties();
            MyScreenProperties4 = new clsChartLiveProperties();
            SplitterDistance1 = -1;
            SplitterDistance2 = -1;
            SplitterDistance3 = -1;
            // Runs the override below, so the base theme values and all four nested pane settings
            // get their theme colors as soon as the object exists.
            SetThemeColors();
        }
        /// <summary>
        /// Applies the base theme first, then each pane's own theme. The cast throws
        /// InvalidCastException for a settings object that lacks IThemeProperties and
        /// NullReferenceException for a null slot, so a deserialized screen needs all four slots
        /// filled.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ((IThemeProperties)MyScreenProperties1).SetThemeColors();
            ((IThemeProperties)MyScreenProperties2).SetThemeColors();
            ((IThemeProperties)MyScreenProperties3).SetThemeColors();
            ((IThemeProperties)MyScreenProperties4).SetThemeColors();
        }
    }

    /// <summary>
    /// Settings for a window tied to one account through AccountID; IsChartHidden records whether
    /// that window's chart is hidden.
    /// </summary>
    [Serializable]
    public class clsPaperTradingAccountBalanceProperties : clsTabProperties
    {
        private System.String mstr_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor menm_AutoLink;
        private System.String mstr_Title;
        private string mstr_AccountID;
        /// <summary>
        /// Never assigned in the constructor, so it starts false and the chart shows by default.
        /// </summary>
        private bool mblnIsChartHidden;

        #region Properties

        public override string WindowGUID
        {
            get { return mstr_WindowGUID; }
            set { mstr_WindowGUID = value; }
        }
        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return menm_AutoLink; }
            set { menm_AutoLink = value; }
        }
        public System.String Title
        {
            get { return mstr_Title; }
            set { mstr_Title = value; }
        }
        public string AccountID { get { return mstr_AccountID; } set { mstr_AccountID = value; } }
        public bool IsChartHidden
        {
            get { return mblnIsChartHidden; }
            set { mblnIsChartHidden = value; }
        }
        #endregion

        /// <summary>
        /// Starts linked with AutoLinkColor.Purple, unlike clsMyScreenProperties, which starts at
        /// None; the string members start empty rather than null.
        /// </summary>
        public clsPaperTradingAccountBalanceProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.Purple;
            Title = "";
            AccountID = "";
            // SetThemeColors is not overridden in this class, so this call runs only the
            // clsTabProperties version.
            SetThemeColors();
        }
    }

    /// <summary>
    /// Settings for an order-entry window: which optional panels are shown, the market depth mode,
    /// and an order template held in OrderInfo.
    /// </summary>
    [Serializable]
    public class clsPaperTradingBuySellProperties : clsTabProperties
    {
        private string mstr_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor menm_AutoLink;
        private cls_PaperTradingOrderInfo mPapperTradingOrderInfo;
        private bool mblnShowAdvancedOptions;
        private bool mblnKeepWindowOpenedAfterSendingOrder;
        private bool mblnShowDetailedCompanySummary;
        private bool mblnShowMarketDepth;
        private Common.MarketDepth.MarketDepthType mMarketDepthType;
        private string mstr_AccountID;

        public override string WindowGUID
        {
            get { return mstr_WindowGUID; }
            set { mstr_WindowGUID = value; }
        }

        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return menm_AutoLink; }
            set { menm_AutoLink = value; }
        }

        public cls_PaperTradingOrderInfo OrderInfo
        {
            get { return mPapperTradingOrderInfo; }
            set { mPapperTradingOrderInfo = value; }
        }

        public bool ShowAdvancedOptions
        {
            get { return mblnShowAdvancedOptions; }
            set { mblnShowAdvancedOptions = value; }
        }

        public bool KeepWindowOpenedAfterSendingOrder
        {
            get { return mblnKeepWindowOpenedAfterSendingOrder; }
            set { mblnKeepWindowOpenedAfterSendingOrder = value; }
        }

        public bool ShowDetailedCompanySummary
        {
            get { return mblnShowDetailedCompanySummary; }
            set { mblnShowDetailedCompanySummary = value; }
        }

        public bool ShowMarketDepth
        {
            get { return mblnShowMarketDepth; }
            set { mblnShowMarketDepth = value; }
        }
        public Common.MarketDepth.MarketDepthType MarketDepthType
        {
            get { return mMarketDepthType; }
            set { mMarketDepthType = value; }
        }

        public string AccountID { get { return mstr_AccountID; } set { mstr_AccountID = value; } }

        /// <summary>
        /// Unlike its sibling classes, this constructor does not call SetThemeColors, and it leaves
        /// AccountID unassigned, so AccountID stays null until a caller or deserialization sets it.
        /// </summary>
        public clsPaperTradingBuySellProperties()
        {
            WindowGUID = string.Empty;
            AutoLink = AutoLinkColor.None;
            ShowAdvancedOptions = false;
            KeepWindowOpenedAfterSendingOrder = false;
            ShowDetailedCompanySummary = false;
            ShowMarketDepth = false;
            // ByPrice only takes effect once ShowMarketDepth is turned on, because ShowMarketDepth
            // starts false.
            MarketDepthType = Common.MarketDepth.MarketDepthType.ByPrice;
            // A fresh order object is created for each settings instance, so two windows never
            // share one order template.
            OrderInfo = new cls_PaperTradingOrderInfo();
        }
    }

    /// <summary>
    /// Settings for an orders grid: the shown columns, the frozen column, saved grid layouts,
    /// filters by account, order status, watchlist and sector, and an optional summary row, plus
    /// theme colors for the columns.
    /// </summary>
    [Serializable]
    public class clsPaperTradingMyOrdersProperties : clsTabProperties, IThemeProperties
    {
        private string mstr_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor menm_AutoLink;
        private string mstr_Title;

        private clsMarketWatchColumnsColors mMWColumnsSettings;
        /// <summary>
        /// Holds column names as plain strings, so each entry must equal a column name the grid
        /// uses; the constructor's list gives the accepted spelling.
        /// </summary>
        private string[] mVisibleColumns;
        private int mintFreezeColumnIndex;
        private string mstr_IGridLayout;
        private string mstr_CustomGridLayout;
        private string mstr_AccountID;
        private PaperTradingOrderStatus menmOrderStatus;
        private string mstrWatchlistID;
        private string mstrSectorID;
        private bool mblnColumnsAutoFill;
        private clsColumnsSummaryProperties mcls_ColumnsSummaryProperties;
        private bool mblnShowColumnsSummary;

        #region Properties
        public override string WindowGUID
        {
            get { return mstr_WindowGUID; }
            set { mstr_WindowGUID = value; }
        }
        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return menm_AutoLink; }
            set { menm_AutoLink = value; }
        }
        public string Title
        {
            get { return mstr_Title; }
            set { mstr_Title = value; }
        }
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return mMWColumnsSettings; }
            set { mMWColumnsSettings = value; }
        }
        public string[] VisibleColumns
        {
            get { return mVisibleColumns; }
            set { mVisibleColumns = value; }
        }
        public int FreezeColumnIndex
        {
            get { return mintFreezeColumnIndex; }
            set { mintFreezeColumnIndex = value; }
        }
        public string IGridLayout
        {
            get { return mstr_IGridLayout; }
            set { mstr_IGridLayout = value; }
        }
        public string CustomGridLayout
        {
            get { return mstr_CustomGridLayout; }
            set { mstr_CustomGridLayout = value; }
        }
        public string AccountID { get { return mstr_AccountID; } set { mstr_AccountID = value; } }
        public PaperTradingOrderStatus OrderStatus
        {
            get { return menmOrderStatus; }
            set { menmOrderStatus = value; }
        }
        public string WatchlistID
        {
            get { return mstrWatchlistID; }
            set { mstrWatchlistID = value; }
        }
        public string SectorID
        {
            get { return mstrSectorID; }
            set { mstrSectorID = value; }
        }
        public bool ColumnsAutoFill
        {
            get { return mblnColumnsAutoFill; }
            set { mblnColumnsAutoFill = value; }
        }
        /// <summary>
        /// XmlSerializer calls a public ShouldSerialize method named after a property to decide
        /// whether to write it, so ColumnsAutoFill goes into the XML only when the base
        /// GetNeedSerializeDefaultProperties returns true.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return GetNeedSerializeDefaultProperties();
        }
        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get
            {
                return mcls_ColumnsSummaryProperties;
            }
            set
            {
                mcls_ColumnsSummaryProperties = value;
            }
        }

        public bool ShowColumnsSummary
        {
            get
            {
                return mblnShowColumnsSummary;
            }
            set
            {
                mblnShowColumnsSummary = value;
            }
        }
        #endregion
        /// <summary>
        /// Sets the grid defaults; ColumnsSummaryProperties is created before the final
        /// SetThemeColors call because that call dereferences it.
        /// </summary>
        public clsPaperTradingMyOrdersProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.Purple;
            Title = "";
            VisibleColumns = new string[]
            { 
                "SYMBOL",
                "COMPANY",
                "INSTRUCTION",
                "PRICE",
                "STATUS",
                "ORDER SIZE",
                "EXECUTION PRICE",
                "EXECUTION TIME",
                "EXPIRY DATE"
            };

            // With the column list below, index 1 points at the second entry, "COMPANY"; which
            // columns stay fixed depends on how the grid reads this index.
            FreezeColumnIndex = 1;
            IGridLayout = "";
            CustomGridLayout = "";
            AccountID = "";
            OrderStatus = PaperTradingOrderStatus.ALL;
            WatchlistID = "";
            // The sector filter starts at a fixed non-empty code while the watchlist filter starts
            // empty; clsPaperTradingMyPortfolioProperties uses the same code.
            SectorID = "10012722";
            ColumnsAutoFill = true;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            // The summary object exists but stays hidden by default, and no summary cells are
            // added here, unlike the portfolio window.
            ShowColumnsSummary = false;
            SetThemeColors();
        }
        /// <summary>
        /// Each call replaces ColumnsSettings with a new clsMarketWatchColumnsColors, so column
        /// colors restored from saved settings are dropped whenever the theme is reapplied.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            // Passes the theme on to the summary settings; if a deserializer has set
            // ColumnsSummaryProperties to null, this line throws.
            ColumnsSummaryProperties.SetThemeColors();
        }
    }

    /// <summary>
    /// Settings for a holdings grid, built like the orders grid above, except that its summary row
    /// starts visible with four preset cells.
    /// </summary>
    [Serializable]
    public class clsPaperTradingMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        private string mstr_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor menm_AutoLink;
        private string mstr_Title;

        private clsMarketWatchColumnsColors mMWColumnsSettings;
        private string[] mVisibleColumns;
        private int mintFreezeColumnIndex;
        private string mstr_IGridLayout;
        private string mstr_CustomGridLayout;
        private string mstrWatchlistID;
        private string mstrSectorID;
        private bool mblnColumnsAutoFill;
        private string mstr_AccountID;
        private clsColumnsSummaryProperties mcls_ColumnsSummaryProperties;
        private bool mblnShowColumnsSummary;

        #region Properties
        public override string WindowGUID
        {
            get { return mstr_WindowGUID; }
            set { mstr_WindowGUID = value; }
        }
        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return menm_AutoLink; }
            set { menm_AutoLink = value; }
        }
        public string Title
        {
            get { return mstr_Title; }
            set { mstr_Title = value; }
        }
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return mMWColumnsSettings; }
            set { mMWColumnsSettings = value; }
        }
        public string[] VisibleColumns
        {
            get { return mVisibleColumns; }
            set { mVisibleColumns = value; }
        }
        public int FreezeColumnIndex
        {
            get { return mintFreezeColumnIndex; }
            set { mintFreezeColumnIndex = value; }
        }
        public string IGridLayout
        {
            get { return mstr_IGridLayout; }
            set { mstr_IGridLayout = value; }
        }
        public string CustomGridLayout
        {
            get { return mstr_CustomGridLayout; }
            set { mstr_CustomGridLayout = value; }
        }
        public string WatchlistID
        {
            get { return mstrWatchlistID; }
            set { mstrWatchlistID = value; }
        }
        public string SectorID
        {
            get { return mstrSectorID; }
            set { mstrSectorID = value; }
        }
        public bool ColumnsAutoFill
        {
            get { return mblnColumnsAutoFill; }
            set { mblnColumnsAutoFill = value; }
        }
        /// <summary>
        /// Like the orders grid, ColumnsAutoFill is written to XML only when
        /// GetNeedSerializeDefaultProperties reports that defaults should be saved.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return GetNeedSerializeDefaultProperties();
        }
        public string AccountID { get { return mstr_AccountID; } set { mstr_AccountID = value; } }

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get
            {
                return mcls_ColumnsSummaryProperties;
            }
            set
            {
                mcls_ColumnsSummaryProperties = value;
            }
        }

        public bool ShowColumnsSummary
        {
            get
            {
                return mblnShowColumnsSummary;
            }
            set
            {
                mblnShowColumnsSummary = value;
            }
        }
        #endregion

        /// <summary>
        /// Defaults differ from the orders grid in the column list, in FreezeColumnIndex and in
        /// ShowColumnsSummary being true.
        /// </summary>
        public clsPaperTradingMyPortfolioProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.Purple;
            Title = "";
            VisibleColumns = new string[]
            { 
                "SYMBOL",
                "COMPANY",
                "MARKET VALUE",
                "YIELD",
                "CHANGE",
                "CHANGE(%)",
                "DAY LOW-HIGH",
                "VOLUME",
                "AVERAGE VOLUME"
            };

            // Index 5 falls on the sixth name in the list above, "CHANGE(%)".
            FreezeColumnIndex = 5;
            IGridLayout = "";
            CustomGridLayout = "";
            WatchlistID = "";
            SectorID = "10012722";
            ColumnsAutoFill = true;
            AccountID = "";
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;
            // Must come after ColumnsSummaryProperties is created just above, because it writes
            // into that object's RowsCount and SummaryCells.
            FillDefaultSettingsForColumnsSummary();
            // Called last so the summary object already holds its four cells when it receives the
            // theme.
            SetThemeColors();
        }
        /// <summary>
        /// Rebuilds the column colors from scratch on every call, as in the orders grid, and then
        /// themes the summary settings.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }

        /// <summary>
        /// Adds cells to SummaryCells rather than replacing its contents, so calling this twice on
        /// the same object would leave eight cells; the constructor is its only caller.
        /// </summary>
        private void FillDefaultSettingsForColumnsSummary()
        {
            //Set a single row for data summary
            this.ColumnsSummaryProperties.RowsCount = 1;

            //Create 4 cells settings and add to properties
            for (int i = 0; i < 4; i++)
            {
                // A new settings object is made on each pass, so each added cell is a separate
                // instance.
                ColumnsSummaryCellSettings cls_NewSettings = new ColumnsSummaryCellSettings();
                // All four cells go in row 0, the only row when RowsCount is 1.
                cls_NewSettings.RowIndex = 0;

                // Tracing the loop: i = 0 gives a Count over "Tot Trades", i = 1 to 3 give a Sum
                // over "NetLiq", "UnrealisedPL" and "RealisedPL".
                switch (i)
                {
                    case 0:
                        //Tot Trades Count
                        cls_NewSettings.ColName = "Tot Trades";
                        cls_NewSettings.UsedFunction = AggregationFunctions.Count;
                        break;
                    case 1:
                        //NetLiq Sum
                        cls_NewSettings.ColName = "NetLiq";
                        cls_NewSettings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 2:
                        //UnrealisedPL Sum
                        cls_NewSettings.ColName = "UnrealisedPL";
                        cls_NewSettings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 3:
                        //RealisedPL Sum
                        cls_NewSettings.ColName = "RealisedPL";
                        cls_NewSettings.UsedFunction = AggregationFunctions.Sum;
                        // Only the last cell sets CellFormatting; the other three keep whatever
                        // default ColumnsSummaryCellSettings assigns.
                        cls_NewSettings.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                        break;
                }
                // Cells are added in loop order, so SummaryCells holds them in the order 0 to 3
                // traced above.
                this.ColumnsSummaryProperties.SummaryCells.Add(cls_NewSettings);

            }
        }
    }

    /// <summary>
    /// A plain holder for one event about an order: an identifier, symbol, price and time together
    /// with the order it refers to. Unlike every other class here, it has no base class and no
    /// [Serializable] attribute.
    /// </summary>
    public class clsPaperTradingRealTimeNotificationInfo
    {
        private string mstrID;
        private string mstrSymbol;
        private double mdblPrice;
        private DateTime mdatAchievedTime;
        private cls_PaperTradingOrderInfo mAchievedOrder;

        public string Id { get { return mstrID; } set { mstrID = value; } }
        public string Symbol { get { return mstrSymbol; } set { mstrSymbol = value; } }
        public double Price { get { return mdblPrice; } set { mdblPrice = value; } }
        public DateTime AchievedTime { get { return mdatAchievedTime; } set { mdatAchievedTime = value; } }
        public cls_PaperTradingOrderInfo AchievedOrder { get { return mAchievedOrder; } set { mAchievedOrder = value; } }

        /// <summary>
        /// Sets nothing, so the strings and AchievedOrder start null, Price starts at 0 and
        /// AchievedTime at DateTime.MinValue until a caller fills them.
        /// </summary>
        public clsPaperTradingRealTimeNotificationInfo()
        {
        }
    }

    /// <summary>
    /// Settings for a window that switches its view between modes given by ShareHolderOrCompany,
    /// with a stored window size and one splitter distance.
    /// </summary>
    [Serializable]
    public class clsShareHoldersProperties : clsTabProperties
    {
        private System.String mstr_WindowGUID;
        /// <summary>
        /// System.Drawing.Size is a struct, so ScreenSize returns a copy, and changing Width on the
        /// returned value does not update this field.
        /// </summary>
        private Size mSceenSize;
        private TickerChartDocking.Docking.AutoLinkColor menm_AutoLink;
        private EnumShareHolderOrCompany menm_ShareHolderOrCompany;
        private int mintSplitterDistance;
        #region Properties
        public override string WindowGUID
        {
            get { return mstr_WindowGUID; }
            set { mstr_WindowGUID = value; }
        }
        public Size ScreenSize
        {
            get { return mSceenSize; }
            set { mSceenSize = value; }
        }
        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return menm_AutoLink; }
            set { menm_AutoLink = value; }
        }
        public EnumShareHolderOrCompany ShareHolderOrCompany
        {
            get { return menm_ShareHolderOrCompany; }
            set { menm_ShareHolderOrCompany = value; }
        }
        public int SplitterDistance
        {
            get { return mintSplitterDistance; }
            set { mintSplitterDistance = value; }
        }
        #endregion
        /// <summary>
        /// Neither AutoLink nor ShareHolderOrCompany is assigned, so both start at their enum's
        /// zero value, and SetThemeColors is not called.
        /// </summary>
        public clsShareHoldersProperties()
        {
            WindowGUID = "";
            SplitterDistance = -1;
            // The default window is 980 wide and 750 high.
            ScreenSize = new Size(980, 750);
        }
    }
    /// <summary>
    /// Settings for an alerts grid: a row-mode flag, three header colors copied from the current
    /// theme, and a separate ScreenTheme value.
    /// </summary>
    [Serializable]
    public class clsStrategyBackTestingAlertsCenterProperties : clsTabProperties, IThemeProperties
    {
        #region Local Properties
        /// <summary>
        /// Read and written through RowMode; the constructor starts it as true.
        /// </summary>
        private bool mblnMode;

        private Color mHeader_BackColor1;
        private Color mHeader_BackColor2;
        private Color mHeader_ForeColor;
        private ApplicationTheme menmTheme;
        #endregion


        #region Properties

        public bool RowMode
        {
            get { return mblnMode; }
            set { mblnMode = value; }
        }

        /// <summary>
        /// XmlSerializer writes this Color through clsXMLColor instead of serializing the Color
        /// struct directly; the two other header colors use the same mapping.
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_BackColor1
        {
            get { return mHeader_BackColor1; }
            set { mHeader_BackColor1 = value; }
        }

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_BackColor2
        {
            get { return mHeader_BackColor2; }
            set { mHeader_BackColor2 = value; }
        }

        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_ForeColor
        {
            get { return mHeader_ForeColor; }
            set { mHeader_ForeColor = value; }
        }
        #endregion

        /// <summary>
        /// Building this object reads Main.CurrentTheme through SetThemeColors, so a current theme
        /// has to exist before any instance is created.
        /// </summary>
        public clsStrategyBackTestingAlertsCenterProperties()
        {
            RowMode = true;
            SetThemeColors();
        }
        /// <summary>
        /// Declared without override, so it runs when called through a reference of this class or
        /// through IThemeProperties, which this class lists; it applies the base theme first and
        /// then copies the three grid header colors from Main.CurrentTheme.
        /// </summary>
        public void SetThemeColors()
        {
            base.SetThemeColors();
            Header_BackColor1 = Main.CurrentTheme.Grid_Header_BackColor1;
            Header_BackColor2 = Main.CurrentTheme.Grid_Header_BackColor2;
            Header_ForeColor = Main.CurrentTheme.Grid_Header_ForeColor;
        }
        /// <summary>
        /// Never assigned by the constructor or by SetThemeColors, so it starts at the enum's zero
        /// value and changes only when a caller or deserialization sets it.
        /// </summary>
        public ApplicationTheme ScreenTheme
        {
            get
            {
                return menmTheme;
            }
            set
            {
                menmTheme = value;
            }
        }

    }
}
