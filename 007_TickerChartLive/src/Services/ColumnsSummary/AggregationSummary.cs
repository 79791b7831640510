/*
 * Keeps a running aggregate for one grid column's summary cell and updates it step by step as cell
 * values are added, removed or changed, rather than recomputing it from scratch. Each incoming
 * value is turned into text, converted to a double, and folded into the shared
 * clsAggregationSummary_CalculatedValue according to the chosen aggregation function; that object
 * holds the number and formats it for display. In multi-select mode, only cells in selected rows
 * and selected cells of the referenced grid count. Nothing is accumulated until IsAuthorized is
 * true and a function other than None is set, and setting the function resets the aggregate.
 */
using System;
using EvteRio.Windows.iGridLib;
using Common;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Renderer;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.FreeColumns;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive_Properties;


namespace TickerChartLive.Services.ColumnsSummary
{
    public class AggregationSummary
    {
        #region [ Members]

        /// <summary>
        /// When true, IsThisCellIncluded limits updates to the grid's current selection; Clear
        /// turns it back off.
        /// </summary>
        private bool _inMultiSelectMode;
        private ColumnsSummaryCellSettings _cellSettings;
        private clsAggregationSummary_CalculatedValue _calculatedValue;
        /// <summary>
        /// Number of values currently folded into the AVG2 mean, which lets the mean be turned back
        /// into a sum before each update; Clear resets it to 0.
        /// </summary>
        private Int32 _preItemsCount;
        private AggregationFunctions _aggregationFunction;
        /// <summary>
        /// Calculate ignores every value while this is false, so it has to be set before values are
        /// fed in.
        /// </summary>
        private bool _isAuthorized;


        //by reference
        private iGrid _dataGrid;

        #endregion

        #region [ Properties]

        public bool InMultiSelectMode
        {
            get { return _inMultiSelectMode; }
            set { _inMultiSelectMode = value; }
        }

        public ColumnsSummaryCellSettings CellSettings
        {
            get { return _cellSettings; }
            set { _cellSettings = value; }
        }

        public clsAggregationSummary_CalculatedValue CalculatedValue
        {
            get { return _calculatedValue; }
            set { _calculatedValue = value; }
        }

        public AggregationFunctions AggregationFunction
        {
            get { return _aggregationFunction; }
            set
            {
                _aggregationFunction = value;
                // The captions are updated first, then Clear resets the value to NaN, the AVG2
                // count to 0 and multi-select mode to off, so a change of function always starts
                // from an empty aggregate.
                CalculatedValue.SetAggregationFunction(_aggregationFunction);
                Clear();
            }
        }

        public bool IsAuthorized
        {
            get { return _isAuthorized; }
            set { _isAuthorized = value; }
        }


        #endregion

        #region [ Constructor]

        /// <summary>
        /// Starts with function None, so Add and Remove do nothing until AggregationFunction is
        /// set. The value object holds 0 rather than NaN until Clear runs, which the
        /// AggregationFunction setter does. The owner cell is passed on so the value can be
        /// formatted by that cell's column.
        /// </summary>
        public AggregationSummary(iGrid dataGrid, iGCell ownerCell)
        {
            _dataGrid = dataGrid;
            _aggregationFunction = AggregationFunctions.None;
            _calculatedValue = new clsAggregationSummary_CalculatedValue(ownerCell);
            _cellSettings = new ColumnsSummaryCellSettings();
        }

        #endregion

        #region [ Methods] >>

        #region [ Common Methods ]

        /// <summary>
        /// The function, the authorization flag and the captions are left as they are.
        /// </summary>
        public void Clear()
        {
            _preItemsCount = 0;
            _inMultiSelectMode = false;
            _calculatedValue.Clear();
        }

        /// <summary>
        /// The value goes through ConversionUtils.ToString, so an object of any type reaches
        /// ConvertToDouble as text.
        /// </summary>
        public void Add(iGCell updatedCell, object value)
        {
            if (!this.IsThisCellIncluded(updatedCell)
                || this._aggregationFunction == AggregationFunctions.None)
            {
                return;
            }
            this.Calculate(ConversionUtils.ToString(value), CalculateOperation.PLUS);
        }

        public void Remove(iGCell updatedCell, object value)
        {
            if (!this.IsThisCellIncluded(updatedCell)
                || this._aggregationFunction == AggregationFunctions.None)
            {
                return;
            }
            this.Calculate(ConversionUtils.ToString(value), CalculateOperation.MINUS);
        }

        /// <summary>
        /// A change is treated as removing the old value and adding the new one, and a null side is
        /// skipped, so null to 5 is a pure add and 5 to null a pure remove. For Sum, changing 5 to
        /// 8 subtracts 5 and adds 8, which moves the total by 3.
        /// </summary>
        public void Update(iGCell updatedCell, object oldValue, object newValue)
        {
            if (!this.IsThisCellIncluded(updatedCell))
            {
                return;
            }
            if (oldValue != null)
            {
                Remove(updatedCell, oldValue);
            }
            if (newValue != null)
            {
                Add(updatedCell, newValue);
            }
        }


