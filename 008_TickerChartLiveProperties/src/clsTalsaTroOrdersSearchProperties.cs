/*
 * Holds the saved settings of an orders search grid: the keys naming its settings dialog pages,
 * column colours, visible columns, two grid layout strings and a columns summary. The constructor
 * sets the defaults and creates an empty summary object that is hidden by default. It calls
 * SetThemeColors last because that method dereferences the summary object and creates
 * ColumnsSettings.
 */
using System;
using ObtaRia;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsTalsaTroOrdersSearchProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// The keys of the settings pages of the orders search properties dialog.
        /// </summary>
        public const string EDIT_COLUMN_VISIBILITY_KEY = "EDIT_COLUMN_VISIBILITY";
        public const string COLUMNS_COLORS_KEY = "COLUMNS_COLORS";
        public const string COLUMNS_SUMMARY_KEY = "COLUMNS_SUMMARY";

        private clsMarketWatchColumnsColors mColumnsSettings;

        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return mColumnsSettings; }
            set { mColumnsSettings = value; }
        }

        private string[] mVisibleColumns;

        public string[] VisibleColumns
        {
            get { return mVisibleColumns; }
            set { mVisibleColumns = value; }
        }

        private string mIGridLayout;

        public string IGridLayout
        {
            get { return mIGridLayout; }
            set { mIGridLayout = value; }
        }

        private string mCustomGridLayout;

        public string CustomGridLayout
        {
            get { return mCustomGridLayout; }
            set { mCustomGridLayout = value; }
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

        public clsTalsaTroOrdersSearchProperties()
        {
            // Default visible columns, given by name. The constructor adds no summary cells, so
            // turning ShowColumnsSummary on shows whatever clsColumnsSummaryProperties holds by
            // default.
            VisibleColumns = new string[]
                {
                    "OrderIdDisplay",
                    "CorrelationOrderIdDisplay",
                    "PortfolioName",
                    "SideDescription",
                    "Symbol",
                    "TotalQuantity",
                    "OrderStatus",
                    "OriginalTotalQuantity"
                };

            IGridLayout = "";
            CustomGridLayout = "";
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            
            ShowColumnsSummary = false;
            SetThemeColors();
        }

        /// <summary>
        /// Public and overridable, so it can run again after construction. Each call discards the
        /// current ColumnsSettings for a new clsMarketWatchColumnsColors before refreshing the
        /// summary's theme colours.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }
    }

}
