/*
 * Holds the saved settings of a market report window: window identity, link color and title, the
 * watchlist it uses, a numeric Level, an interval and a report type, grid layout, column colors
 * and a columns-summary block. The constructor sets the defaults and ends with SetThemeColors,
 * which is also where ColumnsSettings gets its value. That method runs the base class version,
 * replaces ColumnsSettings with a new, empty instance and then updates the columns-summary colors.
 * Because of this, ColumnsSettings is null until the first SetThemeColors call.
 */
#region IMPORTS

using System;
using System.Xml.Serialization;
using Common;



#endregion

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsMarketReportProperties : clsTabProperties, IThemeProperties
    {
        #region MEMBERS

        private string m_WindowGUID;
        private TickerChartDocking.Docking.AutoLinkColor m_AutoLink;
        private string m_Title;

        private string m_WatchlistID;
        private clsMarketWatchColumnsColors m_ColumnsSettings;

        private int m_Level;
        private Properties.TechnicalStrategyInterval.Intervals m_Interval;

        private MarketReport_Type m_ReportType;

        private string m_IGridLayout;
        private bool m_ColumnsAutoFill;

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

        public int Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }
        public Properties.TechnicalStrategyInterval.Intervals Interval
        {
            get { return m_Interval; }
            set { m_Interval = value; }
        }

        public MarketReport_Type ReportType
        {
            get { return m_ReportType; }
            set { m_ReportType = value; }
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

        /// <summary>
        /// XmlSerializer calls this ShouldSerialize method to decide whether to write
        /// ColumnsAutoFill; the value is written only when the base
        /// GetNeedSerializeDefaultProperties returns true, and otherwise it reads back as the
        /// constructor value of true.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return this.GetNeedSerializeDefaultProperties();
        }

        #endregion

        #region CTOR

        public clsMarketReportProperties()
        {
            this.WindowGUID = "";
            // Literal 0 converts to the enum without a cast and gives its zero value.
            this.AutoLink = 0;
            this.Title = "";

            this.WatchlistID = "";
            this.Level = 10;
            this.Interval = Properties.TechnicalStrategyInterval.Intervals.OneDay;
            this.ReportType = MarketReport_Type.MarketGainers;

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

            // Each call throws away the current column color table, including entries loaded
            // through Defaults or added with UpdateDefaults, and starts again from an empty one.
            this.ColumnsSettings = new clsMarketWatchColumnsColors();
            this.ColumnsSummaryProperties.SetThemeColors();
        }

        #endregion
    }
}
