/*
 * Holds the saved settings of a LorriLix order search grid: column colors, visible columns, two
 * grid layout strings and a column summary block that is hidden by default. It declares no
 * WindowGUID override, AutoLink or Title of its own. The constructor sets defaults and then calls
 * SetThemeColors, which builds ColumnsSettings and themes the summary block.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using ObtaRia;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsLorriLixOrdersSearchProperties : clsTabProperties, IThemeProperties
    {       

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

        public clsLorriLixOrdersSearchProperties()
        {
            // Eight default columns; compared with the orders window, executed volume and price
            // take the place of Volume and Price, and Order id is added.
            VisibleColumns = new string[] { "Act", "Company", "Created On", "Executed Vol.", "Executed Price", "Till", "Status", "Order id" };
            IGridLayout = "";
            CustomGridLayout = "";
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = false;

            // Must follow the creation of ColumnsSummaryProperties, because the override calls
            // SetThemeColors on it.
            SetThemeColors();
        }

        #region IThemeProperties Members

        public override void SetThemeColors()
        {
            base.SetThemeColors();

            // Replaced with a new instance on each call, so earlier column colors are not kept.
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }
        #endregion
    }
}
