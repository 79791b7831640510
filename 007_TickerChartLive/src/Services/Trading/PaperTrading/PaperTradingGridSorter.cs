/*
 * Sorts the paper trading grid by having the shared grid sorter read each column's value type from
 * the paper trading column catalog.
 */
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using EvteRio.Windows.iGridLib;


namespace TickerChartLive.Services.Trading.PaperTrading
{
    public class PaperTradingGridSorter:iGridSorter
    {
        public PaperTradingGridSorter(iGrid iGr)
            : base(iGr)
        { }

        /// <summary>
        /// The singleton catalog maps the column key to a value type.
        /// </summary>
        protected override ColumnValueType GetColumnValueType(string colKey)
        {
            return PaperTradingAvailableColumns.Instance.GetColumnValueType(colKey);
        }
    }
}
