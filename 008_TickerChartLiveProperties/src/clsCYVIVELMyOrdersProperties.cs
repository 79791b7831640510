/*
 * Holds the persisted layout of an orders list window: visible column names, grid layout strings,
 * a portfolio id, an order status filter, column colours and a column summary block. The
 * constructor fills every field with a default and then calls SetThemeColors, which builds
 * ColumnsSettings and restyles the summary block. Theme handling goes through the IThemeProperties
 * override, so reapplying a theme later replaces the column colour object.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsCYVIVELMyOrdersProperties : clsTabProperties, IThemeProperties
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
        /// The constructor does not assign this directly; it is first created by SetThemeColors.
        /// </summary>
        private clsMarketWatchColumnsColors _ColumnsSettings;
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return _ColumnsSettings; }
            set { _ColumnsSettings = value; }
        }
        /// <summary>
        /// The setter keeps the caller's array reference rather than a copy, so later edits to that
        /// array show up here.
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

        private MyOrderStatus _OrderStatusGroup;
        public MyOrderStatus OrderStatusGroup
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
        /// ColumnsSummaryProperties must be created before SetThemeColors runs, because the
        /// override calls SetThemeColors on it and would throw NullReferenceException on a null
        /// instance.
        /// </summary>
        public clsCYVIVELMyOrdersProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.GroupB;
            Title = "";
            VisibleColumns = new string[] { "Symbol", "Name", "AverageCost", "PercentChange", "Quantity", "SellBestPrice", "BuyBestPrice" };
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioId = "-1";
            OrderStatusGroup = MyOrderStatus.All;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = false;
            SetThemeColors();
        }
        #region IThemeProperties Members
        /// <summary>
        /// Calls the base first, then replaces ColumnsSettings with a fresh instance, so any column
        /// colours held before the call are discarded, and finally restyles the summary block.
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
