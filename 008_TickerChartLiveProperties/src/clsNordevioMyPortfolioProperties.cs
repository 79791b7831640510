using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings of the portfolio window: the portfolio shown, the grid's columns and layout, and
    /// the summary row.
    /// </summary>
    [Serializable]
    public class clsNordevioMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// Names of the properties dialog's pages.
        /// </summary>
        public const string _TabKey_Columns = "ColumnsBackColor";
        public const string _TabKey_ColumnsSummary = "ColumnsSummaryPropertiesControl";

        public override string WindowGUID { get; set; }
        public AutoLinkColor AutoLink { get; set; }
        public string Title { get; set; }
        public string IGridLayout { get; set; }
        public string CustomGridLayout { get; set; }
        public string PortfolioID { get; set; }
        public clsMarketWatchColumnsColors ColumnsSettings { get; set; }
        public string[] VisibleColumns { get; set; }
        public int FreezeColumnIndex { get; set; }
        /// <summary>
        /// Stretches the columns to fill the grid's width; a column resized by hand turns it off.
        /// </summary>
        public bool ColumnsAutoFill { get; set; }
        public clsColumnsSummaryProperties ColumnsSummaryProperties { get; set; }
        public bool ShowColumnsSummary { get; set; }

        public clsNordevioMyPortfolioProperties()
        {
            WindowGUID = "";
            Title = "";
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioID = "";
            VisibleColumns = new string[] { "NordevioMyPortfolioSymbol", "NordevioMyPortfolioName", "NordevioMyPortfolioQuantity", "NordevioMyPortfolioFreeQuantity", "NordevioMyPortfolioAverageCost",
                                             "NordevioMyPortfolioCost", "NordevioMyPortfolioPrice", "NordevioMyPortfolioMarketValue", "NordevioMyPortfolioProfitLoss", "NordevioMyPortfolioTodaysProfitLossPercent" };
            ColumnsAutoFill = true;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;
            SetThemeColors();
        }

        #region IThemeProperties Members

        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }
        #endregion
    }
}
