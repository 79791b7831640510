using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings of the portfolio window: the portfolio shown, the grid's columns and layout, and
    /// the summary row.
    /// </summary>
    [Serializable]
    public class clsNordevioMyPortfolioProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// Names of the properties dialog's pages.
        /// </summary>
        public const string _TabKey_Columns = "ColumnsBackColor";
        public const string _TabKey_ColumnsSummary = "ColumnsSummaryPropertiesControl";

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

        private string _PortfolioID;
        public string PortfolioID
        {
            get { return _PortfolioID; }
            set { _PortfolioID = value; }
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

        /// <summary>
        /// Stretches the columns to fill the grid's width; a column resized by hand turns it off.
        /// </summary>
        private bool _ColumnsAutoFill;
        public bool ColumnsAutoFill
        {
            get { return _ColumnsAutoFill; }
            set { _ColumnsAutoFill = value; }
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

        public clsNordevioMyPortfolioProperties()
        {
            WindowGUID = "";
            Title = "";
            IGridLayout = "";
            CustomGridLayout = "";
            PortfolioID = "";
            VisibleColumns = new string[0];
            ColumnsAutoFill = true;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;
            SetThemeColors();
        }

        #region IThemeProperties Members

        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();
            ColumnsSummaryProperties.SetThemeColors();
        }
        #endregion
    }
}
