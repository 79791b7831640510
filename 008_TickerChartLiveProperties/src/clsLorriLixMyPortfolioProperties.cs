/*
 * Holds the settings of a portfolio holdings grid: identity, link colour, title, layout strings,
 * portfolio filter, column colours, visible columns, a frozen-column index and a nested column
 * summary. The constructor sets the defaults, then builds a one-row summary over four of the
 * default columns, and then calls SetThemeColors, which creates the column colours and themes the
 * summary. That order matters: the summary cells are added to the summary object created just
 * before, and the theme step also needs that object to exist.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using TickerChartDocking.Docking;

using ObtaRia;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsLorriLixMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        private string _WindowGUID;
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }

        private AutoLinkColor _AutoLink;
        public AutoLinkColor AutoLink
        {
            get { return _AutoLink; }
            set { _AutoLink = value; }
        }
        
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _IGridLayout;
        public string IGridLayout
        {
            get { return _IGridLayout; }
            set { _IGridLayout = value; }
        }
        
        private string _CustomGridLayout;
        public string CustomGridLayout
        {
            get { return _CustomGridLayout; }
            set { _CustomGridLayout = value; }
        }

        #region Filtering
        private string _PortfolioId;
        public string PortfolioId
        {
            get { return _PortfolioId; }
            set { _PortfolioId = value; }
        }
        #endregion

        private clsMarketWatchColumnsColors _ColumnsSettings;
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return _ColumnsSettings; }
            set { _ColumnsSettings = value; }
        }

        private string[] _VisibleColumns;
        public string[] VisibleColumns
        {
            get { return _VisibleColumns; }
            set { _VisibleColumns = value; }
        }

        private int _FreezeColumnIndex;
        public int FreezeColumnIndex
        {
            get { return _FreezeColumnIndex; }
            set { _FreezeColumnIndex = value; }
        }

        private clsColumnsSummaryProperties _ColumnsSummaryProperties;
        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return _ColumnsSummaryProperties; }
            set { _ColumnsSummaryProperties = value; }
        }
        private bool _ShowColumnsSummary;
        public bool ShowColumnsSummary
        {
            get { return _ShowColumnsSummary; }
            set { _ShowColumnsSummary = value; }
        }

        public clsLorriLixMyPortfolioProperties()
        {
            WindowGUID = "";
            AutoLink = TickerChartDocking.Docking.AutoLinkColor.Green;
            Title = "";
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioId = TickerChartLib.LorriLix.AverageCostsAllPortfoliosAndWithoutEmptySymbols;
            // Ten default columns; the last two headers come from clsMarketWatchColumns constants.
            // Four of these strings are reused as ColName values in
            // FillDefaultSettingsForColumnsSummary.
            VisibleColumns = new string[] { "Company", "Safekeeping Qty", "Free Qty", "Avg Cost", "Mkt Val.", "Daily Yield", "Unraal. P/L", "% UL P/L", TickerChartDocking.Docking.clsMarketWatchColumns.AV_COL_Header, TickerChartDocking.Docking.clsMarketWatchColumns.IV_COL_Header };
            FreezeColumnIndex = 5;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;

            // Runs once per construction and only appends to the summary created just above;
            // calling it a second time would add another set of four cells.
            FillDefaultSettingsForColumnsSummary();

            SetThemeColors();
        }

        #region IThemeProperties Members

        /// <summary>
        /// Each call replaces ColumnsSettings with a fresh clsMarketWatchColumnsColors, dropping
        /// earlier column colours, and then themes the summary, which must already be assigned.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Sets one summary row and adds four cells to SummaryCells, all with RowIndex 0. When i is
        /// 0 the cell counts Company; for i from 1 to 3 the cells sum Mkt Val., Unraal. P/L and %
        /// UL P/L, and only the last of these also gets UpDownFormatting. The loop bound of 4 must
        /// match the number of cases, since the switch has no default and a higher bound would add
        /// cells with no column name or function set.
        /// </summary>
        private void FillDefaultSettingsForColumnsSummary()
        {
            // RowsCount of 1 matches the RowIndex 0 given to every cell below.
            ColumnsSummaryProperties.RowsCount = 1;

            for (int i = 0; i < 4; i += 1)
            {
                ColumnsSummaryCellSettings tempColumnsSummaryCellSettings = new ColumnsSummaryCellSettings();
                tempColumnsSummaryCellSettings.RowIndex = 0;

                switch (i)
                {
                    case 0:
                        tempColumnsSummaryCellSettings.ColName = "Company";
                        tempColumnsSummaryCellSettings.UsedFunction = AggregationFunctions.Count;
                        break;                  
                    case 1:
                        tempColumnsSummaryCellSettings.ColName = "Mkt Val.";
                        tempColumnsSummaryCellSettings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 2:
                        tempColumnsSummaryCellSettings.ColName = "Unraal. P/L";
                        tempColumnsSummaryCellSettings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 3:
                        tempColumnsSummaryCellSettings.ColName = "% UL P/L";
                        tempColumnsSummaryCellSettings.UsedFunction = AggregationFunctions.Sum;
                        tempColumnsSummaryCellSettings.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                        break;
                }
                ColumnsSummaryProperties.SummaryCells.Add(tempColumnsSummaryCellSettings);
            }
        }
        #endregion
    }
}
