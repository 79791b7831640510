/*
 * Keeps an already sorted iGrid column in order when one cell value changes, by moving only that
 * row instead of re-sorting. A binary search finds where the new value belongs, and DoCompare
 * turns cell text into numbers and leaves the ordering to FinancialDataService according to
 * FinancialReportSortingType.
 */
using System;
using System.Linq;
using TickerChartLive.Services.Grid;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using ServerLogger = Common.ServerLogger.ServerLogger;
using ConversionUtils = Common.ConversionUtils;
using EvteRio.Windows.iGridLib.iGColHdrRows;
using EvteRio.Windows.iGridLib.iGTypes;

namespace TickerChartLive.Services.FinancialStatements
{
    public class FinancialReportAllIndicatorsGridSorter : iGridSorter
    {
        #region Properties (1) 

        public FinancialReportSortingType FinancialReportSortingType { get; set; }

        #endregion Properties 

        #region Constructors (1) 

        public FinancialReportAllIndicatorsGridSorter(iGrid iGr) :
            base(iGr)
        {
        }

        #endregion Constructors 

        #region Methods (3) 

        public override void CellValueChanged(iGCell newCell, object oldValue)
        {
            if (!this.sort_iGr.SortObject.Contains(newCell.ColIndex))
            {
                return;
            }
            object newValue = newCell.Value;
            // The old value is put back during the search so the column is still in its prior
            // sorted order; the new value is restored right after.
            newCell.Value = oldValue;
            int newIndex = this.ValueIndex(newCell.Col, newValue);
            newCell.Value = newValue;
            if (newIndex != newCell.RowIndex)
            {
                newCell.Row.Move(newIndex);
            }
        }


        private int ValueIndex(iGCol sortedColumn, object newValue)
        {
            int min = 0;
            int max = sortedColumn.Cells.Count - 1;
            string stValue;
            int index;
            try
            {
                // With zero or one cell there is nothing to search and max is returned, which is
                // -1 for an empty column.
                if (min < max)
                {
                    do
                    {
                        int test = (max + min) / 2;
                        stValue = ConversionUtils.ToString(sortedColumn.Cells[test].Value);
                        int result = DoCompare(stValue, newValue);
                        // -1 means the probed cell sorts before the new value, so the upper half
                        // is searched; 1 searches the lower half; 0 is an exact position.
                        if (result == -1)
                        {
                            min = test + 1;
                        }
                        else if (result == 1)
                        {
                            max = test - 1;
                        }
                        else if (result == 0)
                        {
                            index = test;
                            return index;
                        }
                    }
                    while (min <= max);
                }
                else
                {
                    index = max;
                    return index;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // When the range closes without a match, min is the insertion point; e.g. with five
            // cells and every comparison -1, min goes 0, 3, 4, 5. It is also returned after a
            // logged exception.
            return min;
        }


        private int DoCompare(object curValue, object newValue)
        {
            string sCurValue = ConversionUtils.ToString(curValue);
            string sNewValue = ConversionUtils.ToString(newValue);
            // Empty text becomes NaN and a lone dash becomes double.MinValue, so dashes compare as
            // the lowest number; how NaN ranks is left to the service comparer.
            double dCur = !string.IsNullOrEmpty(sCurValue) ? (sCurValue != "-") ? ConversionUtils.ToDouble_WithHandlingSpecificValues(sCurValue) : double.MinValue : double.NaN;
            double dNew = !string.IsNullOrEmpty(sNewValue) ? (sNewValue != "-") ? ConversionUtils.ToDouble_WithHandlingSpecificValues(sNewValue) : double.MinValue : double.NaN;
            if (this.FinancialReportSortingType == FinancialReportSortingType.AscendingIgnoringZeroAndLessValues)
            {
                return FinancialDataService.Instance.AscendingIgnoringZeroAndLessValuesComparerResult(dCur, dNew);
            }
            return FinancialDataService.Instance.DescendingComparerResult(dCur, dNew);
        }


        #endregion Methods 
    }
}
