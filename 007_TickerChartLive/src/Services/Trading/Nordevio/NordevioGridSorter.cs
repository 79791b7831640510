using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;

namespace TickerChartLive.Services.Trading.Nordevio
{
    /// <summary>
    /// Sorts Nordevio grids using the value types registered in the Nordevio column catalogue.
    /// </summary>
    public class NordevioGridSorter : iGridSorter
    {
        public NordevioGridSorter(iGrid iGr) : base(iGr)
        { }

        /// <summary>
        /// A key that is not registered gets whatever the catalogue returns for unknown keys.
        /// </summary>
        protected override ColumnValueType GetColumnValueType(string colKey)
        {
            return NordevioAvailableCoumns.Instance.GetColumnValueType(colKey);
        }
    }
}
