/*
 * Holds the saved settings of a portfolio grid window: window and link identifiers, title, grid
 * layout strings, the selected portfolio, visible column keys, the frozen column and a summary
 * row. The constructor sets every default, then creates the summary properties object before
 * filling its four default cells and applying theme colours, because both of those steps
 * dereference it. Being serializable, the private backing fields behind these plain accessors are
 * what get stored and restored.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsCYVIVELMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        public clsCYVIVELMyPortfolioProperties()
            : base()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.GroupB;
            Title = "";
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioId = "-1";
            // The keys the portfolio screen fills.
            VisibleColumns = new string[] { "COMPANYSYMBOL", "COMPANYNAME", "PORTFOLIO", "QUANTITY", "AVAILABLE_QUANTITY", "BLOCKED_QUANTITY", "TOTAL_COST", "CURRENT_VALUE", "LASTTRADE", "CHANGE", "PERCENTCHANGE" };
            // The index counts from 0, so 5 refers to the sixth visible column, "BLOCKED_QUANTITY" in
            // the default list above. If VisibleColumns is reordered or shortened, this index no
            // longer points at the same column.
            FreezeColumnIndex = 5;
            // This object has to exist before the two calls below. Both
            // FillDefaultSettingsForColumnsSummary and SetThemeColors dereference it, so creating
            // it any later would throw a NullReferenceException.
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;
            FillDefaultSettingsForColumnsSummary();
            // ColumnsSettings gets its only value in the constructor here, because SetThemeColors
            // creates it.
            SetThemeColors();
        }

        private string _WindowGUID;
        /// <summary>
        /// Overrides the base class property, so base class code that reads WindowGUID gets this
        /// backing field.
        /// </summary>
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

        private string _PortfolioId;
        public string PortfolioId
        {
            get { return _PortfolioId; }
            set { _PortfolioId = value; }
        }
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

        #region IThemeProperties Members

        /// <summary>
        /// Runs the base theme step first. It then replaces ColumnsSettings with a new instance,
        /// which drops any column colours set before the call, and hands the summary cells their
        /// own theme step. ColumnsSummaryProperties must be non-null here.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }

        #endregion
        /// <summary>
        /// Builds one summary row of four cells, one for each pass of the loop, and appends them to
        /// SummaryCells without clearing it first. If this ran on a list that already held the
        /// defaults, it would end with eight cells.
        /// </summary>
        private void FillDefaultSettingsForColumnsSummary()
        {
            // Every cell below uses RowIndex 0, which stays inside this single row.
            ColumnsSummaryProperties.RowsCount = 1;
            for (int i = 0; i < 4; i++)
            {
                ColumnsSummaryCellSettings settings = new ColumnsSummaryCellSettings();
                settings.RowIndex = 0;
                switch (i)
                {
                    case 0:
                        settings.ColName = "Quantity";
                        settings.UsedFunction = AggregationFunctions.Count;
                        break;
                    case 1:
                        settings.ColName = "TotalTodayGainOrLoss";
                        settings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 2:
                        settings.ColName = "TotalField1";
                        settings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 3:
                        settings.ColName = "TotalTotalGainOrLoss";
                        settings.UsedFunction = AggregationFunctions.Sum;
                        // Only this fourth cell gets up/down formatting. The other three keep
                        // whatever formatting a new ColumnsSummaryCellSettings starts with.
                        settings.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                        break;
                }
                ColumnsSummaryProperties.SummaryCells.Add(settings);
            }
        }
    }
}
