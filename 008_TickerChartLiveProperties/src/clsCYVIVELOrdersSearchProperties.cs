/*
 * Holds the persisted grid layout of an orders search window: seven default visible columns, empty
 * layout strings, column colours and a hidden column summary. The constructor creates the summary
 * block before calling SetThemeColors, which needs it, and that call is what first creates
 * ColumnsSettings. The class declares no WindowGUID or AutoLink of its own.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsCYVIVELOrdersSearchProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// ColumnsSummaryProperties has to exist before SetThemeColors, since the override calls a
        /// method on it.
        /// </summary>
        public clsCYVIVELOrdersSearchProperties()
            : base()
        {
            VisibleColumns = new string[] { "OrderNumber", "ContractDesc", "OrdType", "OrdStatus", "Side", "OrderQty", "Price" };
            this.IGridLayout = "";
            this.CustomGridLayout = "";
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = false;
            SetThemeColors();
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
        /// Applies the base theme first, then creates a fresh ColumnsSettings and restyles the
        /// summary block; any column colours held before the call are replaced.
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
