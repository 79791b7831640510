/*
 * Defines how dynamic report columns turn a numeric signal field into a FormatResult, and that
 * result into cell colors, label text and a sort key. Each DynamicReportInfo subclass fills its
 * Format dictionary in its constructor, maps the field's DoubleValue to a FormatResult in
 * CalculateEquationResult, maps that result back to a number in GetCellSortingValue, and may blank
 * the cell text for a neutral result in GetCellValue. The moving-average column instead compares
 * the close price from the topic's snapshot with its own value and keeps two dictionaries,
 * choosing between text labels and a heat-map background by the isSupportResistance flag.
 * DynamicCellInfo carries the colors, text and image index for one result.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.NumericalReport;
using TickerChartLive.Services.TechnicalStrategyReports;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Services.DynamicReport
{
    // technical signal
    public class cls_TechnicalSignals_DynamicReportInfo : DynamicReportInfo
    {
        /// <summary>
        /// Colors are read from Main.CurrentTheme once, when the object is built; the neutral entry
        /// carries empty text.
        /// </summary>
        public cls_TechnicalSignals_DynamicReportInfo()
        {
            // Format is the base class's dictionary keyed by FormatResult; each class here
            // replaces it with its own entries.
            Format = new Dictionary<FormatResult, DynamicCellInfo>();
            Format.Add(FormatResult.buySell_buyColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Positive_BackColor, Main.CurrentTheme.Positive_ForeColor,
                                                        TcTextTranslation.ArabizingFormText("شراء", 4), 0));
            Format.Add(FormatResult.buySell_sellColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Negative_BackColor, Main.CurrentTheme.Negative_ForeColor,
                                                         TcTextTranslation.ArabizingFormText("بيع", 5), 0));
            // Value = 0
            Format.Add(FormatResult.buySell_notDefine, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.ColorPicker_default_BackColor,
                                                         Main.CurrentTheme.ColorPicker_default_ForeColor, string.Empty, 0));
        }

        /// <summary>
        /// Sort key: buy 1, sell -1, anything else 0, so ascending sorting puts sell first, then
        /// neutral, then buy.
        /// </summary>
        public override double GetCellSortingValue(Common.FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == Common.FormatResult.buySell_buyColor)
                return 1;
            if (formatResult == Common.FormatResult.buySell_sellColor)
                return -1;
            return 0;
        }

        /// <summary>
        /// Returns null when IsValidValue rejects the raw text or when DoubleValue is not exactly
        /// 1, 0 or -1; for example 0.5 gives null, not the neutral result.
        /// </summary>
        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
                return null;

            double _value = fieldInfo.DoubleValue;
            if (_value == 1)
                return FormatResult.buySell_buyColor;
            else if (_value == 0)
                return FormatResult.buySell_notDefine;
            else if (_value == -1)
                return FormatResult.buySell_sellColor;

            return null;
        }

        /// <summary>
        /// Returning null for the neutral result leaves that cell without text, while buy and sell
        /// keep their value.
        /// </summary>
        public override string GetCellValue(Common.FormatResult formatResult, string value)
        {
            if (formatResult == Common.FormatResult.buySell_notDefine)
                return null;
            return value;
        }
    }

    // ichimoko Above below in cloud
    public class cls_Ichemoko_AboveBelowInCloud_DynamicReportInfo : DynamicReportInfo
    {
        /// <summary>
        /// Unlike the signal column, the neutral inside result has its own label here.
        /// </summary>
        public cls_Ichemoko_AboveBelowInCloud_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>();
            Format.Add(FormatResult.aboveBelowInCloud_aboveColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Positive_BackColor, Main.CurrentTheme.Positive_ForeColor,
                                                        TcTextTranslation.ArabizingFormText("أعلى", 8), 0));
            Format.Add(FormatResult.aboveBelowInCloud_belowColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Negative_BackColor, Main.CurrentTheme.Negative_ForeColor,
                                                         TcTextTranslation.ArabizingFormText("أدنى", 9), 0));
            // Value = 0
            Format.Add(FormatResult.aboveBelowInCloud_inside, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.ColorPicker_default_BackColor,
                                                         Main.CurrentTheme.ColorPicker_default_ForeColor, TcTextTranslation.ArabizingFormText("داخل", 10), 0));
        }

        /// <summary>
        /// Above 1, inside 0, and everything else, including below, -1.
        /// </summary>
        public override double GetCellSortingValue(Common.FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == Common.FormatResult.aboveBelowInCloud_aboveColor)
                return 1;
            if (formatResult == Common.FormatResult.aboveBelowInCloud_inside)
                return 0;
            return -1;
        }

        /// <summary>
        /// 1 maps to above, 0 to inside, -1 to below; any other value or rejected raw text gives
        /// null.
        /// </summary>
        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
                return null;

            double _value = fieldInfo.DoubleValue;
            if (_value == 1)
                return FormatResult.aboveBelowInCloud_aboveColor;
            else if (_value == 0)
                return FormatResult.aboveBelowInCloud_inside;
            else if (_value == -1)
                return FormatResult.aboveBelowInCloud_belowColor;

            return null;
        }
    }

    // ichemoko Positive negative
    public class cls_Ichemoko_PositiveNegative_DynamicReportInfo : DynamicReportInfo
    {
        /// <summary>
        /// Only two results exist here; there is no neutral entry.
        /// </summary>
        public cls_Ichemoko_PositiveNegative_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>();
            Format.Add(FormatResult.positiveNegative_positiveColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Positive_BackColor, Main.CurrentTheme.Positive_ForeColor,
                                                        TcTextTranslation.ArabizingFormText("موجب", 4), 0));
            Format.Add(FormatResult.positiveNegative_negativeColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Negative_BackColor, Main.CurrentTheme.Negative_ForeColor,
                                                         TcTextTranslation.ArabizingFormText("سالب", 5), 0));
        }

        /// <summary>
        /// Positive sorts as 1 and negative as 0; -1 is reached only by a result outside this
        /// column's two.
        /// </summary>
        public override double GetCellSortingValue(Common.FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == Common.FormatResult.positiveNegative_positiveColor)
                return 1;
            if (formatResult == Common.FormatResult.positiveNegative_negativeColor)
                return 0;
            return -1;
        }

        /// <summary>
        /// Here 0 means negative, not neutral, and -1 has no mapping: a DoubleValue of -1 returns
        /// null.
        /// </summary>
        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
                return null;

            double _value = fieldInfo.DoubleValue;
            if (_value == 1)
                return FormatResult.positiveNegative_positiveColor;
            else if (_value == 0)
                return FormatResult.positiveNegative_negativeColor;

            return null;
        }
    }

    // ichemoko CloudColor positive negative
    public class cls_Ichemoko_CloudColor_DynamicReportInfo : DynamicReportInfo
    {
        /// <summary>
        /// Same layout as the positive/negative column, with different second arguments to
        /// ArabizingFormText.
        /// </summary>
        public cls_Ichemoko_CloudColor_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>();
            Format.Add(FormatResult.cloudColor_positiveColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Positive_BackColor, Main.CurrentTheme.Positive_ForeColor,
                                                        TcTextTranslation.ArabizingFormText("موجب", 6), 0));
            Format.Add(FormatResult.cloudColor_negativeColor, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Negative_BackColor, Main.CurrentTheme.Negative_ForeColor,
                                                         TcTextTranslation.ArabizingFormText("سالب", 7), 0));
        }

        public override double GetCellSortingValue(Common.FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == Common.FormatResult.cloudColor_positiveColor)
                return 1;
            if (formatResult == Common.FormatResult.cloudColor_negativeColor)
                return 0;
            return -1;
        }

        /// <summary>
        /// 1 is positive, 0 negative; any other value gives null.
        /// </summary>
        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
                return null;

            double _value = fieldInfo.DoubleValue;
            if (_value == 1)
                return FormatResult.cloudColor_positiveColor;
            else if (_value == 0)
                return FormatResult.cloudColor_negativeColor;

            return null;
        }
    }

    public class cls_OverBought_OverSold_DynamicReportInfo : DynamicReportInfo
    {
        /// <summary>
        /// The oversold result takes the positive theme colors and overbought the negative ones;
        /// the middle result has no text.
        /// </summary>
        public cls_OverBought_OverSold_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>();
            Format.Add(FormatResult.overBoughtOverSold_oversold, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Positive_BackColor, Main.CurrentTheme.Positive_ForeColor,
                                                        TcTextTranslation.ArabizingFormText("تشبع بيع", 2), 0));
            Format.Add(FormatResult.overBoughtOverSold_overbought, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Negative_BackColor, Main.CurrentTheme.Negative_ForeColor,
                                                         TcTextTranslation.ArabizingFormText("تشبع شراء", 3), 0));
            // Value = 0
            Format.Add(FormatResult.overBoughtOverSold_amphlitude, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.ColorPicker_default_BackColor,
                                                         Main.CurrentTheme.ColorPicker_default_ForeColor, string.Empty, 0));
        }

        /// <summary>
        /// The scale runs the other way from the signal column: -1 is oversold and 1 overbought,
        /// while 0 is the middle result.
        /// </summary>
        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
                return null;

            double _value = fieldInfo.DoubleValue;
            if (_value == -1)
                return FormatResult.overBoughtOverSold_oversold;
            else if (_value == 0)
                return FormatResult.overBoughtOverSold_amphlitude;
            else if (_value == 1)
                return FormatResult.overBoughtOverSold_overbought;

            return null;
        }

        /// <summary>
        /// Oversold 1, overbought 0 and the middle result -1, so in descending order the middle
        /// result comes after overbought.
        /// </summary>
        public override double GetCellSortingValue(Common.FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == Common.FormatResult.overBoughtOverSold_oversold)
                return 1;
            if (formatResult == Common.FormatResult.overBoughtOverSold_overbought)
                return 0;
            return -1;
        }

        /// <summary>
        /// Blanks the cell text for the middle result only.
        /// </summary>
        public override string GetCellValue(Common.FormatResult formatResult, string value)
        {
            if (formatResult == Common.FormatResult.overBoughtOverSold_amphlitude)
                return null;
            return value;
        }
    }

    /// <summary>
    /// Plain numeric column: no result-based formatting, and sorting follows the parsed value.
    /// </summary>
    public class cls_Close_DynamicReportInfo : DynamicReportInfo
    {
        public override double GetCellSortingValue(Common.FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            return ConversionUtils.ToDouble_WithHandlingSpecificValues(value);
        }

        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            // Every input gives the same result, whatever the symbol or field.
            return Common.FormatResult.buySell_notDefine;
        }

        public override DynamicCellInfo GetDynamicCellInfo(FormatResult formatResult, bool isSupportResistance)
        {
            // Returns no cell info for any result.
            return null;
        }
    }

    // moving average
    public class cls_MovingAverage_DynamicReportInfo : DynamicReportInfo
    {
        //Moving Average close-MA
        private Dictionary<FormatResult, DynamicCellInfo> Format_closeMA;
        //Moving Average MA
        private Dictionary<FormatResult, DynamicCellInfo> Format_MA;

        /// <summary>
        /// Format_closeMA entries use the Color apply way with empty text, for the heat-map view;
        /// Format_MA entries use Text with labels, for the support/resistance view.
        /// </summary>
        public cls_MovingAverage_DynamicReportInfo()
        {
            Format_closeMA = new Dictionary<FormatResult, DynamicCellInfo>();
            Format_closeMA.Add(FormatResult.upDown_up, new DynamicCellInfo(FormattingTypeEnum.Color, Main.CurrentTheme.Positive_BackColor, Main.CurrentTheme.Negative_ForeColor, string.Empty, 0));
            Format_closeMA.Add(FormatResult.upDown_down, new DynamicCellInfo(FormattingTypeEnum.Color, Main.CurrentTheme.Negative_BackColor, Main.CurrentTheme.Negative_ForeColor, string.Empty, 0));

            Format_MA = new Dictionary<FormatResult, DynamicCellInfo>();
            Format_MA.Add(FormatResult.upDown_up, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Positive_BackColor, Main.CurrentTheme.Positive_ForeColor,
                                                        TcTextTranslation.ArabizingFormText("صاعد", 0), 0));
            Format_MA.Add(FormatResult.upDown_down, new DynamicCellInfo(FormattingTypeEnum.Text, Main.CurrentTheme.Negative_BackColor, Main.CurrentTheme.Negative_ForeColor,
                                                          TcTextTranslation.ArabizingFormText("هابط", 1), 0));
        }

        /// <summary>
        /// Without isSupportResistance the sort key is the heat-map value from the close price and
        /// this cell's value, or 0 when close is rejected; with it, up 1, down 0, other -1.
        /// </summary>
        public override double GetCellSortingValue(Common.FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (!isSupportResistance)
            {
                if (!IsValidValue(close))
                    return 0;

                var _close = ConversionUtils.ToDouble_WithHandlingSpecificValues(close);
                var _value = ConditionalFormattingService.PrepareValue(value);

                return TechnicalStrategyReportsService.GetHeatMapColorValue(_close, _value);
            }
            else
            {
                if (formatResult == Common.FormatResult.upDown_up)
                    return 1;
                if (formatResult == Common.FormatResult.upDown_down)
                    return 0;
                return -1;
            }
        }

        /// <summary>
        /// Reads the close price from the topic's full snapshot rather than from fieldInfo; a
        /// missing snapshot, a missing or empty close field, or a rejected close or cell value
        /// gives null.
        /// </summary>
        public override FormatResult? CalculateEquationResult(string topic, FieldInfo fieldInfo)
        {
            var snap = NumericalReportTopicService.Instance.GetFullSnapshot(topic);
            if (snap == null)
                return null;

            // The ContainsKey check keeps the indexer from throwing when the snapshot has no close
            // field.
            var fieldCloseInfo = snap.Fields.ContainsKey(TcConstants.FLD_ClosePrice) ? snap.Fields[TcConstants.FLD_ClosePrice] : null;
            if (fieldCloseInfo == null)
                return null;

            if (string.IsNullOrEmpty(fieldCloseInfo.OriginalValue))
                return null;

            if (!IsValidValue(fieldCloseInfo.OriginalValue) || !IsValidValue(fieldInfo.OriginalValue))
                return null;


            // _close holds the prepared value of this column's own field; the close price is
            // fieldCloseInfo.DoubleValue.
            var _close = ConditionalFormattingService.PrepareValue(fieldInfo.OriginalValue);
            // Example: close 10.5 with value 10.2 gives up; close 10.2 with value 10.2 gives down,
            // since equality falls through to down.
            if (fieldCloseInfo.DoubleValue > _close)
                return FormatResult.upDown_up;
            return FormatResult.upDown_down;
        }

        public override DynamicCellInfo GetDynamicCellInfo(FormatResult formatResult, bool isSupportResistance)
        {
            // formatResult must be upDown_up or upDown_down; any other key makes the dictionary
            // indexer throw KeyNotFoundException.
            return (isSupportResistance) ? Format_MA[formatResult] : Format_closeMA[formatResult];
        }

        public override Color GetCellBackColor(DynamicCellInfo dynamicCellInfo, bool isSupportResistance, object cellValue)
        {
            if (!isSupportResistance)
            {
                // In heat-map mode the cell value itself is turned into an int for
                // GetHeatMapColor; Convert.ToInt32 rounds a double to the nearest integer with
                // halves going to the even one, so 2.5 becomes 2 and 3.5 becomes 4.
                int value = Convert.ToInt32(cellValue);
                return TechnicalStrategyReportsService.GetHeatMapColor(value);
            }
            else
                return dynamicCellInfo.BackColorValue;
        }
    }

    /// <summary>
    /// Formatting for one FormatResult; the classes above set ApplyWay to Text for labelled entries
    /// and Color for the label-free heat-map entries.
    /// </summary>
    public class DynamicCellInfo
    {
        public Color BackColorValue { get; set; }
        public Color ForeColorValue { get; set; }
        public string TextValue { get; set; }
        public int ImageIndex { get; set; }
        public FormattingTypeEnum ApplyWay { get; set; }

        /// <summary>
        /// Arguments come in the order apply way, back color, fore color, text, image index; every
        /// entry built in this file passes image index 0.
        /// </summary>
        public DynamicCellInfo(FormattingTypeEnum applyWay, Color backColor, Color foreColor, string textValue, int imageIndex)
        {
            ApplyWay = applyWay;
            BackColorValue = backColor;
            ForeColorValue = foreColor;
            TextValue = textValue;
            ImageIndex = imageIndex;
        }
    }
}
