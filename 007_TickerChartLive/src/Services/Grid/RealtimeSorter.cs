/*
 * Keeps a sorted grid in order as cell values change by moving only the changed row, rather than
 * re-sorting the whole grid. A RealtimeSorter subclass receives each changed cell along with the
 * value it held before. NoRealTimeSort ignores every change. iGridSorter acts only when the cell's
 * column is the first entry in the grid's sort object: it briefly restores the old value,
 * binary-searches that column for the new value's place using a comparer chosen by the column's
 * value type, writes the new value back and moves the row. The number and date comparers place
 * unreadable values at the end of the column in either sort order.
 */
#region Using Directives

using System;

using Common;
using Common.ServerLogger;

using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using TickerChartLive.Services.AvailableColumns;

using FenvoVo.CustomControls.CustomGridControl;

#endregion //Using Directives

namespace TickerChartLive.Services.Grid
{
    /// <summary>
    /// Base for per-grid realtime sorting strategies; each subclass decides in CellValueChanged
    /// whether the changed cell's row moves and where.
    /// </summary>
    public abstract class RealtimeSorter
    {
        public delegate void SortPerformedDelegate(int from_row_index, int to_row_index);

        #region Props
        public iGrid SortGrid
        {
          get { return sort_iGr; } 
          set { sort_iGr = value; }
        }
        #endregion Props

        #region Fields
        public SortPerformedDelegate SortPerformed;
        public   bool                sort_occured;
        protected iGrid              sort_iGr;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// The grid passed here is the one whose sort object and columns the subclasses read;
        /// SortGrid can later swap it.
        /// </summary>
        public RealtimeSorter(iGrid grid)
        {
            sort_iGr = grid;
        }
        #endregion //Constructors
        
        #region Methods
        /// <summary>
        /// Receives the cell already holding its new value, plus the value it replaced;
        /// implementations use that pair to know where the row sat in the current order.
        /// </summary>
        public abstract void CellValueChanged(iGCell cell, object oldValue);
        #endregion //Methods
    }

    public class NoRealTimeSort : RealtimeSorter
    {
        public NoRealTimeSort(iGrid grid)
           : base(grid)
        {
        }

        /// <summary>
        /// Leaves every row where it is, whatever value changed.
        /// </summary>
        public override void CellValueChanged(iGCell cell, object oldValue) { }
    }

    /// <summary>
    /// Moves a row as soon as its value in the primary sort column changes, so the grid never needs
    /// a full re-sort for a single update.
    /// </summary>
    public class iGridSorter : RealtimeSorter
    {
        #region Pvt Props
        private int _curSortedColIndex = -1;
        #endregion Pvt Props

        #region Constructors
        public iGridSorter(iGrid iGr)
           : base(iGr)
        {
            this._curSortedColIndex = -1;
        }
        #endregion //Constructors
        
        #region Methods

        /// <summary>
        /// Protected and virtual so a subclass can supply column types without going through the
        /// AvailableColumnsService singleton.
        /// </summary>
        protected virtual ColumnValueType GetColumnValueType(string colKey)
        {
            return AvailableColumnsService.Instance.GetColumnValueType(colKey);
        }

        public override void CellValueChanged(iGCell newCell, object oldValue)
        {
            // Changes in columns that are not the first column of the sort do not move rows.
            if (!sort_iGr.SortObject.Contains(newCell.ColIndex) || sort_iGr.SortObject.IndexOf(newCell.ColIndex) != 0)
            {
                return;
            }

            //Only realtime sort if its the actual sorted column

            iGSortOrder curSortOrder = sort_iGr.SortObject[sort_iGr.SortObject.IndexOf(newCell.ColIndex)].SortOrder;

            //Get the column value type
            ColumnValueType columnValueType = GetColumnValueType(newCell.ColKey);
            // The new value is held aside and the old one written back so the column is still in
            // its pre-change sorted order during the search; with the new value in place, the
            // binary search could probe the moving row itself as an out-of-order cell.
            object newValue = newCell.Value;
            newCell.Value = oldValue;

            //Get the index it should be moved to
            int toIndex = ValueIndex(newCell.Col, newValue, columnValueType, curSortOrder);

            // The new value goes back into the cell before the move so the row carries it to its
            // new position.
            newCell.Value = newValue;

            //Move the row to the specified index
            if (toIndex != newCell.RowIndex)
            {
                // Skipped when the search lands on the row's own index, for example when a change
                // is too small to pass either neighbour.
                newCell.Row.Move(toIndex);
            }
        }

