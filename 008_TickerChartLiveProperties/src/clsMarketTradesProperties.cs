/*
 * Holds the saved settings of a market trades window: window identity, link color, title, window
 * size, watchlist, visible column keys, trade filter values, grid layout, column colors, a price
 * background flag and a columns-summary block. Four fields can be filtered: price, volume, value
 * and split. Each one has a value, a CompanyTradesFilterOperation condition and a To value, and a
 * UseFilters flag sits alongside them. The constructor sets the defaults and ends with
 * SetThemeColors, which runs the base class version, replaces ColumnsSettings with a new, empty
 * instance and updates the columns-summary colors. ColumnsSettings is not set anywhere else, so it
 * stays null until that call.
 */
#region IMPORTS

using System;
using System.Drawing;
using System.Xml.Serialization;
using Common;




#endregion

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsMarketTradesProperties : clsTabProperties,IThemeProperties
    {
        // Name of the columns summary item of the market trades properties dialog.
        public const string SETTINGS_COLUMNS_SUMMARY_TAB = "ColumnsSummary";

        #region MEMBERS

        private string m_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor m_AutoLink;
        private string m_Title;

        private Size m_ScreenSize;

        private string m_WatchlistID;
        private clsMarketWatchColumnsColors m_ColumnsSettings;
        private string[] m_VisibleColumns;

        /// <summary>
        /// Filter state for the four trade fields; every value below starts at 0 and every
        /// condition starts at GreaterThanEqual.
        /// </summary>
        private bool m_UseFilters;
        private double m_PriceValue;
        private CompanyTradesFilterOperation m_PriceCondition;

        private double m_VolumeValue;
        private CompanyTradesFilterOperation m_VolumeCondition;

        private double m_ValueValue;
        private double m_SplitValue;

        private CompanyTradesFilterOperation m_ValueCondition;
        private CompanyTradesFilterOperation m_SplitCondition;

        /// <summary>
        /// Second value for each of the four filtered fields, paired by name with the matching
        /// value and condition above.
        /// </summary>
        private double m_ToPriceValue;
        private double m_ToValueValue;
        private double m_ToSplitValue;
        private double m_ToVolumeValue;

        private string m_IGridLayout;
        private bool m_ColumnsAutoFill;

        /// <summary>
        /// Not assigned in the constructor, so a new instance starts with false.
        /// </summary>
        private bool m_PriceBackgroundColor;

        private clsColumnsSummaryProperties m_ColumnsSummaryProperties;
        private bool m_ShowColumnsSummary;

        #endregion

        #region PROPERTIES

        public override string WindowGUID
        {
            get { return m_WindowGUID; }
            set { m_WindowGUID = value; }
        }
        public TickerChartDocking.Docking.AutoLinkColor AutoLink
        {
            get { return m_AutoLink; }
            set { m_AutoLink = value; }
        }
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        /// <summary>
        /// Size is a struct, so the getter returns a copy; changing Width or Height on the returned
        /// value leaves the stored size unchanged, and a whole new Size has to be assigned.
        /// </summary>
        public Size ScreenSize
        {
            get { return m_ScreenSize; }
            set { m_ScreenSize = value; }
        }
        public string WatchlistID
        {
            get { return m_WatchlistID; }
            set { m_WatchlistID = value; }
        }
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return m_ColumnsSettings; }
            set { m_ColumnsSettings = value; }
        }
        /// <summary>
        /// The getter returns the stored array itself, so writing to its elements changes these
        /// settings without going through the setter.
        /// </summary>
        public string[] VisibleColumns
        {
            get { return m_VisibleColumns; }
            set { m_VisibleColumns = value; }
        }
        public bool UseFilters
        {
            get { return m_UseFilters; }
            set { m_UseFilters = value; }
        }
        public double PriceValue
        {
            get { return m_PriceValue; }
            set { m_PriceValue = value; }
        }
        public CompanyTradesFilterOperation PriceCondition
        {
            get { return m_PriceCondition; }
            set { m_PriceCondition = value; }
        }
        
        public double VolumeValue
        {
            get { return m_VolumeValue; }
            set { m_VolumeValue = value; }
        }
        public CompanyTradesFilterOperation VolumeCondition
        {
            get { return m_VolumeCondition; }
            set { m_VolumeCondition = value; }
        }

        public double ValueValue
        {
            get { return m_ValueValue; }
            set { m_ValueValue = value; }
        }
        public double SplitValue
        {
            get { return m_SplitValue; }
            set { m_SplitValue = value; }
        }
        public CompanyTradesFilterOperation ValueCondition
        {
            get { return m_ValueCondition; }
            set { m_ValueCondition = value; }
        }
        public CompanyTradesFilterOperation SplitCondition
        {
            get { return m_SplitCondition; }
            set { m_SplitCondition = value; }
        }

        public double ToPriceValue
        {
            get { return m_ToPriceValue; }
            set { m_ToPriceValue = value; }
        }
        public double ToValueValue
        {
            get { return m_ToValueValue; }
            set { m_ToValueValue = value; }
        }
        public double ToSplitValue
        {
            get { return m_ToSplitValue; }
            set { m_ToSplitValue = value; }
        }
        public double ToVolumeValue
        {
            get { return m_ToVolumeValue; }
            set { m_ToVolumeValue = value; }
        }

        public string IGridLayout
        {
            get { return m_IGridLayout; }
            set { m_IGridLayout = value; }
        }
        public bool ColumnsAutoFill
        {
            get { return m_ColumnsAutoFill; }
            set { m_ColumnsAutoFill = value; }
        }
        /// <summary>
        /// XmlSerializer uses this to decide whether to write ColumnsAutoFill; it is written only
        /// when the base GetNeedSerializeDefaultProperties returns true, and otherwise it reads
        /// back as the constructor value of true.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return this.GetNeedSerializeDefaultProperties();
        }

        public bool PriceBackgroundColor
        {
            get { return m_PriceBackgroundColor; }
            set { m_PriceBackgroundColor = value; }
        }

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return m_ColumnsSummaryProperties; }
            set { m_ColumnsSummaryProperties = value; }
        }
        public bool ShowColumnsSummary
        {
            get { return m_ShowColumnsSummary; }
            set { m_ShowColumnsSummary = value; }
        }

        #endregion

        #region CTOR

        public clsMarketTradesProperties()
        {
            // A new instance lists these six column keys, assigned through the field directly.
            this.m_VisibleColumns = new string[] { "col_Time", "col_Price", "col_Volume", "col_Value", "col_Split", "col_Trade" };
            this.WindowGUID = "";
            this.AutoLink = 0;
            this.Title = "";
            // Size takes width then height, so the default is 600 wide by 500 high.
            this.ScreenSize = new Size(600, 500);
            this.WatchlistID = "";

            // Filtering starts switched off, with price, volume, value and split all starting at
            // value 0, To value 0 and condition GreaterThanEqual.
            this.UseFilters = false;
            this.PriceValue = 0;
            this.PriceCondition = CompanyTradesFilterOperation.GreaterThanEqual;

            this.VolumeValue = 0;
            this.VolumeCondition = CompanyTradesFilterOperation.GreaterThanEqual;

            this.ValueValue = 0;
            this.SplitValue = 0;

            this.ValueCondition = CompanyTradesFilterOperation.GreaterThanEqual;
            this.SplitCondition = CompanyTradesFilterOperation.GreaterThanEqual;

            this.ToPriceValue = 0;
            this.ToValueValue = 0;
            this.ToSplitValue = 0;
            this.ToVolumeValue = 0;

            this.IGridLayout = "";
            this.ColumnsAutoFill = true;

            // Must exist before the SetThemeColors call below, which calls into it.
            this.ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            this.ShowColumnsSummary = false;
            this.SetThemeColors();
        }

        #endregion

        #region METHODS

        public override void SetThemeColors()
        {
            base.SetThemeColors();
            // Each call discards the current per-column colors and starts again from an empty
            // table.
            this.ColumnsSettings = new clsMarketWatchColumnsColors();
            this.ColumnsSummaryProperties.SetThemeColors();
        }

        #endregion
    }
}
