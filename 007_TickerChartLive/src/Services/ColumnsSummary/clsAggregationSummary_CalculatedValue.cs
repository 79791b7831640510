/*
 * Holds a summary's numeric result together with its display text, and builds that text lazily.
 * Writing Value marks the text as stale, and the next read of either formatted property rebuilds
 * both strings at once and clears the flag, so repeated reads format only once.
 * SetAggregationFunction fixes the caption and the caption-with-marker for the chosen function,
 * and the owner cell's column key selects the field format used for most functions.
 */
using System;
using EvteRio.Windows.iGridLib;
using Common;
using EvteRio.Windows.iGridLib.Collections;
using FieldFormatter = Common.FormattingValuesUtilsForLive;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;



namespace TickerChartLive.Services.ColumnsSummary
{
    public class clsAggregationSummary_CalculatedValue
    {
        #region [ Members]

        private iGCell _ownerCell;
        private AggregationFunctions _aggregationFunction;
        private string _aggregationFunctionCaption;
        private string _funcationCaptionWithOperator;

        /// <summary>
        /// Dirty flag, set by the constructor and by every write to Value, and cleared only after
        /// PrepareFormattedValue has run.
        /// </summary>
        private bool _isCalculatedValueChanged;
        private double _calValue;
        private string _formattedValueWithoutCaption;
        private string _formattedValueWithCaption;

        #endregion

        #region [ Properties]

        public string FunctionCaptionWithOperator
        {
            get { return _funcationCaptionWithOperator; }
        }

        /// <summary>
        /// Recomputes both captions for the new function but does not set the dirty flag. The
        /// AggregationFunction setter of AggregationSummary calls Clear right afterwards, which
        /// marks the value as changed so that the next read picks up the new caption.
        /// </summary>
        public void SetAggregationFunction(AggregationFunctions aggregationFunction)
        {
            _aggregationFunction = aggregationFunction;
            _aggregationFunctionCaption = GeFunctionCaption();
            _funcationCaptionWithOperator = GetFunctionCaptionWithOperator(_aggregationFunctionCaption);
        }

        public double Value
        {
            get { return _calValue; }
            set
            {
                _calValue = value;
                _isCalculatedValueChanged = true;
            }
        }

        #endregion


        #region [ Constructor]

        public clsAggregationSummary_CalculatedValue(iGCell ownerCell)
        {
            _isCalculatedValueChanged = true;
            _ownerCell = ownerCell;
        }
        #endregion


        #region [ Methods >>]

        /// <summary>
        /// NaN marks an empty aggregate: Calculate reads it as "nothing accumulated yet", and the
        /// formatter shows it as #NaN.
        /// </summary>
        public void Clear()
        {
            Value = Double.NaN;
        }


        public string FormattedValueWithCaption
        {
            get
            {
                if (_isCalculatedValueChanged)
                {
                    PrepareFormattedValue();
                    _isCalculatedValueChanged = false;
                }
                return _formattedValueWithCaption;
            }
        }

        public string FormattedValueWithoutCaption
        {
            get
            {
                if (_isCalculatedValueChanged)
                {
                    PrepareFormattedValue();
                    _isCalculatedValueChanged = false;
                }
                return _formattedValueWithoutCaption;
            }
        }

        private void PrepareFormattedValue()
        {
            string formattedValue = GetFormattedValue(_calValue);
            _formattedValueWithoutCaption = formattedValue;
            // The caption is joined directly to the value, with no separator between them.
            _formattedValueWithCaption = string.Format("{0}{1}", _aggregationFunctionCaption, formattedValue);
        }

        /// <summary>
        /// Returns an empty string for None. AVG3 stores a sum of squares, so a negative value
        /// shows "-" and any other value shows its square root. Values that remain are formatted
        /// with ten decimal places for AVG, where Value is a count, and by the owner column's field
        /// format for every other function.
        /// </summary>
        private string GetFormattedValue(double value)
        {
            string formattedValue = string.Empty;
            if (_aggregationFunction != AggregationFunctions.None)
            {
                if (_aggregationFunction == AggregationFunctions.AVG3)
                {
                    if (value < 0)
                    {
                        formattedValue = "-";
                    }
                    else
                    {
                        double formatedValue = Math.Sqrt(value);
                        formattedValue = Convert.ToString(formatedValue);
                    }
                }
                else
                {
                    formattedValue = Convert.ToString(value);
                }

                // This check comes after the AVG3 branch because NaN is not less than 0 and
                // Math.Sqrt(NaN) is NaN, so a NaN value always ends up as "#NaN".
                if (double.IsNaN(value))
                {
                    formattedValue = "#NaN";
                }
                else if (formattedValue != "-")
                {
                    if (_aggregationFunction == AggregationFunctions.AVG)
                    {
                        double valueD = ConversionUtils.ToDouble_WithHandlingSpecificValues(formattedValue);
                        formattedValue = ConversionUtils.ToString(valueD, "0.0000000000");
                    }
                    else
                    {
                        formattedValue = FieldFormatter.Instance.FormatField(_ownerCell.ColKey, formattedValue, null);
                    }
                }
            }
            return formattedValue;
        }

        /// <summary>
        /// Each function gets a caption translated through TcTextTranslation.ArabizingFormText, and
        /// None gets an empty caption.
        /// </summary>
        private string GeFunctionCaption()
        {
            string functionCaption = string.Empty;
            switch (_aggregationFunction)
            {
                case AggregationFunctions.AVG:
                    functionCaption = TcTextTranslation.ArabizingFormText("AVG/A", 8);
                    break;
                case AggregationFunctions.Sum:
                    functionCaption = TcTextTranslation.ArabizingFormText("ΣΣΣΣ", 1);
                    break;
                case AggregationFunctions.AVG2:
                    functionCaption = TcTextTranslation.ArabizingFormText("AVG/B", 2);
                    break;
                case AggregationFunctions.AVG3:
                    functionCaption = TcTextTranslation.ArabizingFormText("AVG/C", 3);
                    break;
                case AggregationFunctions.MIN:
                    functionCaption = TcTextTranslation.ArabizingFormText("MIN", 5);
                    break;
                case AggregationFunctions.MAX:
                    functionCaption = TcTextTranslation.ArabizingFormText("MAX", 4);
                    break;
            }
            return functionCaption;
        }

        /// <summary>
        /// Places a fixed marker string after the caption in non-Arabic mode and before it in
        /// Arabic mode.
        /// </summary>
        private string GetFunctionCaptionWithOperator(string caption)
        {
            if (!GlobalFlags.IsArabic)
            {
                return string.Format("{0}¬ª", caption);
            }
            else
            {
                return string.Format("¬´{0}", caption);
            }
        }
        #endregion
    }
}