        /// <summary>
        /// Binary search over the sorted column for the index where newValue belongs. Example,
        /// ascending numbers [1,3,5,7] with new value 6: probe 1 (3) moves lo to 2, probe 2 (5)
        /// moves lo to 3, probe 3 (7) moves hi to 2, the loop ends and 3 is returned.
        /// </summary>
        private int ValueIndex(iGCol sortedColumn, object newValue, ColumnValueType colValueType, iGSortOrder sortOrder)
        {
            int loLimit = 0;
            int hiLimit = sortedColumn.Cells.Count - 1;
            string curSortedValue;

            try
            {
                // An empty column returns -1 and a one-row column returns 0 without any
                // comparison.
                if (hiLimit <= loLimit)
                {
                    return hiLimit;
                }

                //Perform the binary search
                while (loLimit <= hiLimit)
                {
                    //Determine the probe index, simply average the two
                    int ndx = (hiLimit + loLimit) / 2;

                    if (ndx > hiLimit)
                    {
                        return (sortOrder == iGSortOrder.Ascending ? loLimit : hiLimit);
                    }

                    //Obtain the value
                    curSortedValue = ConversionUtils.ToString(sortedColumn.Cells[ndx].Value);

                    //Compare the values
                    switch (DoCompare(colValueType, sortOrder, curSortedValue, newValue))
                    {
                        // The new value ranks above the probed one, so in ascending order it
                        // belongs after the probe and in descending order before it.
                        case WhichIsBigger.yIsBigger:
                            //Adjust the search limits
                            if (sortOrder == iGSortOrder.Ascending)
                            {
                                loLimit = ndx + 1;
                            }
                            else
                            {
                                hiLimit = ndx - 1;
                            }
                            break;

                        // The new value ranks below the probed one, the mirror of the case above.
                        case WhichIsBigger.xIsBigger:
                            //Adjust the search limits
                            if (sortOrder == iGSortOrder.Ascending)
                            {
                                hiLimit = ndx - 1;
                            }
                            else
                            {
                                loLimit = ndx + 1;
                            }
                            break;

                        // An equal result stops the search at the probe. Because DoCompare returns
                        // AreEqual for any value type it does not handle, such columns always
                        // return the first probe, which is the middle row.
                        default:
                            return ndx;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception is logged, the lower limit reached so far is used as the
                // target index.
                ServerLogger.Instance.LogError(ex);
            }
            // When the limits cross, loLimit is the first position whose value ranks after the new
            // one, which is the insertion point.
            return loLimit;
        }
        
        #region [Helpers]

        /// <summary>
        /// x is the value already in the grid at the probe index and y is the new value; each
        /// comparer answers which of the two ranks higher.
        /// </summary>
        private enum WhichIsBigger
        { 
           AreEqual = 0,
           yIsBigger = 1,
           xIsBigger = 2
        }
    
        /// <summary>
        /// Dispatches on the column's value type; the current value arrives as a string from
        /// ValueIndex, while the new value is the raw cell value.
        /// </summary>
        private WhichIsBigger DoCompare(ColumnValueType colValueType, iGSortOrder sortOrder, object curValue, object newValue)
        { 
            WhichIsBigger result = WhichIsBigger.AreEqual;

            switch (colValueType)
            {
               case ColumnValueType.CheckboxValue:
                  result = DoCompare_CheckBox(sortOrder, curValue, newValue);
                  break;
               
               case ColumnValueType.NumberValue:
                  result = DoCompare_Number(sortOrder, curValue, newValue);
                  break;
               
               case ColumnValueType.StringValue:
                  result = DoCompare_String(sortOrder, curValue, newValue);
                  break;
               
               case ColumnValueType.DatetimeValue:
                  result = DoCompare_DateTime(sortOrder, curValue, newValue);
                  break;
               
               case ColumnValueType.UnsetValue:
                  result = DoCompare_Unset(sortOrder, curValue, newValue);
                  break;
            }

            return result;
        }

        /// <summary>
        /// Empty strings rank below everything, and true ranks above false.
        /// </summary>
        private WhichIsBigger DoCompare_CheckBox(iGSortOrder sortOrder, object curValue, object newValue)
        {
            string curValueStr = ConversionUtils.ToString(curValue);
            string newValueStr = ConversionUtils.ToString(newValue);

            if (string.IsNullOrEmpty(curValueStr) && string.IsNullOrEmpty(newValueStr))
            {
                return WhichIsBigger.AreEqual;
            }
            
            if (string.IsNullOrEmpty(curValueStr))
            {
                return WhichIsBigger.yIsBigger;
            }

            if (string.IsNullOrEmpty(newValueStr))
            {
                return WhichIsBigger.xIsBigger;
            }

            bool curValueBool = ConversionUtils.ToBoolean(curValueStr);
            bool newValueBool = ConversionUtils.ToBoolean(newValueStr);

            // Equal booleans never stop the search: xIsBigger keeps it narrowing, so in ascending
            // order the row lands before the run of equal values and in descending order after it.
            if (curValueBool == newValueBool)
            {
                // the same values
                return WhichIsBigger.xIsBigger;
            }
            
            return curValueBool == true ? WhichIsBigger.xIsBigger : WhichIsBigger.yIsBigger;
        }

        private WhichIsBigger DoCompare_Number(iGSortOrder sortOrder, object curValue, object newValue)
        {
            WhichIsBigger result = WhichIsBigger.AreEqual;

            string curValueStr = ConversionUtils.ToString(curValue);
            string newValueStr = ConversionUtils.ToString(newValue);

            // Percent signs are removed so a value such as "12.5%" compares as 12.5.
            if (!string.IsNullOrEmpty(curValueStr) && (curValueStr.IndexOf("%") != -1))
            {
                curValueStr = curValueStr.Replace("%", "");
            }
            if (!string.IsNullOrEmpty(newValueStr) && (newValueStr.IndexOf("%") != -1))
            {
                newValueStr = newValueStr.Replace("%", "");
            }

            double xValue = 0;
            double yValue = 0;
            // A non-numeric value becomes double.MaxValue when ascending and double.MinValue when
            // descending, so in either order it sorts to the bottom of the column.
            if (!ConversionUtils.IsNumeric(curValueStr))
            {
                if (sortOrder == iGSortOrder.Ascending)
                {
                    xValue = double.MaxValue;
                }
                else
                {
                    xValue = double.MinValue;
                }
            }
            else
            {
                xValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(curValueStr);
            }

            if (!ConversionUtils.IsNumeric(newValueStr))
            {
                if (sortOrder == iGSortOrder.Ascending)
                {
                    yValue = double.MaxValue;
                }
                else
                {
                    yValue = double.MinValue;
                }
            }
            else
            {
                yValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(newValueStr);
            }

            if (yValue < xValue)
            {
                result = WhichIsBigger.xIsBigger;
            }
            else if (yValue > xValue)
            {
                result = WhichIsBigger.yIsBigger;
            }
            else
            {
                result = WhichIsBigger.AreEqual;
            }

            return result;
        }

        /// <summary>
        /// Culture-invariant string ordering; the sort order only affects how ValueIndex reacts to
        /// the result.
        /// </summary>
        private WhichIsBigger DoCompare_String(iGSortOrder sortOrder, object curValue, object newValue)
        {
            WhichIsBigger result = WhichIsBigger.AreEqual;

            // The new value is compared against the probed one, not the other way round, so a
            // negative result means the probe ranks higher.
            int compareResult = string.Compare(ConversionUtils.ToString(newValue), ConversionUtils.ToString(curValue), StringComparison.InvariantCulture);
            if (compareResult < 0)
            {
                result = WhichIsBigger.xIsBigger;
            }
            else if (compareResult > 0)
            {
                result = WhichIsBigger.yIsBigger;
            }
            else
            {
                result = WhichIsBigger.AreEqual;
            }

            return result;
        }

        private WhichIsBigger DoCompare_DateTime(iGSortOrder sortOrder, object curValue, object newValue)
        {
            WhichIsBigger result = WhichIsBigger.AreEqual;

            System.DateTime xDateTime = System.DateTime.MinValue;
            System.DateTime yDateTime = System.DateTime.MinValue;

            // Values that fail to parse keep these defaults: DateTime.MaxValue when ascending and
            // MinValue when descending, so unparseable dates sink to the bottom as non-numbers do.
            if (sortOrder == iGSortOrder.Ascending)
            {
                xDateTime = System.DateTime.MaxValue;
                yDateTime = System.DateTime.MaxValue;
            }

            System.DateTime xDateTimeParsed = new System.DateTime();
            if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(curValue), out xDateTimeParsed))
            {
                xDateTime = xDateTimeParsed;
            }
            System.DateTime yDateTimeParsed = new System.DateTime();
            if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(newValue), out yDateTimeParsed))
            {
                yDateTime = yDateTimeParsed;
            }

