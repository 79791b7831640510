/*
 * Holds the persisted layout of an orders list window: eight default column names, grid layout
 * strings, a portfolio id, a TalsaTroMyOrderStatus filter, column colours and a hidden column
 * summary. The constructor fills each field and then calls SetThemeColors. That call creates
 * ColumnsSettings and restyles the summary block, so the block must already exist. Every field is
 * serialized with the window state.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsTalsaTroMyOrdersProperties : clsTabProperties, IThemeProperties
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
                
        /// <summary>
        /// The constructor does not assign this directly; it is first built by SetThemeColors.
        /// </summary>
        private clsMarketWatchColumnsColors _ColumnsSettings;
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return _ColumnsSettings; }
            set { _ColumnsSettings = value; }
        }
        /// <summary>
        /// The setter stores the caller's array reference, not a copy.
        /// </summary>
        private string[] _VisibleColumns;
        public string[] VisibleColumns
        {
            get { return _VisibleColumns; }
            set { _VisibleColumns = value; }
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

        private TalsaTroMyOrderStatus _OrderStatusGroup;
        public TalsaTroMyOrderStatus OrderStatusGroup
        {
            get { return _OrderStatusGroup; }
            set { _OrderStatusGroup = value; }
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

        /// <summary>
        /// SetThemeColors goes last because it calls a method on ColumnsSummaryProperties; if it
        /// were moved above that assignment, construction would throw NullReferenceException.
        /// </summary>
        public clsTalsaTroMyOrdersProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.GroupB;
            Title = "";
            // Eight default names split over two lines. They are plain strings, and nothing here
            // checks them against the grid's columns.
            VisibleColumns = new string[] { "InstrumentName", "TradeDate", "OrderTypeName", "Direction", "BusinessStateText", "TradeQuantity"
                                    ,"Price","FilledQuantity"};
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioId = "-1";
            OrderStatusGroup = TalsaTroMyOrderStatus.All;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = false;
            SetThemeColors();
        }
        #region IThemeProperties Members
        /// <summary>
        /// Applies the base theme first, then a new column colour object replaces any existing one,
        /// and then the summary block is restyled.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }
        #endregion
    }
}
