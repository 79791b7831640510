/*
 * Holds the saved layout of the chart screen: the page layout and path, a list of settings for
 * each hosted screen, and which side panels are visible. It also keeps the positions and sizes of
 * the chart values and data box screens, the watchlist width and ID, and the state of the
 * technical drawing toolbars. Fields start with initial values, and the constructor assigns most
 * of them again. It also takes the announcement panel's visibility from a global flag, creates an
 * empty screens list and finally applies the inherited theme colours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsChartCenterProperties: clsTabProperties
    {
        private string _pageLayout = ""; 
        private List<clsProperties> _screensProperties;
        private bool _isCompaniesWatchlistVisible;
        private bool _isDockableObjectTreeWatchlistVisible;
        private bool _isAnnouncementCompanyVisible;
        private bool _isCommunityVisible;
        private bool _isBuyAndSellVisible;
        private bool _isDetailedQuoteShown;
        private bool _chartValuesScreenVisible;
        /// <summary>
        /// Points and sizes without an initializer start as empty (zero) until they are set.
        /// </summary>
        private Point _chartValuesScreenLocation;
        private Size _chartValuesScreenSize;
        private int _chartWatchListWidth=330;
        private bool _dataBoxScreenVisible;
        private Point _dataBoxScreenLocation;
        private Size _dataBoxScreenSize;
        private string _LastUsedTechnicalDrawings ="";
        private string _PagePath = string.Empty;
        private string _WatchlistID = "";
        private string _candlePatternsXml = "";
        /// <summary>
        /// These three are public fields, not properties. XmlSerializer still writes public fields,
        /// but there is no accessor where a change could be intercepted.
        /// </summary>
        public Point FavoriteToolbarLocation = Point.Empty;
        public bool IsFavoriteToolbarShown = false;
        /// <summary>
        /// Drawing numbers are kept as one comma-separated string. The constructor assigns this
        /// same default again.
        /// </summary>
        public string FavoriteTechnicalDrawings = "1,2,3,4,5,14,6,7,8,9,10";
        private Point _QuickTechnicalDrawingsToolbarLocation = Point.Empty;
        private string _QuickTechnicalDrawingsToolbarUsageString = string.Empty;
        private string _LastAllowedTradingSymbol = string.Empty;

        /// <summary>
        /// The split distance starts at -1 and the docked screen starts visible. The constructor
        /// assigns both values again.
        /// </summary>
        private int _DockedScreenSplitDistance = -1;
        private bool _IsDockedScreenVisible = true;

        public string PageLayout { get { return this._pageLayout; } set { this._pageLayout = value; } }
        /// <summary>
        /// The setter accepts any list, including null, so the empty list created in the
        /// constructor is only a starting value.
        /// </summary>
        public List<clsProperties> ScreensProperties { get { return this._screensProperties; }  set{ this._screensProperties=value;}}
        public bool IsCompaniesWatchlistVisible { get { return this._isCompaniesWatchlistVisible; } set { this._isCompaniesWatchlistVisible = value; } }
        public bool IsDockableObjectTreeWatchlistVisible { get { return this._isDockableObjectTreeWatchlistVisible; } set { this._isDockableObjectTreeWatchlistVisible = value; } }
        public bool IsAnnouncementCompanyVisible { get { return this._isAnnouncementCompanyVisible; } set { this._isAnnouncementCompanyVisible = value; } }
        public bool IsCommunityVisible { get { return this._isCommunityVisible; } set { this._isCommunityVisible = value; } }
        public bool IsBuyAndSellVisible { get { return this._isBuyAndSellVisible; } set { this._isBuyAndSellVisible = value; } }
        public bool IsDetailedQuoteShown { get { return this._isDetailedQuoteShown; } set { this._isDetailedQuoteShown = value; } }
        public bool ChartValuesScreenVisible { get { return this._chartValuesScreenVisible; } set { this._chartValuesScreenVisible = value; } }
        public Point ChartValuesScreenLocation { get { return this._chartValuesScreenLocation; } set { this._chartValuesScreenLocation = value; } }
        public Size ChartValuesScreenSize { get { return this._chartValuesScreenSize; } set { this._chartValuesScreenSize = value; } }
        public int ChartWatchListWidth { get { return this._chartWatchListWidth; } set { this._chartWatchListWidth = value; } }
        public bool DataBoxScreenVisible { get { return this._dataBoxScreenVisible; } set { this._dataBoxScreenVisible = value; } }
        public Point DataBoxScreenLocation { get { return this._dataBoxScreenLocation; } set { this._dataBoxScreenLocation = value; } }
        public Size DataBoxScreenSize { get { return this._dataBoxScreenSize; } set { this._dataBoxScreenSize = value; } }
        public string LastUsedTechnicalDrawings { get { return this._LastUsedTechnicalDrawings; } set { this._LastUsedTechnicalDrawings = value; } }
        public string PagePath { get { return this._PagePath; } set { this._PagePath = value; } }
        /// <summary>
        /// The Watchlist ID currently visible in the chart screen watchlist.
        /// </summary>
        public string WatchlistID { get { return this._WatchlistID; } set { this._WatchlistID = value; } }
        public string CandlePatternsXml { get { return this._candlePatternsXml; } set { this._candlePatternsXml = value; } }
        public Point QuickTechnicalDrawingsToolbarLocation { get { return this._QuickTechnicalDrawingsToolbarLocation; } set { this._QuickTechnicalDrawingsToolbarLocation = value; } }
        public string QuickTechnicalDrawingsToolbarUsageString { get { return this._QuickTechnicalDrawingsToolbarUsageString; } set { this._QuickTechnicalDrawingsToolbarUsageString = value; } }

        public string LastAllowedTradingSymbol { get { return this._LastAllowedTradingSymbol; } set { this._LastAllowedTradingSymbol = value; } }

        public int DockedScreenSplitDistance { get { return this._DockedScreenSplitDistance; } set { this._DockedScreenSplitDistance = value; } }

        public bool IsDockedScreenVisible { get { return this._IsDockedScreenVisible; } set { this._IsDockedScreenVisible = value; } }

        public clsChartCenterProperties()
            : base()
        {
            this._pageLayout = "";
            this._isCompaniesWatchlistVisible = true;
            this._isDockableObjectTreeWatchlistVisible = true;
            // The global flag is read once, at construction, so changing the flag later does not
            // update an existing object.
            this._isAnnouncementCompanyVisible = Common.GlobalFlags.IsTrendPlus;
            this._isCommunityVisible = true;
            this._isBuyAndSellVisible = true;
            this._chartWatchListWidth = 330;
            this._LastUsedTechnicalDrawings = "";
            this._PagePath = string.Empty;
            this._WatchlistID = "";
            this._candlePatternsXml = "";

            this.FavoriteToolbarLocation = Point.Empty;
            this.FavoriteTechnicalDrawings = "1,2,3,4,5,14,6,7,8,9,10";

            this._QuickTechnicalDrawingsToolbarLocation = Point.Empty;
            this._QuickTechnicalDrawingsToolbarUsageString = string.Empty;
            // Unlike the other panel flags, this one has no field initializer, so it starts true
            // only because of this line.
            this.IsDetailedQuoteShown = true;

            this.DockedScreenSplitDistance = -1;
            this.IsDockedScreenVisible = true;

            // Creating the list here lets callers add screen settings right after construction
            // without a null check.
            this.ScreensProperties = new List<clsProperties>();
            // This class has no override, so the inherited version runs. It is called last, so all
            // the defaults above are already in place when it runs.
            this.SetThemeColors();
        }
    }
}
