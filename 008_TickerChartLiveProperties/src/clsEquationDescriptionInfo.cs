/*
 * Models the equation behind an alert: a base of operands and an operation, with subclasses adding
 * what each alert kind needs, such as a filter id, an indicator function with its parameters on a
 * chart, or a drawn trend line with its points. Function parameters and chart indicators refer to
 * series by base and full name through ChartSeriesInfo.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsEquationDescriptionInfo
    {
        public List<string> Operands { get; set; }

        public string Operation { get; set; }

        public clsEquationDescriptionInfo()
        {
            // Starts empty so operands can be added without a null check; every subclass runs this
            // constructor too.
            Operands = new List<string>();
        }
    }

    /// <summary>
    /// Adds no members; the subclass type alone tells order and normal alerts apart.
    /// </summary>
    [Serializable]
    public class OrderAlertEquation : clsEquationDescriptionInfo
    {
    }

    [Serializable]
    public class NormalAlertEquation : clsEquationDescriptionInfo
    {
    }

    [Serializable]
    public class FilterAlertEquation : clsEquationDescriptionInfo
    {
        public string FilterId { get; set; }

        public bool AlertOnEnter { get; set; }
    }

    [Serializable]
    public class TechnicalAlertEquation : clsEquationDescriptionInfo
    {
        public string FunctionName { get; set; }

        public string FunctionEquation { get; set; }

        public string ChartGuid { get; set; }

        public string Symbol { get; set; }

        /// <summary>
        /// Interval, IntervalRepeat and Period mirror the same fields in TrendAlertEquation.
        /// </summary>
        public EnumIntervals Interval { get; set; }

        public int IntervalRepeat { get; set; }

        public EnumPeriods Period { get; set; }

        public List<cls_FunctionParameterInfo> FunctionParameters { get; set; }

        public TechnicalAlertEquation()
        {
            // Only the parameter list is created; the string fields stay null until set.
            FunctionParameters = new List<cls_FunctionParameterInfo>();
        }
    }

    [Serializable]
    public class TrendAlertEquation : clsEquationDescriptionInfo
    {
        public string DrawingID { get; set; }

        public string DrawingType { get; set; }

        public string DrawingInitMethod { get; set; }

        public DateTime Date1 { get; set; }

        public DateTime Date2 { get; set; }

        public double Price1 { get; set; }

        public double Price2 { get; set; }

        public bool ExtendLeft { get; set; }

        public bool ExtendRight { get; set; }

        public bool IsPointFliped { get; set; }

        public bool Logarithmic { get; set; }

        public string ChartGuid { get; set; }

        public string Symbol { get; set; }

        public EnumIntervals Interval { get; set; }

        public int IntervalRepeat { get; set; }

        public EnumPeriods Period { get; set; }

        /// <summary>
        /// Not initialized, so both arrays are null until assigned; nothing here keeps their
        /// lengths equal.
        /// </summary>
        public DateTime[] ControlPointsDates { get; set; }

        public double[] ControlPointsPrices { get; set; }

        public bool UseSplit { get; set; }

        public double Split { get; set; }
    }

    [Serializable]
    public class cls_FunctionParameterInfo
    {
        public FunctionParamterType ParamterType { get; set; }

        public string Name { get; set; }

        public string Caption { get; set; }

        public bool IsIndicatorValueUsed { get; set; }

        public string IndicatorName { get; set; }

        public string SeriesFullName { get; set; }

        public string SeriesBaseName { get; set; }

        public decimal IndicatorValue { get; set; }

        public decimal NumericValue { get; set; }

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public List<string> Indicators { get; set; }

        public List<ChartSeriesInfo> Series { get; set; }

        public cls_FunctionParameterInfo()
        {
            // Defaults to the whole decimal range, so a new parameter has no effective bounds
            // until MinValue and MaxValue are narrowed.
            MinValue = decimal.MinValue;
            MaxValue = decimal.MaxValue;
            Indicators = new List<string>();
            Series = new List<ChartSeriesInfo>();
        }

        /// <summary>
        /// Copies every field of the source; a null source, or a source with null lists, throws.
        /// </summary>
        public cls_FunctionParameterInfo(cls_FunctionParameterInfo tmpParameterInfo)
        {
            ParamterType = tmpParameterInfo.ParamterType;
            Name = tmpParameterInfo.Name;
            Caption = tmpParameterInfo.Caption;
            IsIndicatorValueUsed = tmpParameterInfo.IsIndicatorValueUsed;
            IndicatorName = tmpParameterInfo.IndicatorName;
            SeriesBaseName = tmpParameterInfo.SeriesBaseName;
            SeriesFullName = tmpParameterInfo.SeriesFullName;
            IndicatorValue = tmpParameterInfo.IndicatorValue;
            MinValue = tmpParameterInfo.MinValue;
            MaxValue = tmpParameterInfo.MaxValue;
            NumericValue = tmpParameterInfo.NumericValue;
            // New lists keep edits to one copy's lists apart from the other, but the
            // ChartSeriesInfo objects inside are shared, so changing a series changes it in both.
            Indicators = new List<string>(tmpParameterInfo.Indicators);
            Series = new List<ChartSeriesInfo>(tmpParameterInfo.Series);
        }
    }

    [Serializable]
    public class ChartIndicatorInfo
    {
        public string IndicatorBaseName { get; set; }

        public string IndicatorFullName { get; set; }

        public List<ChartSeriesInfo> Series { get; set; }

        public ChartIndicatorInfo()
        {
            // Starts empty so series can be added right away.
            Series = new List<ChartSeriesInfo>();
        }
    }

    [Serializable]
    public class ChartSeriesInfo
    {
        public string SeriesBaseName { get; set; }

        public string SeriesFullName { get; set; }
    }
}
