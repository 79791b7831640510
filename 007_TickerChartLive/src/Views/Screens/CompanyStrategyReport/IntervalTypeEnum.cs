namespace TickerChartLive.Views.Screens.CompanyStrategyReport
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The report intervals. Each description is the interval's name as the technical strategy
    /// intervals give it, which is the string the live messages carry.
    /// </summary>
    public enum IntervalTypeEnum
    {
        [Description("1")]
        IntradayMinute
    }

    public static class IntervalTypeEnumExtensions
    {
        /// <summary>The value's Description attribute, or its name when it has none.</summary>
        public static string ToDescriptionString(this IntervalTypeEnum value)
        {
            var attributes = (DescriptionAttribute[])typeof(IntervalTypeEnum).GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
