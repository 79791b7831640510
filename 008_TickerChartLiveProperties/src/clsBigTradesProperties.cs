/*
 * Holds the saved settings of a big-trades window: link colour, tab title, size, watchlist and
 * sector, visible grid columns, a value filter, grid layout text and summary-panel options. Public
 * read/write properties let XmlSerializer write and read each setting. The constructor builds the
 * summary settings before it calls SetThemeColors, because SetThemeColors uses them.
 */
namespace TickerChartLive_Properties
{
    using System;
    using System.Drawing;
    using TickerChartDocking.Docking;
    using System.Xml.Serialization;

    using System.Drawing.Design;

    [Serializable()]
    public class clsBigTradesProperties : clsTabProperties, IThemeProperties
    {
        private string _windowGUID = "";
        private AutoLinkColor _AutoLink = AutoLinkColor.None;
        private string _Title = "";
        /// <summary>
        /// A new window opens at 710 by 500 until a saved size replaces this.
        /// </summary>
        private Size _screenSize = new Size(710, 500);

        private string _WatchlistID = "";
        private string _SectorID = "0";
        private clsMarketWatchColumnsColors _colorSettings;
        /// <summary>
        /// Default column order for a new window; a saved list replaces the whole array rather than
        /// merging with it.
        /// </summary>
        // The keys of the big trades grid's columns that its InitGrid does not hide (KeysAQ).
        private string[] _visibleColumns = new string[] { "time", "Name", "LastVolume", "last", "LastValue", "SPLIT", "UpDownSymbol" };
        private bool _usefilters = false;
        private double _ValueValue = 0;
        private double _ToValueValue = 0;
        /// <summary>
        /// With the default condition, both bounds start at 0.
        /// </summary>
        private string _ValueCondition = "Between";
        private string _iGridLayout = "";
        private bool _columnsAutoFill = true;
        private bool _priceBackgroundColor = false;

        private clsColumnsSummaryProperties _columnsSummaryProperties;
        private bool _showColumnsSummary;

        public override string WindowGUID { get { return this._windowGUID; } set { this._windowGUID = value; } }

        public AutoLinkColor AutoLink { get { return this._AutoLink; } set { this._AutoLink = value; } }

        /// <summary>
        /// The content tab title
        /// </summary>
        
        public string Title { get { return this._Title; } set { this._Title = value; } }

        public Size ScreenSize { get { return this._screenSize; } set { this._screenSize = value; } }

        public string WatchlistID { get { return this._WatchlistID; } set { this._WatchlistID = value; } }
        public string SectorID { get { return this._SectorID; } set { this._SectorID = value; } }

        /// <summary>
        /// Setting the market watch colors.
        /// </summary>
        public clsMarketWatchColumnsColors ColumnsSettings { get { return this._colorSettings; } set { this._colorSettings = value; } }
        /// <summary>
        /// The setter keeps the caller's array itself, not a copy, so later edits to that array
        /// change the stored columns.
        /// </summary>
        public string[] VisibleColumns { get { return this._visibleColumns; } set { this._visibleColumns = value; } }
        public bool UseFilters { get { return this._usefilters; } set { this._usefilters = value; } }
        public double ValueValue { get { return this._ValueValue; } set { this._ValueValue = value; } }
        public double ToValueValue { get { return this._ToValueValue; } set { this._ToValueValue = value; } }
        public string ValueCondition { get { return this._ValueCondition; } set { this._ValueCondition = value; } }
        public string IGridLayout { get { return this._iGridLayout; } set { this._iGridLayout = value; } }
        public bool ColumnsAutoFill { get { return this._columnsAutoFill; } set { this._columnsAutoFill = value; } }
        /// <summary>
        /// XmlSerializer calls a ShouldSerialize method named after a property to decide whether to
        /// write it, so ColumnsAutoFill is saved only when GetNeedSerializeDefaultProperties
        /// returns true.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return this.GetNeedSerializeDefaultProperties();
        }

        public bool PriceBackgroundColor { get { return this._priceBackgroundColor; } set { this._priceBackgroundColor = value; } }

        public clsColumnsSummaryProperties ColumnsSummaryProperties { get { return this._columnsSummaryProperties; } set { this._columnsSummaryProperties = value; } }

        /// <summary>
        /// Show/Hide the summary panel.
        /// </summary>
        public bool ShowColumnsSummary { get { return this._showColumnsSummary; } set { this._showColumnsSummary = value; } }

        public clsBigTradesProperties()
            : base()
        {
            // This must come before SetThemeColors, which calls SetThemeColors on this object and
            // would throw a NullReferenceException if it were still null.
            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            this.ShowColumnsSummary = false;

            this.SetThemeColors();
        }

        public override void SetThemeColors()
        {
            base.SetThemeColors();
            // Each call replaces the column colours with a new default object, so any custom
            // colours held here are dropped.
            this.ColumnsSettings = new clsMarketWatchColumnsColors();
            // This resets the summary panel's colours as well, so this object must not be null
            // when SetThemeColors runs.
            this.ColumnsSummaryProperties.SetThemeColors();
        }
    }
}
