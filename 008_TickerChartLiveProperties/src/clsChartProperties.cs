using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings of a chart window: the symbol, interval and period it shows, the chart's drawings
    /// and indicators (ChartPersistor, from the template settings), the chart control's look
    /// (ChartControlProperties) and the toolbar switches. A new instance takes its interval and
    /// period from the chart defaults of clsChartGlobaleProperties. The four strings of the older
    /// chart format (DefaultFormulas and AreaPercent, from the template settings, with
    /// TechnicalDrawingsXml and NewFormatIndicators) are read from old files but never written.
    /// </summary>
    [Serializable]
    public class clsChartProperties : clsTemplateProperties
    {
        public clsChartProperties()
        {
            Symbol = "";
            Title = "";
            Interval = clsChartGlobaleProperties.DefaultInterval;
            IntervalRepeat = clsChartGlobaleProperties.IntervalRepeat;
            Period = clsChartGlobaleProperties.DefaultPeriod;
            CustomPeriodStartDate = DateTime.Today;
            CustomPeriodEndDate = DateTime.Today;
        }

        public AutoLinkColor AutoLink { get; set; }
        public string Symbol { get; set; }
        public string Title { get; set; }
        public EnumIntervals Interval { get; set; }
        public int IntervalRepeat { get; set; }
        public EnumPeriods Period { get; set; }
        public DateTime CustomPeriodStartDate { get; set; }
        public DateTime CustomPeriodEndDate { get; set; }
        public clsChartControlProperties ChartControlProperties { get; set; }
        public float ExtendRatio { get; set; }
        public bool PriceLine { get; set; }
        public bool MoveChart { get; set; }
        public bool MarketDepthShown { get; set; }
        public bool MagnetActive { get; set; }
        public bool CrossHair { get; set; }
        public bool SyncTechnicalDrawingsAndCrossHair { get; set; }
        public string TechnicalDrawingsXml { get; set; }
        public string NewFormatIndicators { get; set; }

        public bool ShouldSerializeTechnicalDrawingsXml()
        {
            return false;
        }

        public bool ShouldSerializeNewFormatIndicators()
        {
            return false;
        }
    }
}
