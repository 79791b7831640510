using EvteRio.Windows.iGridLib;

using ValdaVex.Services.AvailableColumns;
using ValdaVex.Services.Grid;

namespace ValdaVex.Services.Trading.CYVIVEL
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
