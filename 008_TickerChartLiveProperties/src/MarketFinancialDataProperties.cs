/*
 * Stores the serializable settings of a market financial data tab, which also implements
 * IThemeProperties. It keeps a title, the window size and a watchlist ID. It also records which
 * report and indicator categories are selected, the latest reports year and how indicators are
 * grouped.
 */
using System;
using System.Drawing;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class MarketFinancialDataProperties : clsTabProperties, IThemeProperties
    {
        string windowGUID;
        public override string WindowGUID
        {
            get { return windowGUID; }
            set { windowGUID = value; }
        }
        AutoLinkColor autoLink;
        public AutoLinkColor AutoLink
        {
            get { return autoLink; }
            set { autoLink = value; }
        }
        public string Title { get; set; }
        public Size ScreenSize { get; set; }
        public string WatchlistID { get; set; }
        public FinancialReportCategory FinancialReportCategory { get; set; }
        public FinancialIndicatorsCategory FinancialIndicatorsCategory { get; set; }
        public int LatestFinancialReportsYear { get; set; }
        public FinancialIndicatorsGroupedCategory FinancialIndicatorsGroupedByCategory { get; set; }
        /// <summary>
        /// LatestFinancialReportsYear is not assigned here, so it stays 0 until set.
        /// </summary>
        public MarketFinancialDataProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.None;
            Title = "";
            // A new window starts 1100 wide by 650 high.
            ScreenSize = new Size(1100, 650);
            WatchlistID = "";
            // Defaults select the latest financial reports, the Overview indicators and grouping
            // by price to earnings.
            FinancialReportCategory = FinancialReportCategory.LatestFinancialReports;
            FinancialIndicatorsCategory = FinancialIndicatorsCategory.Overview;
            FinancialIndicatorsGroupedByCategory = FinancialIndicatorsGroupedCategory.ByPriceToEarnings;
        }
    }
}
