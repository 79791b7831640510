/*
 * Holds the saved state of the back-testing screens and dock panels as plain get/set property
 * classes. Their constructors supply defaults that stand until a caller or deserializer assigns
 * other values. Every constructor except the live chart one assigns its own fields first and then
 * calls SetThemeColors. In the companies grid class, SetThemeColors is overridden to copy header
 * colors from ObtaRia.Main.CurrentTheme. Dock panels nest the settings of their child views as
 * clsProperties references that the constructors leave null, except the chart panel, which starts
 * with an empty list. Several panels repeat the same defaults: a "1min" interval,
 * EnumPeriods.TwoYears and identical identifier literals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Common;

namespace TickerChartLive_Properties
{
	#region clsStrategyBackTestingProperties
	/// <summary>
	/// Top-level container for the back-testing tab, keeping one clsProperties reference per
	/// sub-view plus the selected screen name. The constructor assigns only SelectedScreen, so all
	/// five sub-view references are null on a fresh instance until something assigns them.
	/// </summary>
	[Serializable]
	public class clsStrategyBackTestingProperties : clsTabProperties
	{
        private clsProperties _StrategiesPerformanceProperties;
        private clsProperties _CompanyPerformanceProperties;
        private clsProperties _ChartPanelProperties;
        private clsProperties _StrategyHistoryProperties;
        private clsProperties _StrategyWatchProperties;
        /// <summary>
        /// Starts as an empty string, not null, so a fresh instance can be compared or measured
        /// without a null check before any screen is chosen.
        /// </summary>
        private string _SelectedScreen;

        #region Public Properties

        public clsProperties StrategiesPerformanceProperties
        {
            get { return _StrategiesPerformanceProperties; }
            set { _StrategiesPerformanceProperties = value; }
        }

        public clsProperties CompanyPerformanceProperties
        {
            get { return _CompanyPerformanceProperties; }
            set { _CompanyPerformanceProperties = value; }
        }

        public clsProperties ChartPanelProperties
        {
            get { return _ChartPanelProperties; }
            set { _ChartPanelProperties = value; }
        }

        public clsProperties StrategyHistoryProperties
        {
            get { return _StrategyHistoryProperties; }
            set { _StrategyHistoryProperties = value; }
        }

        public clsProperties StrategyWatchProperties
        {
            get { return _StrategyWatchProperties; }
            set { _StrategyWatchProperties = value; }
        }

        public string SelectedScreen
        {
            get { return _SelectedScreen; }
            set { _SelectedScreen = value; }
        }
        

        #endregion

        /// <summary>
        /// SetThemeColors is virtual, so a class deriving from this one has its override run here,
        /// before that derived class's own constructor body has assigned anything.
        /// </summary>
        public clsStrategyBackTestingProperties()
		{
			this.SelectedScreen = string.Empty;
            this.SetThemeColors();
		}
    }
	#endregion

    #region clsBackTesting_Screen_Actions_Properties
    /// <summary>
    /// Grid settings for the back-testing actions screen: a window identifier, a grid layout kept
    /// as one string, and a column auto-fill flag.
    /// </summary>
    [Serializable]
    public class clsBackTesting_Screen_Actions_Properties : clsTabProperties
    {
        private string _WindowGUID;
        private string _IGridLayout;
        private bool _ColumnsAutoFill;

        #region Public Properties

        /// <summary>
        /// Overrides the base WindowGUID with this class's own backing field and never calls the
        /// base accessors, so each instance keeps its own value.
        /// </summary>
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }
        public string IGridLayout
        {
            get { return _IGridLayout; }
            set { _IGridLayout = value; }
        }
        public bool ColumnsAutoFill
        {
            get { return _ColumnsAutoFill; }
            set { _ColumnsAutoFill = value; }
        }
        
	    #endregion		

        #region clsBackTesting_Screen_Actions_Properties
        /// <summary>
        /// Empty strings rather than null mean a fresh instance reads as having no saved identifier
        /// or layout, and auto-fill starts switched on.
        /// </summary>
        public clsBackTesting_Screen_Actions_Properties()
        {
            this.WindowGUID = "";
            this.IGridLayout = "";
            this.ColumnsAutoFill = true;
            this.SetThemeColors();
        }
        #endregion
    } 
    #endregion

    #region clsBackTesting_Screen_ChartHistoricalData_Properties
    /// <summary>
    /// Adds one EnumStrategyBackTestingHistoricalChartPerformance choice to the inherited
    /// clsChartProperties settings.
    /// </summary>
    [Serializable]
    public class clsBackTesting_Screen_ChartHistoricalData_Properties : clsChartProperties
    {

        private EnumStrategyBackTestingHistoricalChartPerformance _HistoricalChartPerformance;

        public EnumStrategyBackTestingHistoricalChartPerformance HistoricalChartPerformance
        {
            get { return _HistoricalChartPerformance; }
            set { _HistoricalChartPerformance = value; }
        }

        /// <summary>
        /// The base clsChartProperties constructor runs before this body, so Capital and the theme
        /// call are applied after whatever the base sets up.
        /// </summary>
        public clsBackTesting_Screen_ChartHistoricalData_Properties()
        {
            this.HistoricalChartPerformance = EnumStrategyBackTestingHistoricalChartPerformance.Capital;
            this.SetThemeColors();
        }
    }
    #endregion

    #region clsBackTesting_Screen_ChartLiveBackTesting_Properties
    /// <summary>
    /// Live chart settings linked to a strategy through StrategyId, which the constructor never
    /// assigns and so is null on a fresh instance.
    /// </summary>
    [Serializable]
    public class clsBackTesting_Screen_ChartLiveBackTesting_Properties : clsChartLiveProperties
    {
        private string _StrategyId;

        #region Public Properties

        public string StrategyId
        {
            get { return _StrategyId; }
            set { _StrategyId = value; }
        }
        #endregion		

        #region clsBackTesting_Screen_ChartLiveBackTesting_Properties
        /// <summary>
        /// Because the base constructor runs first, this false replaces whatever default
        /// clsChartLiveProperties gives the drawings toolbar; unlike its neighbours, this
        /// constructor makes no SetThemeColors call of its own.
        /// </summary>
        public clsBackTesting_Screen_ChartLiveBackTesting_Properties()
        {
            this.IsTechnicalDrawingsToolbarVisible = false;
        }
        #endregion
    }
    #endregion

    #region clsBackTesting_Screen_Companies_Properties
    /// <summary>
    /// Grid settings for the back-testing companies list: layout, visible columns, freeze index,
    /// row height and mode, plus header colors and column colors taken from the current theme
    /// rather than from constructor literals.
    /// </summary>
    [Serializable]
    public class clsBackTesting_Screen_Companies_Properties : clsTabProperties 
    {
        #region Private Variables

        private string _WindowGUID;
        private string _IGridLayout;
        /// <summary>
        /// The setter stores the caller's array reference as is, so later changes to that array
        /// show through VisibleColumns.
        /// </summary>
        private string[] _VisibleColumns;
        private int _FreezeColumnIndex;
        private int _RowHeight;
        private bool _RowMode;

        private Color _Header_BackColor1;
        private Color _Header_BackColor2;
        private Color _Header_ForeColor;

        private clsMarketWatchColumnsColors _ColumnsColors;

        #endregion

        #region Public Properties

        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }
        public string IGridLayout
        {
            get { return _IGridLayout; }
            set { _IGridLayout = value; }
        }
        public string[] VisibleColumns
        {
            get { return _VisibleColumns; }
            set { _VisibleColumns = value; }
        }
        public int FreezeColumnIndex
        {
            get { return _FreezeColumnIndex; }
            set { _FreezeColumnIndex = value; }
        }

        public int RowHeight
        {
            get { return _RowHeight; }
            set { _RowHeight = value; }
        }
        public bool RowMode
        {
            get { return _RowMode; }
            set { _RowMode = value; }
        }

        /// <summary>
        /// The attribute tells XmlSerializer to read and write this Color through clsXMLColor; the
        /// two header colors below carry the same attribute.
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_BackColor1
        {
            get { return _Header_BackColor1; }
            set { _Header_BackColor1 = value; }
        }
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_BackColor2
        {
            get { return _Header_BackColor2; }
            set { _Header_BackColor2 = value; }
        }
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_ForeColor
        {
            get { return _Header_ForeColor; }
            set { _Header_ForeColor = value; }
        }

        public clsMarketWatchColumnsColors ColumnsColors
        {
            get { return _ColumnsColors; }
            set { _ColumnsColors = value; }
        }
        #endregion


        #region clsBackTesting_Screen_Companies_Properties
        /// <summary>
        /// The starting grid metrics are a row height of 21 and a freeze index of 0. SetThemeColors
        /// runs after the ten default column names are set, so the header colors and ColumnsColors
        /// come from the theme in force at construction time.
        /// </summary>
        public clsBackTesting_Screen_Companies_Properties()
        {
            this.RowHeight = 21;
            this.WindowGUID = "";
            this.IGridLayout = "";
            this.FreezeColumnIndex = 0;
            this.RowMode = true;

            this.VisibleColumns = new string[]{"Symbol", "Name", "LastPrice", "Change", "PercentChange",
                "OpenPrice", "HighPrice", "LowPrice","Volume", "NumberOfShares"}; 
            this.SetThemeColors();
        }

        #endregion

        /// <summary>
        /// Runs the base theme step first, then copies the three header colors out of
        /// ObtaRia.Main.CurrentTheme. Color is a struct, so the values are copied, and a later
        /// theme change reaches an existing instance only when this method is called again.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            this.Header_BackColor1 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor1;
            this.Header_BackColor2 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor2;
            this.Header_ForeColor = ObtaRia.Main.CurrentTheme.Grid_Header_ForeColor;

            // Each call replaces ColumnsColors with a new clsMarketWatchColumnsColors, discarding
            // any column colors held before. Because the constructor calls this method, a fresh
            // instance always has a non-null ColumnsColors.
            this.ColumnsColors = new clsMarketWatchColumnsColors();
        }
    }
    #endregion

    #region clsBackTesting_DockPanel_CompanyPerformance_Properties 
    /// <summary>
    /// Dock panel state for the company-performance view. It holds the selection values (symbol,
    /// strategy, watchlist, sector, interval and period), the watchlist pane's width and
    /// visibility, and nested clsProperties for three child views.
    /// </summary>
    [Serializable]
    public class clsBackTesting_DockPanel_CompanyPerformance_Properties : clsTabProperties
    {
        #region Private Variables

        private string _PageLayout;
        private bool _IsWatchlistVisible;
        private int _WatchListWidth;
        /// <summary>
        /// The interval is kept as text rather than an enum; the constructor's default is "1min".
        /// </summary>
        private string _Interval;
        private string _StrategyWatchlistID;
        private EnumPeriods _Period;
        private string _Symbol;
        private string _WatchListId;
        private string _SectorId;
        private string _StrategyId;

        /// <summary>
        /// The constructor sets these three child references to null explicitly, so readers must
        /// handle null until a caller or deserializer assigns them.
        /// </summary>
        private clsProperties _StrategyProperties;
        private clsProperties _ActionsProperties;
        private clsProperties _ChartProperties;

        #endregion

        #region Public Properties

        public string PageLayout
        {
            get { return _PageLayout; }
            set { _PageLayout = value; }
        }
        public bool IsWatchlistVisible
        {
            get { return _IsWatchlistVisible; }
            set { _IsWatchlistVisible = value; }
        }
        public int WatchListWidth
        {
            get { return _WatchListWidth; }
            set { _WatchListWidth = value; }
        }
        public string Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }
        public string StrategyWatchlistID
        {
            get { return _StrategyWatchlistID; }
            set { _StrategyWatchlistID = value; }
        }
        public EnumPeriods Period
        {
            get { return _Period; }
            set { _Period = value; }
        }
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        public string WatchListId
        {
            get { return _WatchListId; }
            set { _WatchListId = value; }
        }
        public string SectorId
        {
            get { return _SectorId; }
            set { _SectorId = value; }
        }
        public string StrategyId
        {
            get { return _StrategyId; }
            set { _StrategyId = value; }
        }
        
        public clsProperties StrategyProperties
        {
            get { return _StrategyProperties; }
            set { _StrategyProperties = value; }
        }
        public clsProperties ActionsProperties
        {
            get { return _ActionsProperties; }
            set { _ActionsProperties = value; }
        }
        public clsProperties ChartProperties
        {
            get { return _ChartProperties; }
            set { _ChartProperties = value; }
        }

        #endregion

        #region clsBackTesting_DockPanel_CompanyPerformance_Properties
        /// <summary>
        /// The explicit null assignments match the field defaults the language already gives.
        /// Symbol, StrategyId and WatchListId start empty, while StrategyWatchlistID and SectorId
        /// start at fixed literals shared with other back-testing panels.
        /// </summary>
        public clsBackTesting_DockPanel_CompanyPerformance_Properties()
        {
            this.PageLayout = "";
            this.Interval = "1min";
            // This is the same StrategyWatchlistID literal that the strategies-performance and
            // strategy-history panels use, so all three start with one identical value.
            this.StrategyWatchlistID = "EC8B2232-EFED-488E-8C7A-CE8A1E81AA22";
            this.StrategyId = "";
            this.Period = EnumPeriods.TwoYears;
            this.Symbol = "";
            this.WatchListId = "";
            this.SectorId = "3acdd6de-ee43-4f64-baef-fd5ff23aa381";
            // A width of 300 with the pane visible matches the companies watchlist defaults of the
            // chart panel and the strategies watchlist defaults of the strategy-history panel.
            this.WatchListWidth = 300;
            this.IsWatchlistVisible = true;

            this.ChartProperties = null;
            this.ActionsProperties = null;
            this.StrategyProperties = null;
            this.SetThemeColors();
        }
        #endregion
    }
    #endregion

    #region clsBackTesting_Screen_HistoricalData
    /// <summary>
    /// Holds only a window identifier and a column auto-fill flag for the historical-data grid;
    /// unlike the actions and companies grids, it keeps no layout string.
    /// </summary>
    [Serializable]
    public class clsBackTesting_Screen_HistoricalData : clsTabProperties
    {
        #region Private Variables


        private string _WindowGUID;

        private bool _ColumnsAutoFill;

        #endregion

        #region Public Properties

        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }

        public bool ColumnsAutoFill
        {
            get { return _ColumnsAutoFill; }
            set { _ColumnsAutoFill = value; }
        }

        #endregion

        #region clsBackTesting_Screen_HistoricalData

        /// <summary>
        /// Both defaults match the actions screen: an empty identifier with auto-fill on.
        /// </summary>
        public clsBackTesting_Screen_HistoricalData()
        {
            this.WindowGUID = "";
            this.ColumnsAutoFill = true;
            this.SetThemeColors();
        }

        #endregion
        
    }
    #endregion

    #region clsBackTesting_DockPanel_StrategiesPerformance_Properties
    /// <summary>
    /// Dock panel state for the strategies-performance view. It carries four nested child settings
    /// (strategy, companies, actions and chart) and the same selection values as the
    /// company-performance panel, with a selected symbol in place of a plain symbol.
    /// </summary>
    [Serializable]
    public class clsBackTesting_DockPanel_StrategiesPerformance_Properties : clsTabProperties
    {
        private string _PageLayout;
        private string _Interval;
        private string _StrategyWatchlistID;
        private string _StrategyId;
        private EnumPeriods _Period;
        private string _WatchListId;
        private string _SectorId;
        /// <summary>
        /// The constructor never assigns this field, so it is null on a fresh instance, while the
        /// other strings start empty or at a fixed literal.
        /// </summary>
        private string _SelectedSymbol;

        private clsProperties _StrategyProperties;
        private clsProperties _CompaniesProperties;
        private clsProperties _ActionsProperties;
        private clsProperties _ChartProperties;


        #region Public Properties 

        public string PageLayout
        {
            get { return _PageLayout; }
            set { _PageLayout = value; }
        }
        public string Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }
        public string StrategyWatchlistID
        {
            get { return _StrategyWatchlistID; }
            set { _StrategyWatchlistID = value; }
        }
        public string StrategyId
        {
            get { return _StrategyId; }
            set { _StrategyId = value; }
        }
        public EnumPeriods Period
        {
            get { return _Period; }
            set { _Period = value; }
        }
        public string WatchListId
        {
            get { return _WatchListId; }
            set { _WatchListId = value; }
        }
        public string SectorId
        {
            get { return _SectorId; }
            set { _SectorId = value; }
        }
        public string SelectedSymbol
        {
            get { return _SelectedSymbol; }
            set { _SelectedSymbol = value; }
        }


        public clsProperties StrategyProperties
        {
            get { return _StrategyProperties; }
            set { _StrategyProperties = value; }
        }
        public clsProperties CompaniesProperties
        {
            get { return _CompaniesProperties; }
            set { _CompaniesProperties = value; }
        }
        public clsProperties ActionsProperties
        {
            get { return _ActionsProperties; }
            set { _ActionsProperties = value; }
        }
        public clsProperties ChartProperties
        {
            get { return _ChartProperties; }
            set { _ChartProperties = value; }
        }
       

        #endregion
        #region clsBackTesting_DockPanel_StrategiesPerformance_Properties
        /// <summary>
        /// Uses the same interval, period, strategy watchlist and sector defaults as the
        /// company-performance panel, and resets all four child references to null before the theme
        /// step.
        /// </summary>
        public clsBackTesting_DockPanel_StrategiesPerformance_Properties()
        {
            this.PageLayout = "";
            this.Interval = "1min";
            this.StrategyWatchlistID = "EC8B2232-EFED-488E-8C7A-CE8A1E81AA22";
            this.StrategyId = "";
            this.Period = EnumPeriods.TwoYears;
            this.WatchListId = "";
            this.SectorId = "3acdd6de-ee43-4f64-baef-fd5ff23aa381";

            this.ChartProperties = null;
            this.ActionsProperties = null;
            this.CompaniesProperties = null;
            this.StrategyProperties = null;
            this.SetThemeColors();
        }
        #endregion
    }
    #endregion

    #region clsBackTesting_DockPanel_StrategiesWatch_Properties
    /// <summary>
    /// Dock panel state for the strategies-watch view: page layout, watchlist and sector selection,
    /// and nested settings for the watch grid and the chart. It keeps no interval, period or
    /// strategy selection.
    /// </summary>
    public class clsBackTesting_DockPanel_StrategiesWatch_Properties : clsTabProperties
    {
        #region Private Variables
        private string _PageLayout;
        private clsProperties _StrategyWatchProperties;
        private clsProperties _ChartProperties;
        private string _WatchListId;
        private string _SectorId;
        #endregion

        #region Public Properties
        public string PageLayout
        {
            get { return _PageLayout; }
            set { _PageLayout = value; }
        }
        public clsProperties StrategyWatchProperties
        {
            get { return _StrategyWatchProperties; }
            set { _StrategyWatchProperties = value; }
        }
        public clsProperties ChartProperties
        {
            get { return _ChartProperties; }
            set { _ChartProperties = value; }
        }
        public string WatchListId
        {
            get { return _WatchListId; }
            set { _WatchListId = value; }
        }

        public string SectorId
        {
            get { return _SectorId; }
            set { _SectorId = value; }
        }
        #endregion

        #region clsBackTesting_DockPanel_StrategiesWatch_Properties
        /// <summary>
        /// Both nested settings start null. SectorId gets the same literal as the other panels,
        /// while WatchListId starts empty.
        /// </summary>
        public clsBackTesting_DockPanel_StrategiesWatch_Properties()
        {
            this.PageLayout = "";
            this.ChartProperties = null;
            this.StrategyWatchProperties = null;
            this.WatchListId = "";
            this.SectorId = "3acdd6de-ee43-4f64-baef-fd5ff23aa381";
            this.SetThemeColors();
        }
        #endregion
    }
    #endregion

    #region clsBackTesting_DockPanel_Chart_Properties
    /// <summary>
    /// Dock panel state for the back-testing chart view: selection values, the companies watchlist
    /// pane's width and visibility, a layout choice, and a list of chart settings rather than a
    /// single reference.
    /// </summary>
    [Serializable]
    public class clsBackTesting_DockPanel_Chart_Properties : clsTabProperties
    {
        private string _PageLayout;
        private string _Symbol;
        private string _Interval;
        private string _SelectedStrategyIdentifier;
        private EnumPeriods _Period;
        private int _CompaniesWatchListWidth;
        private bool _IsCompaniesWatchlistVisible;
        private string _WatchlistId;
        private string _SectorId;
        private StrategyChartLayoutType _StrategyChartLayout;
        /// <summary>
        /// Holds one clsProperties entry per chart. A fresh instance starts with an empty list, so
        /// it can be enumerated or added to without a null check, though the setter still accepts
        /// null.
        /// </summary>
        private List<clsProperties> _ChartProperties;

        #region Public Properties
        public string PageLayout
        {
            get { return _PageLayout; }
            set { _PageLayout = value; }
        }
        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        public string Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }
        public string SelectedStrategyIdentifier
        {
            get { return _SelectedStrategyIdentifier; }
            set { _SelectedStrategyIdentifier = value; }
        }
        public EnumPeriods Period
        {
            get { return _Period; }
            set { _Period = value; }
        }
       
        public int CompaniesWatchListWidth
        {
            get { return _CompaniesWatchListWidth; }
            set { _CompaniesWatchListWidth = value; }
        }
        public bool IsCompaniesWatchlistVisible
        {
            get { return _IsCompaniesWatchlistVisible; }
            set { _IsCompaniesWatchlistVisible = value; }
        }
        public string WatchlistId
        {
            get { return _WatchlistId; }
            set { _WatchlistId = value; }
        }

        public string SectorId
        {
            get { return _SectorId; }
            set { _SectorId = value; }
        }

        public StrategyChartLayoutType StrategyChartLayout
        {
            get { return _StrategyChartLayout; }
            set { _StrategyChartLayout = value; }
        }

        public List<clsProperties> ChartProperties
        {
            get { return _ChartProperties; }
            set { _ChartProperties = value; }
        }
        #endregion

        #region clsBackTesting_DockPanel_Chart_Properties
        public clsBackTesting_DockPanel_Chart_Properties()
        {
            // Default Constructor For Serializing..In Deserializaition the below values will be overide
            this.Symbol = "";
            this.CompaniesWatchListWidth = 300;
            this.IsCompaniesWatchlistVisible = true;
            this.WatchlistId = "";
            this.SectorId = "3acdd6de-ee43-4f64-baef-fd5ff23aa381";
            this.Interval = "1min";
            this.SelectedStrategyIdentifier = "";
            this.Period = EnumPeriods.TwoYears;
            // The chart arrangement starts at Layout1 regardless of how many chart settings the
            // list later holds.
            this.StrategyChartLayout = StrategyChartLayoutType.Layout1;
            // Each instance gets its own new list, so two panels built with this constructor never
            // share chart settings through the default.
            this.ChartProperties = new List<clsProperties>();
            this.SetThemeColors();
        }
        #endregion
    }
    #endregion

    #region clsBackTesting_DockPanel_StrategyHistory_Properties
    /// <summary>
    /// Dock panel state for the strategy-history view: the strategies watchlist pane's width and
    /// visibility, selection values, and nested settings for the historical-data grid and its
    /// chart.
    /// </summary>
    [Serializable]
    public class clsBackTesting_DockPanel_StrategyHistory_Properties : clsTabProperties
    {
        #region Private Variables
        private string _PageLayout;
        private int _StrategiesWatchlistWidth;
        private bool _IsStrategiesWatchlistVisible;
        private clsProperties _HistoricalDataProperties;
        private clsProperties _ChartProperties;
        private string _StrategyId;
        private string _StrategyWatchlistId;
        private string _Interval;
        private string _WatchlistId;
        private string _SectorId;
        private EnumPeriods _Period;

        #endregion
        #region Public Properties
        public string PageLayout
        {
            get { return _PageLayout; }
            set { _PageLayout = value; }
        }
        public int StrategiesWatchlistWidth
        {
            get { return _StrategiesWatchlistWidth; }
            set { _StrategiesWatchlistWidth = value; }
        }
        public bool IsStrategiesWatchlistVisible
        {
            get { return _IsStrategiesWatchlistVisible; }
            set { _IsStrategiesWatchlistVisible = value; }
        }
        public clsProperties HistoricalDataProperties
        {
            get { return _HistoricalDataProperties; }
            set { _HistoricalDataProperties = value; }
        }
        public clsProperties ChartProperties
        {
            get { return _ChartProperties; }
            set { _ChartProperties = value; }
        }
        public string StrategyId
        {
            get { return _StrategyId; }
            set { _StrategyId = value; }
        }
        public string StrategyWatchlistId
        {
            get { return _StrategyWatchlistId; }
            set { _StrategyWatchlistId = value; }
        }
        public string Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }
        public string WatchlistId
        {
            get { return _WatchlistId; }
            set { _WatchlistId = value; }
        }
        public string SectorId
        {
            get { return _SectorId; }
            set { _SectorId = value; }
        }
        public EnumPeriods Period
        {
            get { return _Period; }
            set { _Period = value; }
        }
        #endregion

        #region clsBackTesting_DockPanel_StrategyHistory_Properties
        /// <summary>
        /// Sets the pane width, visibility and shared selection defaults but leaves PageLayout,
        /// StrategyId and both nested settings unassigned. Those are null on a fresh instance,
        /// whereas the other panels start their PageLayout as an empty string.
        /// </summary>
        public clsBackTesting_DockPanel_StrategyHistory_Properties()
        {
            this.StrategiesWatchlistWidth = 300;
            this.IsStrategiesWatchlistVisible = true;
            this.StrategyWatchlistId = "EC8B2232-EFED-488E-8C7A-CE8A1E81AA22";
            this.Interval = "1min";
            this.WatchlistId = "";
            this.SectorId = "3acdd6de-ee43-4f64-baef-fd5ff23aa381";
            this.Period = EnumPeriods.TwoYears;
            this.SetThemeColors();
        }
        #endregion

    }
    #endregion

}
