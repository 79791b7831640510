using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using EvteRio.Windows.iGridLib;

namespace TickerChartLive.Services.Trading.SeldaBex
{
    /// <summary>
    /// Orders trading-order grid rows with the shared sorting logic, using the trading column
    /// catalogue to decide each column's value type.
    /// </summary>
    public class SeldaBexGridSorter : iGridSorter
    {
        public SeldaBexGridSorter(iGrid iGr) : base(iGr)
        {

        }

        /// <summary>
        /// Value types come from the Seldabex catalogue, so a column key missing there depends
        /// on that catalogue's handling.
        /// </summary>
        protected override ColumnValueType GetColumnValueType(string colKey)
        {
            return SeldaBexAvailableColumns.Instance.GetColumnValueType(colKey);
        }
    }
}
