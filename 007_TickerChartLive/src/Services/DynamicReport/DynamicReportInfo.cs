/*
 * Turns an indicator's raw field value into a status (satisfied, not satisfied, or none) and maps
 * that status to cell colours, text and a sort key for a dynamic report grid. A caller first calls
 * CalculateEquationResult for a symbol's field. When it gets a non-null result, it uses that
 * result with GetDynamicCellInfo, GetCellBackColor, GetCellValue and GetCellSortingValue. Each
 * concrete class differs only in the rule inside CalculateEquationResult and in the Format table
 * its constructor builds. The Format tables take their colours from the current theme.
 */
using Common;
using System.Collections.Generic;
using System.Drawing;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.TextTranslation;
using static ObtaRia.Main;

namespace TickerChartLive.Services.DynamicReport
{
    #region Dynamic report info classes

    /// <summary>
    /// Base for the per-indicator report rules; subclasses must fill Format in their constructor,
    /// because the virtual lookups here read it directly.
    /// </summary>
    public abstract class DynamicReportInfo
    {
        /// <summary>
        /// Maps each status a subclass can produce to the cell look for it; every subclass here
        /// adds exactly the Satisfied and NotSatisfied keys.
        /// </summary>
        protected Dictionary<FormatResult, DynamicCellInfo> Format;

        /// <summary>
        /// Returns a number the grid can sort cells by, given the status already computed for that
        /// cell.
        /// </summary>
        public abstract double GetCellSortingValue(FormatResult formatResult, string close, string value, bool isSupportResistance);

        /// <summary>
        /// Returns null when the field yields no status, so callers must check for null before
        /// using the result as a Format key.
        /// </summary>
        public abstract FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo);

        /// <summary>
        /// The default ignores the support/resistance flag and the cell value and uses the colour
        /// stored in the cell info.
        /// </summary>
        public virtual Color GetCellBackColor(DynamicCellInfo dynamicCellInfo, bool isSupportResistance, object cellValue)
        {
            return dynamicCellInfo.BackColorValue;
        }

        /// <summary>
        /// Looks the status up in Format; a status with no entry throws KeyNotFoundException, so
        /// only the two statuses the subclasses register may be passed.
        /// </summary>
        public virtual DynamicCellInfo GetDynamicCellInfo(FormatResult formatResult, bool isSupportResistance)
        {
            return Format[formatResult];
        }

        public virtual string GetCellValue(FormatResult formatResult, string value)
        {
            return value;
        }

