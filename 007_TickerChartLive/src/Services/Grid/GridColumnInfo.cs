/*
 * Plain data holder for one grid column's key, width, sort order and sort index, with no
 * validation or behaviour of its own.
 */
#region Using Directives

using EvteRio.Windows.iGridLib;

#endregion //Using Directives

namespace TickerChartLive.Services.Grid
{
    public class GridColumnInfo
    {
        #region [Fields]
        /// <summary>
        /// Until assigned, the key is null, width and sort index are zero, and the sort order holds
        /// the zero value of iGSortOrder.
        /// </summary>
        private string _columnKey;
        private int _width;
        private iGSortOrder _sortOrder;
        private int _sortIndex;
        #endregion

        #region [Props]
        public string Key
        {
            get
            {
                return this._columnKey;
            }
            set
            {
                this._columnKey = value;
            }
        }
        public int Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }
        public iGSortOrder SortOrder
        {
            get
            {
                return this._sortOrder;
            }
            set
            {
                this._sortOrder = value;
            }
        }
        /// <summary>
        /// Stored as given; nothing here keeps it consistent with SortOrder or with other columns'
        /// indexes.
        /// </summary>
        public int SortIndex
        {
            get
            {
                return this._sortIndex;
            }
            set
            {
                this._sortIndex = value;
            }
        }

        #endregion
    }
}
