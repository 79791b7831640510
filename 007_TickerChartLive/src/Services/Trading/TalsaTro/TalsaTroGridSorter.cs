/*
 * Sorts a grid the same way as the base grid sorter, but takes each column's value type from the
 * shared TalsaTro column catalogue.
 */
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroGridSorter : TickerChartLive.Services.Grid.iGridSorter
    {
        public TalsaTroGridSorter(iGrid iGr)
            : base(iGr)
        {
        }

        /// <summary>
        /// The base sorter calls this per column key, so the catalogue's answer decides how that
        /// column's cells are compared.
        /// </summary>
        protected override ColumnValueType GetColumnValueType(string colKey)
        {
            return TalsaTroAvailableColumns.Instance.GetColumnValueType(colKey);
        }
    }
}
