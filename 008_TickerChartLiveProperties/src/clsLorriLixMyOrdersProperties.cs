/*
 * Holds the settings of an orders grid window: identity, link colour, title, column colours, the
 * visible column list, two layout strings, the portfolio filter and a nested column summary block.
 * Properties are plain get/set so the object can be saved and reloaded. Column colours and the
 * summary's theme are supplied by SetThemeColors, which the constructor calls last.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using TickerChartDocking.Docking;

using ObtaRia;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsLorriLixMyOrdersProperties : clsTabProperties, IThemeProperties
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
        /// Not assigned by the constructor directly; SetThemeColors creates it, so it is non-null
        /// once construction finishes.
        /// </summary>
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

        #region Filtering
        private string _PortfolioId;
        public string PortfolioId
        {
            get { return _PortfolioId; }
            set { _PortfolioId = value; }
        }
        #endregion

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
        public clsLorriLixMyOrdersProperties()
        {
            WindowGUID = "";
            AutoLink = TickerChartDocking.Docking.AutoLinkColor.Green;
            Title = "";
            VisibleColumns = new string[] { "Act", "Company", "Created On", "Volume", "Price", "Till", "Status" };
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioId = TickerChartLib.LorriLix.OnlySlectedPortfolioFilter;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            // The summary object is created but hidden by default in this window.
            ShowColumnsSummary = false;

            SetThemeColors();
        }

        #region IThemeProperties Members

        /// <summary>
        /// Each call replaces ColumnsSettings with a new clsMarketWatchColumnsColors, so any column
        /// colours set before are discarded, and then refreshes the summary theme.
        /// ColumnsSummaryProperties must already be assigned, which is why the constructor calls
        /// this last.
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
