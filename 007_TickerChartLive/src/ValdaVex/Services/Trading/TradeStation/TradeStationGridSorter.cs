/*
 * Sorts a TradeStation iGrid, leaving all sorting to iGridSorter except how each column's values
 * are typed.
 */
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationGridSorter: iGridSorter
    {
        public TradeStationGridSorter(EvteRio.Windows.iGridLib.iGrid iGr): base(iGr)
        { }

        /// <summary>
        /// The type comes from the shared TradeStationAvailableColumns singleton, so sort order
        /// follows whatever value type that table assigns to the key.
        /// </summary>
        protected override ColumnValueType GetColumnValueType(string colKey)
        {
            return TradeStationAvailableColumns.Instance.GetColumnValueType(colKey);
        }
    }
}
