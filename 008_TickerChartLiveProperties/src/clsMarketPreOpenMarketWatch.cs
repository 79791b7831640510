/*
 * Holds the column summary settings of a pre-open market watch, hidden by default, and passes
 * theme changes on to the summary block.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsMarketPreOpenMarketWatch : clsTabProperties, IThemeProperties
    {
        private clsColumnsSummaryProperties _ColumnsSummaryProperties;
        private bool _ShowColumnsSummary;

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return _ColumnsSummaryProperties; }
            set { _ColumnsSummaryProperties = value; }
        }

        public bool ShowColumnsSummary
        {
            get { return _ShowColumnsSummary; }
            set { _ShowColumnsSummary = value; }
        }

        /// <summary>
        /// The summary block is created first because SetThemeColors calls a method on it.
        /// </summary>
        public clsMarketPreOpenMarketWatch()
        {
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = false;
            SetThemeColors();
        }
        #region IThemeProperties Members

        /// <summary>
        /// Unlike the other windows, this creates no column colour object; only the base and the
        /// summary block are restyled.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSummaryProperties.SetThemeColors();
        }

        #endregion
    }
}