        /// <summary>
        /// Any value ConversionUtils flags as a special symbol is treated as having no usable
        /// number, and every rule below then returns null.
        /// </summary>
        public static bool IsValidValue(string value)
        {
            return !ConversionUtils.IsValueSpecialSymbol(value);
        }
    }

    /// <summary>
    /// Text-style rule: the cell shows a translated label as well as positive or negative theme
    /// colours, instead of colour alone.
    /// </summary>
    public class cls_IndicatorStatus_PositiveNegative_DynamicReportInfo : DynamicReportInfo
    {
        public cls_IndicatorStatus_PositiveNegative_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>
            {
                {
                    FormatResult.Satisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Text, CurrentTheme.Positive_BackColor,
                        CurrentTheme.Positive_ForeColor, TcTextTranslation.ArabizingFormText("ايجابي", 4), 0)
                },
                {
                    FormatResult.NotSatisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Text, CurrentTheme.Negative_BackColor,
                        CurrentTheme.Negative_ForeColor, TcTextTranslation.ArabizingFormText("سلبي", 5), 0)
                }
            };
        }

        /// <summary>
        /// The sort key depends only on the status: Satisfied sorts as 1, NotSatisfied as 0, and
        /// any other FormatResult as -1, so positive cells sort above negative ones.
        /// </summary>
        public override double GetCellSortingValue(FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == FormatResult.Satisfied)
            {
                return 1;
            }
            if (formatResult == FormatResult.NotSatisfied)
            {
                return 0;
            }
            return -1;
        }

        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
            {
                return null;
            }

            var textValue = fieldInfo.DoubleValue;
            // Only exact values count: 1 gives Satisfied and 0 gives NotSatisfied; any other
            // number, such as 0.5 or 2, gives null and the cell gets no status.
            if (textValue == 1)
            {
                return FormatResult.Satisfied;
            }
            return textValue == 0 ? FormatResult.NotSatisfied : null;
        }
    }

    /// <summary>
    /// Colour-only rule (empty text) that marks values at or above 50 as positive.
    /// </summary>
    public class cls_IndicatorStatus_PositiveOverThan50_DynamicReportInfo : DynamicReportInfo
    {
        public cls_IndicatorStatus_PositiveOverThan50_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>
            {
                {
                    FormatResult.Satisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Color, CurrentTheme.Positive_BackColor,
                        CurrentTheme.Positive_ForeColor, "", 0)
                },
                {
                    FormatResult.NotSatisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Color, CurrentTheme.Negative_BackColor,
                        CurrentTheme.Negative_ForeColor, "", 0)
                }
            };
        }

        public override double GetCellSortingValue(FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == FormatResult.Satisfied)
            {
                return 1;
            }
            if (formatResult == FormatResult.NotSatisfied)
            {
                return 0;
            }
            return -1;
        }

        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
            {
                return null;
            }

            // The bound is inclusive: 50 is Satisfied and 49.9 is NotSatisfied.
            return fieldInfo.DoubleValue >= 50
                ? FormatResult.Satisfied
                : FormatResult.NotSatisfied;
        }
    }

    /// <summary>
    /// Colour-only rule (empty text) that marks values below 50 as positive, the mirror of the
    /// over-50 rule.
    /// </summary>
    public class cls_IndicatorStatus_PositiveLessThan50_DynamicReportInfo : DynamicReportInfo
    {
        public cls_IndicatorStatus_PositiveLessThan50_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>
            {
                {
                    FormatResult.Satisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Color, CurrentTheme.Positive_BackColor,
                        CurrentTheme.Positive_ForeColor, "", 0)
                },
                {
                    FormatResult.NotSatisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Color, CurrentTheme.Negative_BackColor,
                        CurrentTheme.Negative_ForeColor, "", 0)
                }
            };
        }

        public override double GetCellSortingValue(FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == FormatResult.Satisfied)
            {
                return 1;
            }
            if (formatResult == FormatResult.NotSatisfied)
            {
                return 0;
            }
            return -1;
        }

        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
            {
                return null;
            }

            // The bound is strict: 49.9 is Satisfied but 50 itself is NotSatisfied, so 50 never
            // counts as positive under both rules at once.
            return fieldInfo.DoubleValue < 50
                ? FormatResult.Satisfied
                : FormatResult.NotSatisfied;
        }
    }

    /// <summary>
    /// Colour-only rule (empty text) that marks non-negative values as positive.
    /// </summary>
    public class cls_IndicatorStatus_PositiveOver0_DynamicReportInfo : DynamicReportInfo
    {
        public cls_IndicatorStatus_PositiveOver0_DynamicReportInfo()
        {
            Format = new Dictionary<FormatResult, DynamicCellInfo>
            {
                {
                    FormatResult.Satisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Color, CurrentTheme.Positive_BackColor,
                        CurrentTheme.Positive_ForeColor, "", 0)
                },
                {
                    FormatResult.NotSatisfied,
                    new DynamicCellInfo(FormattingTypeEnum.Color, CurrentTheme.Negative_BackColor,
                        CurrentTheme.Negative_ForeColor, "", 0)
                }
            };
        }

        public override double GetCellSortingValue(FormatResult formatResult, string close, string value, bool isSupportResistance)
        {
            if (formatResult == FormatResult.Satisfied)
            {
                return 1;
            }
            if (formatResult == FormatResult.NotSatisfied)
            {
                return 0;
            }
            return -1;
        }

        public override FormatResult? CalculateEquationResult(string symbol, FieldInfo fieldInfo)
        {
            if (!IsValidValue(fieldInfo.OriginalValue))
            {
                return null;
            }

            // Zero counts as Satisfied; only values below zero, such as -0.01, are NotSatisfied.
            return fieldInfo.DoubleValue >= 0
                ? FormatResult.Satisfied
                : FormatResult.NotSatisfied;
        }
    }

    #endregion
}
