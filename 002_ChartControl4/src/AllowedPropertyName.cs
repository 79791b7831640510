/*
 * Gives each drawing property its key as a string constant, so that callers share one spelling
 * rather than typing the literal each time. Each value spells its own identifier exactly, so a key
 * can be read straight off its name. C# copies a const value into every caller when that caller is
 * compiled, so a changed value only reaches code that is rebuilt against it. The class holds no
 * state and no methods.
 */
namespace ChartControl4
{
    /// <summary>
    /// Names of the drawing properties that TechnicalDrawingDefaultsManager stores as defaults; each
    /// is the name of the property that AnalyzeObject reads from a drawing.
    /// </summary>
    public static class AllowedPropertyName
    {
        /// <summary>
        /// The order of these const fields has no effect on their values or on how they are used,
        /// so a new key can go anywhere in the list.
        /// </summary>
        public const string AlertNumberOfShows = "AlertNumberOfShows";
        public const string AlertTimeInterval = "AlertTimeInterval";
        public const string AnglesAndAngleValuesEnabled = "AnglesAndAngleValuesEnabled";
        public const string BarsMode = "BarsMode";
        public const string Blink = "Blink";
        public const string Brush = "Brush";
        public const string ComputePointValueAccordingToSeries = "ComputePointValueAccordingToSeries";
        public const string CustomXTShift = "CustomXTShift";
        public const string CustomXTValue = "CustomXTValue";
        public const string DisplayIndicatorParamsInTitle = "DisplayIndicatorParamsInTitle";
        public const string ExtendLeft = "ExtendLeft";
        public const string ExtendRight = "ExtendRight";
        public const string Font = "Font";
        public const string GannType = "GannType";
        public const string Intervals = "Intervals";
        public const string IsRibbonEnabled = "IsRibbonEnabled";
        public const string LowestHigh = "LowestHigh";
        public const string MultiLevelPriceAlertValue = "MultiLevelPriceAlertValue";
        public const string Normalize = "Normalize";
        public const string ParameterSet = "ParameterSet";
        public const string Pen = "Pen";
        public const string PenSet = "PenSet";
        /// <summary>
        /// The digit is part of each string, so every numbered key has to match its property name
        /// including the number.
        /// </summary>
        public const string Period1 = "Period1";
        public const string Period2 = "Period2";
        public const string Period3 = "Period3";
        /// <summary>
        /// PercentPoint1 to PercentPoint10 each pair with the PercentPointEnabled key of the same
        /// number below, ten pairs in all. Adding an eleventh point would need both strings.
        /// </summary>
        public const string PercentPoint1 = "PercentPoint1";
        public const string PercentPoint2 = "PercentPoint2";
        public const string PercentPoint3 = "PercentPoint3";
        public const string PercentPoint4 = "PercentPoint4";
        public const string PercentPoint5 = "PercentPoint5";
        public const string PercentPoint6 = "PercentPoint6";
        public const string PercentPoint7 = "PercentPoint7";
        public const string PercentPoint8 = "PercentPoint8";
        public const string PercentPoint9 = "PercentPoint9";
        public const string PercentPoint10 = "PercentPoint10";
        public const string PercentPointEnabled1 = "PercentPointEnabled1";
        public const string PercentPointEnabled2 = "PercentPointEnabled2";
        public const string PercentPointEnabled3 = "PercentPointEnabled3";
        public const string PercentPointEnabled4 = "PercentPointEnabled4";
        public const string PercentPointEnabled5 = "PercentPointEnabled5";
        public const string PercentPointEnabled6 = "PercentPointEnabled6";
        public const string PercentPointEnabled7 = "PercentPointEnabled7";
        public const string PercentPointEnabled8 = "PercentPointEnabled8";
        public const string PercentPointEnabled9 = "PercentPointEnabled9";
        public const string PercentPointEnabled10 = "PercentPointEnabled10";
        public const string PriceBase = "PriceBase";
        public const string PriceSource = "PriceSource";
        public const string RibbonWidth = "RibbonWidth";
        public const string Step = "Step";
        public const string StopLossPrice = "StopLossPrice";
        public const string TakeProfitLong = "TakeProfitLong";
        public const string TakeProfitShort = "TakeProfitShort";
        public const string TextHAlignment = "TextHAlignment";
        public const string TextVAlignment = "TextVAlignment";
        public const string TimeSpanDrawingAlignmentFormatType = "TimeSpanDrawingAlignmentFormatType";
        public const string TracingReactionEnabled = "TracingReactionEnabled";
        public const string TriggerOptionType = "TriggerOptionType";
        public const string VBarsColoringValue = "VBarsColoringValue";
        public const string VBarsColoringState = "VBarsColoringState";
        public const string VBarsInterval = "VBarsInterval";
        public const string VBarsMode = "VBarsMode";
        public const string VBarsStateBrushUp = "VBarsStateBrushUp";
        public const string VBarsStateBrushDown = "VBarsStateBrushDown";
        public const string XAlign = "XAlign";
        public const string YAlign = "YAlign";
        /// <summary>
        /// From here on the keys are not in sorted order. Check the whole list before adding a key,
        /// because two constants holding the same string compile without any warning.
        /// </summary>
        public const string Width = "Width";
        public const string Alpha = "Alpha";
        public const string Color = "Color";
        public const string DashStyle = "DashStyle";
        public const string HidePen = "HidePen";
        public const string CapWidth = "CapWidth";
        public const string CapHeight = "CapHeight";
        public const string CapFilled = "CapFilled";
        public const string BrushStyle = "BrushStyle";
        public const string XmlTextFont = "XmlTextFont";
        public const string TextBrush = "TextBrush";
        public const string Alignment = "Alignment";
        public const string LineAlignment = "LineAlignment";
        /// <summary>
        /// These Interval keys are separate from the plural Intervals key above. Each one is its
        /// own exact string.
        /// </summary>
        public const string IntervalType = "IntervalType";
        public const string IntervalMin = "IntervalMin";
        public const string IntervalMax = "IntervalMax";
        public const string IntervalEnabled = "IntervalEnabled";
        public const string IntervalMinutes = "IntervalMinutes";
        public const string IntervalHours = "IntervalHours";
        public const string IntervalDays = "IntervalDays";
        public const string IntervalWeeks = "IntervalWeeks";
        public const string IntervalMonths = "IntervalMonths";
        public const string AllowYear = "AllowYear";
        /// <summary>
        /// Inside this class the simple name Type binds to this string field, so any code placed
        /// here that needs System.Type must qualify it.
        /// </summary>
        public const string Type = "Type";
    }
}
