/*
 * Holds the serializable settings for a portfolio grid tab: visible columns, frozen column, grid
 * layout strings, market, portfolio id and a columns-summary row. The constructor sets defaults in
 * a fixed order: plain values and the column list first, then the summary object, its default
 * cells and finally the theme colors. SetThemeColors needs ColumnsSummaryProperties to exist,
 * which is why it runs last. Each later theme reapply replaces ColumnsSettings with a fresh
 * object.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsSeldaBexMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        public override string  WindowGUID { get; set; }
		public AutoLinkColor AutoLink { get; set; }
        public string Title { get; set; }
        public clsMarketWatchColumnsColors ColumnsSettings { get; set; }
        public string[] VisibleColumns { get; set; }
        public int FreezeColumnIndex { get; set; }
		public string IGridLayout { get; set; }
        public string CustomGridLayout { get; set; }
        public string SelectedMarket { get; set; }
        public bool ColumnsAutoFill { get; set; }
        public string PortfolioID { get; set; }
        public clsColumnsSummaryProperties ColumnsSummaryProperties { get; set; }
        public bool ShowColumnsSummary { get; set; }
        //------------------------------------------------------------
        public clsSeldaBexMyPortfolioProperties()
		{
			WindowGUID = "";
			AutoLink = AutoLinkColor.TurquoiseBlue;
            Title = "";
            //we set only the default visible columns when the plugin starts the first time
            //after that the user should be able to add and remove columns
            VisibleColumns = new string[] {
												clsStocksCollection.FORMATTED_SYMBOL,//it is always the first column
												clsStocksCollection.LAST_STRING,
												clsStocksCollection.CHANGE_STRING,
												clsStocksCollection.PERCENT_CHANGE_STRING,
												clsStocksCollection.PERCENT_CHANGE_52_WK_HI,
                                                clsStocksCollection.PERCENT_CHANGE_52_WK_LO,
                                                clsStocksCollection.VOLUME_STRING,
												clsStocksCollection.OPEN_STRING,
												clsStocksCollection.HIGH_STRING,
												clsStocksCollection.LOW_STRING,
                                            };
			// Counting from zero, index 5 of the default column list above is
			// PERCENT_CHANGE_52_WK_LO.
			FreezeColumnIndex = 5;

			IGridLayout = "";
            CustomGridLayout = "";
            SelectedMarket = "Tadawul";
            ColumnsAutoFill = true;
            PortfolioID = "";

            // Must be created before FillDefaultSettingsForColumnsSummary and SetThemeColors,
            // because both dereference it.
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;
            FillDefaultSettingsForColumnsSummary();

            // Runs after the summary cells exist, because the override also reapplies theme colors
            // to ColumnsSummaryProperties.
            SetThemeColors();
        }
        //------------------------------------------------------------
        private void FillDefaultSettingsForColumnsSummary()
        {
            // One summary row, which the four cells below fill by all using RowIndex 0.
            ColumnsSummaryProperties.RowsCount = 1;

            // Builds exactly four cells in this order: row count with Count, quantity with Sum,
            // market value with Sum, and gross profit with Sum. Each call appends, so calling this
            // method again would duplicate the cells.
            for (int i = 0; i < 4; i++)
            {
                ColumnsSummaryCellSettings aCellSettings = new ColumnsSummaryCellSettings();
                aCellSettings.RowIndex = 0;

                switch (i)
                {
                    case 0: //rows count
                        aCellSettings.ColName = ClsSeldaBexPortfolio.ROW_COUNT;
                        aCellSettings.UsedFunction = AggregationFunctions.Count;
                        break;

                    case 1:
                        aCellSettings.ColName = clsStocksCollection.QUANTITY_STRING;
                        aCellSettings.UsedFunction = AggregationFunctions.Sum;
                        break;

                    case 2:
                        aCellSettings.ColName = ClsSeldaBexPortfolio.MARKET_VALUE;
                        aCellSettings.UsedFunction = AggregationFunctions.Sum;
                        break;

                    case 3:
                        aCellSettings.ColName = ClsSeldaBexPortfolio.GROSS_PROFIT;
                        aCellSettings.UsedFunction = AggregationFunctions.Sum;
                        // Only the gross profit cell gets UpDownFormatting; the other three keep
                        // whatever default ColumnsSummaryCellSettings gives.
                        aCellSettings.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                        break;
                }

                // Cells are appended in loop order, so SummaryCells lists count, quantity, market
                // value, then gross profit.
                ColumnsSummaryProperties.SummaryCells.Add(aCellSettings);
            }
        }
		//------------------------------------------------------------
		public override void SetThemeColors()
		{
			// Base colors are applied first, then the portfolio-specific parts.
			base.SetThemeColors();

			// Always assigns a new instance, so any column colors held before a theme reapply are
			// discarded.
			ColumnsSettings = new clsMarketWatchColumnsColors();
			ColumnsSummaryProperties.SetThemeColors();
		}
    }
}
