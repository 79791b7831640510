/*
 * Fills the orders window's settings with defaults, then re-themes them. SetThemeColors, run by
 * the constructor and again on a theme change, replaces the column colours and has the summary row
 * and its cells take the current theme's colours.
 */
using System;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings of the orders window: its columns, their colours and the summary row.
    /// </summary>
    [Serializable]
    public class clsNordevioMyOrdersProperties : clsTabProperties, IThemeProperties
    {
        private string _WindowGUID;
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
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

        private clsColumnsSummaryProperties _ColumnsSummaryProperties;
        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return _ColumnsSummaryProperties; }
            set { _ColumnsSummaryProperties = value; }
        }

        public clsNordevioMyOrdersProperties()
        {
            WindowGUID = "";
            VisibleColumns = new string[0];
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            // Must follow the assignment of ColumnsSummaryProperties, since SetThemeColors calls
            // into it and would otherwise meet a null summary.
            SetThemeColors();
        }

        #region IThemeProperties Members

        public override void SetThemeColors()
        {
            base.SetThemeColors();
            // A fresh instance each call, so column colours set before a theme change are replaced
            // rather than kept.
            ColumnsSettings = new clsMarketWatchColumnsColors();
            // Sets the summary's back colour and each cell's up, down and bar colours from
            // ObtaRia.Main.CurrentTheme.
            ColumnsSummaryProperties.SetThemeColors();
        }
        #endregion
    }
}