            if (yDateTime < xDateTime)
            {
                result = WhichIsBigger.xIsBigger;
            }
            else if (yDateTime > xDateTime)
            {
                result = WhichIsBigger.yIsBigger;
            }
            else
            {
                result = WhichIsBigger.AreEqual;
            }

            return result;
        }

        /// <summary>
        /// Turns the grid's unset and minimum markers, matched case-insensitively, into
        /// CustomGrid's number strings and then ranks the result as a number; other text passes
        /// through unchanged and empty values stay null.
        /// </summary>
        private WhichIsBigger DoCompare_Unset(iGSortOrder sortOrder, object curValue, object newValue)
        {
            string convertedXValue = null;
            string convertedYValue = null;

            string xValue = ConversionUtils.ToString(curValue);
            string yValue = ConversionUtils.ToString(newValue);

            if (!string.IsNullOrEmpty(xValue))
            {
                if (xValue.ToLower() == CustomGrid.UNSET_VALUE_KEY.ToLower())
                {
                    convertedXValue = CustomGrid.UNSET_VALUE_NUMBER;
                }
                else if (xValue.ToLower() == CustomGrid.MIN_VALUE_KEY.ToLower())
                {
                    convertedXValue = CustomGrid.MIN_VALUE_NUMBER;
                }
                else
                {
                    convertedXValue = xValue;
                }
            }

            if (!string.IsNullOrEmpty(yValue))
            {
                if (yValue.ToLower() == CustomGrid.UNSET_VALUE_KEY.ToLower())
                {
                    convertedYValue = CustomGrid.UNSET_VALUE_NUMBER;
                }
                else if (yValue.ToLower() == CustomGrid.MIN_VALUE_KEY.ToLower())
                {
                    convertedYValue = CustomGrid.MIN_VALUE_NUMBER;
                }
                else
                {
                    convertedYValue = yValue;
                }
            }

            // The sort order is passed on so that DoCompare_Number's non-numeric placement applies
            // to whatever these values map to.
            return DoCompare_Number(sortOrder, convertedXValue, convertedYValue);
        }

        #endregion [Helpers]

        #endregion //Methods
    }
}
