/*
 * Holds the saved settings of a portfolio grid window: its link colour, title, grid layouts,
 * portfolio id, visible and frozen columns, and a summary row. The constructor sets plain defaults
 * first. It then creates the summary properties object, fills it with one row of four aggregate
 * cells, and finally applies theme colours. Both of the last two steps dereference
 * ColumnsSummaryProperties, so it has to exist before either of them runs.
 */
using System;
using TickerChartDocking.Docking;
using ObtaRia;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Runtime serialization writes the private backing fields, so renaming or retyping a field
    /// changes what stored copies hold.
    /// </summary>
    [Serializable]
    public class clsTalsaTroMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>The properties dialog's page of the columns to show.</summary>
        public const string PROPERTIES_SCREEN_COLUMNS_TAB = Common.Constants.EDIT_COLUMNS;

        private string mWindowGUID;

        public override string WindowGUID
        {
            get { return mWindowGUID; }
            set { mWindowGUID = value; }
        }

        // automatic link
        private AutoLinkColor mAutoLink;

        public AutoLinkColor AutoLink
        {
            get { return mAutoLink; }
            set { mAutoLink = value; }
        }

        private string mTitle;

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        private string mDataViewLayout;

        /// <summary>
        /// This property reads and writes mDataViewLayout, not a field named after the property
        /// itself.
        /// </summary>
        public string IGridLayout
        {
            get { return mDataViewLayout; }
            set { mDataViewLayout = value; }
        }

        private string mCustomGridLayout;

        public string CustomGridLayout
        {
            get { return mCustomGridLayout; }
            set { mCustomGridLayout = value; }
        }

        private string mPortfolioId;

        public string PortfolioId
        {
            get { return mPortfolioId; }
            set { mPortfolioId = value; }
        }

        private clsMarketWatchColumnsColors mColumnsSettings;

        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return mColumnsSettings; }
            set { mColumnsSettings = value; }
        }

        /// <summary>
        /// The getter hands out the stored array itself, so a caller that edits its elements
        /// changes these settings directly.
        /// </summary>
        private string[] mVisibleColumns;

        public string[] VisibleColumns
        {
            get { return mVisibleColumns; }
            set { mVisibleColumns = value; }
        }

        private int mFreezeColumnIndex;

        public int FreezeColumnIndex
        {
            get { return mFreezeColumnIndex; }
            set { mFreezeColumnIndex = value; }
        }

        private clsColumnsSummaryProperties mColumnsSummaryProperties;

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return mColumnsSummaryProperties; }
            set { mColumnsSummaryProperties = value; }
        }

        private bool mShowColumnsSummary;

        public bool ShowColumnsSummary
        {
            get { return mShowColumnsSummary; }
            set { mShowColumnsSummary = value; }
        }

        public clsTalsaTroMyPortfolioProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.Red;
            Title = "";
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioId = "800";
            VisibleColumns = new string[]
            {
                "colSymbol", "colStockCompanyName", "colPortfolioName", "colQuantity", "colCost", "colOpenPositionCostBaseCurrency",
                "colUnSettledSellQuantity", "colTradingPrice", "colMarketValue", "colGainOpen", "colGainOpenPercentage"
            };

            // The grid is frozen up to index 5, counted among the eleven default visible columns. If
            // this list is shortened, this index may point past its end.
            FreezeColumnIndex = 5;
            // This must come before the two calls below, because both use it and would throw a
            // NullReferenceException on null.
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;

            FillDefaultSettingsForColumnsSummary();
            // After this call, ColumnsSettings is no longer null, because SetThemeColors creates
            // it.
            SetThemeColors();
        }

        /// <summary>
        /// The base colours are set first. ColumnsSettings is then replaced with a new instance, so
        /// any per-column colours held before this call are dropped. Finally the summary properties
        /// get their own theme colours.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }

        /// <summary>
        /// Each call appends four more cells without clearing the existing ones, so calling it a
        /// second time would duplicate the summary cells. Only the constructor calls it.
        /// </summary>
        private void FillDefaultSettingsForColumnsSummary()
        {
            // The single row matches the RowIndex of 0 that every cell below uses.
            const int RowsCount = 1;
            ColumnsSummaryProperties.RowsCount = RowsCount;

            // The bound of 4 matches the four switch cases; a higher bound would add cells with no
            // ColName set.
            for (int i = 0; i < 4; i++)
            {
                ColumnsSummaryCellSettings summarySettings = new ColumnsSummaryCellSettings();

                summarySettings.RowIndex = 0;

                switch (i)
                {
                    // The first cell counts rows through a text column instead of summing values.
                    case 0:
                        summarySettings.ColName = "TradingMarket_DescA";
                        summarySettings.UsedFunction = AggregationFunctions.Count;
                        break;
                    case 1:
                        summarySettings.ColName = "Volume_Number";
                        summarySettings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    case 2:
                        summarySettings.ColName = "Turnover_Number";
                        summarySettings.UsedFunction = AggregationFunctions.Sum;
                        break;
                    // This is the only cell given UpDownFormatting; the other three keep their
                    // default formatting.
                    case 3:
                        summarySettings.ColName = "NetChange_Number";
                        summarySettings.UsedFunction = AggregationFunctions.Sum;
                        summarySettings.CellFormatting = ColumnsSummaryCellFormatting.UpDownFormatting;
                        break;
                }
                // Cells are appended in case order 0 to 3, which fixes their order in
                // SummaryCells.
                ColumnsSummaryProperties.SummaryCells.Add(summarySettings);
            }
        }
    }
}
