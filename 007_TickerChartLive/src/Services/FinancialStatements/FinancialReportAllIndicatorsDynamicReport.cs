/*
 * Builds a fixed set of conditional formatting rules for the all-indicators financial report and
 * hands them out by column key. The constructor fills the map once and reads its colours from
 * Main.CurrentTheme at that moment, so a later theme change is not reflected until a new instance
 * is made. Lookups for unknown columns return null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Services.ConditionalFormatting;
using ConversionUtils = Common.ConversionUtils;
using Common;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Services.FinancialStatements
{
    public class FinancialReportAllIndicatorsDynamicReport
    {
        #region Fields (1) 

        private Dictionary<string, ConditionalFormattingInfo> _conditionalFormatsByColumn;

        #endregion Fields 

        #region Constructors (1) 

        public FinancialReportAllIndicatorsDynamicReport()
        {
            _conditionalFormatsByColumn = new Dictionary<string, ConditionalFormattingInfo>();
            InitDynamicReport();
        }

        #endregion Constructors 

        #region Methods (2) 

        private void InitDynamicReport()
        {
            // Two rules share one rule set: values at or below 0, and values above 50; a value
            // such as 25 matches neither and keeps its normal look.
            ConditionalFormattingInfo fieldCondFormatInfo = new ConditionalFormattingInfo();
            fieldCondFormatInfo.ConditionalFormats = new List<FormatInfo>();
            FormatInfo format1 = new FormatInfo();
            format1.ConditionType = ConditionTypeEnum.LessEqual;
            format1.ConditionValue1 = "0";
            format1.ConditionValue2 = "";
            format1.ApplyWay = FormattingTypeEnum.Text;
            format1.BackColorValue = Main.CurrentTheme.ColorPicker_default_BackColor;
            format1.ForeColorValue = Main.CurrentTheme.FinancialReport_LessEqualToZero_ForeColor;
            format1.TextValue = TcTextTranslation.ArabizingFormText("باللون الأحمر", 21);
            format1.ImageIndex = -1;
            fieldCondFormatInfo.ConditionalFormats.Add(format1);
            FormatInfo format2 = new FormatInfo();
            format2.ConditionType = ConditionTypeEnum.GreaterThan;
            format2.ConditionValue1 = "50";
            format2.ConditionValue2 = "";
            format2.ApplyWay = FormattingTypeEnum.Text;
            format2.BackColorValue = Main.CurrentTheme.ColorPicker_default_BackColor;
            format2.ForeColorValue = Main.CurrentTheme.FinancialReport_Above50Color_ForeColor;
            format2.TextValue = TcTextTranslation.ArabizingFormText("باللون الأخضر", 20);
            format2.ImageIndex = -1;
            fieldCondFormatInfo.ConditionalFormats.Add(format2);
            // The same ConditionalFormattingInfo instance is registered for both keys, so editing
            // its rules through one column changes the other too.
            _conditionalFormatsByColumn.Add("9", fieldCondFormatInfo);
            _conditionalFormatsByColumn.Add("1", fieldCondFormatInfo);
        }


        /// <summary>
        /// Returns null rather than throwing for a key with no rules, so callers must null-check
        /// before applying.
        /// </summary>
        public ConditionalFormattingInfo GetConditionalFormatForColumn(string colKey)
        {
            if (!_conditionalFormatsByColumn.ContainsKey(colKey))
            {
                return null;
            }
            return _conditionalFormatsByColumn[colKey];
        }


        #endregion Methods 
    }
}