        /// <summary>
        /// Outside multi-select mode every cell counts. Inside it, a cell counts if its whole row
        /// is selected or the cell itself is selected.
        /// </summary>
        private bool IsThisCellIncluded(iGCell updatedCell)
        {
            if (InMultiSelectMode)
            {
                if (_dataGrid.SelectedRows.Contains(updatedCell.Row))
                {
                    return true;
                }
                if (_dataGrid.SelectedCells.Contains(updatedCell))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        enum CalculateOperation
        {
            PLUS,
            MINUS
        }

        #endregion

        #region [ Average/Sum/Avg2/Avg3/Min/Max ]


        /// <summary>
        /// Empty text is skipped, and so is any value that ConvertToDouble turns into NaN. A NaN
        /// current value means nothing has been accumulated since Clear, so most cases start from
        /// the incoming value (or its negation for a removal) instead of adding to NaN.
        /// </summary>
        private void Calculate(string value, CalculateOperation operation)
        {
            if (!this.IsAuthorized || string.IsNullOrEmpty(value))
            {
                return;
            }
            double val = ConvertToDouble(value);
            if (Double.IsNaN(val))
            {
                return;
            }
            switch (_aggregationFunction)
            {
                // AVG keeps only a count: each add raises Value by 1 and each remove lowers it by
                // 1, and val matters only in deciding whether the item counts at all.
                case AggregationFunctions.AVG:
                    if (Double.IsNaN(CalculatedValue.Value))
                    {
                        CalculatedValue.Value = (operation == CalculateOperation.PLUS) ? 1 : -1;
                        break;
                    }
                    CalculatedValue.Value = CalculatedValue.Value + ((operation == CalculateOperation.PLUS) ? 1 : -1);
                    break;
                // Sum adds or subtracts val; for example, removing 5 from an empty total gives -5.
                case AggregationFunctions.Sum:
                    if (Double.IsNaN(CalculatedValue.Value))
                    {
                        CalculatedValue.Value = (operation == CalculateOperation.PLUS) ? val : -val;
                        break;
                    }
                    CalculatedValue.Value = CalculatedValue.Value + ((operation == CalculateOperation.PLUS) ? val : -val);
                    break;
                // The sum is recovered as mean times item count, the change is applied, and the
                // result is divided by the new count. Adding 2 then 4 gives 2/1 = 2, then (2*1 +
                // 4)/2 = 3; removing 4 afterwards gives (3*2 - 4)/1 = 2.
                case AggregationFunctions.AVG2:
                    double newSum = 0.0;
                    if (!Double.IsNaN(CalculatedValue.Value))
                    {
                        newSum = CalculatedValue.Value;
                    }
                    newSum = newSum * _preItemsCount;
                    if (operation == CalculateOperation.PLUS)
                    {
                        _preItemsCount++;
                        newSum = newSum + val;
                    }
                    else if (operation == CalculateOperation.MINUS)
                    {
                        _preItemsCount--;
                        newSum = newSum - val;
                    }

                    // This avoids dividing by a zero count and reports 0 when the sum cancels out.
                    if (newSum == 0.0 || _preItemsCount == 0)
                    {
                        CalculatedValue.Value = 0;
                        break;
                    }
                    CalculatedValue.Value = newSum / _preItemsCount;
                    break;
                // AVG3 accumulates the squares of the values, and GetFormattedValue shows their
                // square root, so adding 3 and 4 stores 25 and displays 5.
                case AggregationFunctions.AVG3:
                    if (Double.IsNaN(CalculatedValue.Value))
                    {
                        CalculatedValue.Value = (operation == CalculateOperation.PLUS) ? Math.Pow(val, 2) : -Math.Pow(val, 2);
                        break;
                    }
                    CalculatedValue.Value = CalculatedValue.Value + ((operation == CalculateOperation.PLUS) ? Math.Pow(val, 2) : -Math.Pow(val, 2));
                    break;
                // MIN and MAX keep the smallest or largest value passed in since the last Clear.
                case AggregationFunctions.MIN:
                    if (Double.IsNaN(CalculatedValue.Value))
                    {
                        CalculatedValue.Value = val;
                        break;
                    }
                    CalculatedValue.Value = Math.Min(CalculatedValue.Value, val);
                    break;
                case AggregationFunctions.MAX:
                    if (Double.IsNaN(CalculatedValue.Value))
                    {
                        CalculatedValue.Value = val;
                        break;
                    }
                    CalculatedValue.Value = Math.Max(CalculatedValue.Value, val);
                    break;
            }
        }

        /// <summary>
        /// Adds every non-null cell of the column on top of the current value, so a fresh total
        /// needs Clear (or a new AggregationFunction) first. The selection is not checked here,
        /// though Calculate still applies IsAuthorized and does nothing for None.
        /// </summary>
        public void CalculateSummaryValue(iGCol curColumn)
        {
            foreach (iGCell cell in curColumn.Cells)
            {
                object value = cell.Value;
                if (value != null)
                {
                    string val = ConversionUtils.ToString(value);
                    this.Calculate(val, CalculateOperation.PLUS);
                }
            }
        }

        /// <summary>
        /// Percent signs are stripped, so "12.5%" becomes 12.5. Numeric text is parsed, special
        /// symbols give NaN (which Calculate skips), and any other non-numeric text counts as 1.
        /// </summary>
        private double ConvertToDouble(string value)
        {
            //Quick Hack to handle "Yes","No" calcualtions (Yes=1,No=0)
            if (string.Equals(value, "Yes", StringComparison.InvariantCultureIgnoreCase))
            {
                return 1;
            }
            if (string.Equals(value, "No", StringComparison.InvariantCultureIgnoreCase))
            {
                return 0;
            }
            if (value.IndexOf('%') != -1)
            {
                value = value.Replace("%", "");
            }
            if (ConversionUtils.IsNumeric(value))
            {
                return ConversionUtils.ToDouble_WithHandlingSpecificValues(value);
            }
            else if (ConversionUtils.IsValueSpecialSymbol(value))
            {
                return Double.NaN;
            }
            return 1;
        }
        #endregion

        #endregion
    }
}
