using EvteRio.Windows.iGridLib;

using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    /// <summary>
    /// iGrid sorter that takes each column's value type from CYVIVELAvailableColumns, so columns
    /// sort by that type and not only as text.
    /// </summary>
    public class CYVIVELGridSorter : iGridSorter
    {
        public CYVIVELGridSorter(iGrid iGr) : base(iGr) { }

        /// <summary>
        /// Every sort goes through the shared Instance, so a column key missing from that list gets
        /// whatever type it returns.
        /// </summary>
        protected override ColumnValueType GetColumnValueType(string colKey)
        {
            return CYVIVELAvailableColumns.Instance.GetColumnValueType(colKey);
        }
    }
}
