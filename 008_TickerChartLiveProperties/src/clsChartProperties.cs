using System;
using System.Xml.Serialization;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings of a chart window: the symbol, interval and period it shows, the chart's drawings
    /// and indicators (ChartPersistor), the chart control's look (ChartControlProperties) and the
    /// toolbar switches. A new instance takes its interval and period from the chart defaults of
    /// clsChartGlobaleProperties. The four strings of the older chart format are read from old
    /// files but never written.
    /// </summary>
    [Serializable]
    public class clsChartProperties : clsTabProperties
    {
        private AutoLinkColor _AutoLink;
        private string _Symbol;
        private string _Title;
        private EnumIntervals _Interval;
        private int _IntervalRepeat;
        private EnumPeriods _Period;
        private DateTime _CustomPeriodStartDate;
        private DateTime _CustomPeriodEndDate;
        private clsChartPersistor _ChartPersistor;
        private clsChartControlProperties _ChartControlProperties;
        private float _ExtendRatio;
        private bool _PriceLine;
        private bool _MoveChart;
        private bool _MarketDepthShown;
        private bool _MagnetActive;
        private bool _CrossHair;
        private bool _SyncTechnicalDrawingsAndCrossHair;
        private string _TechnicalDrawingsXml;
        private string _NewFormatIndicators;
        private string _DefaultFormulas;
        private string _AreaPercent;

        public clsChartProperties()
        {
            Symbol = "";
            Title = "";
            Interval = clsChartGlobaleProperties.DefaultInterval;
            IntervalRepeat = clsChartGlobaleProperties.IntervalRepeat;
            Period = clsChartGlobaleProperties.DefaultPeriod;
            CustomPeriodStartDate = DateTime.Today;
            CustomPeriodEndDate = DateTime.Today;
            ChartPersistor = new clsChartPersistor();
        }

        public AutoLinkColor AutoLink
        {
            get { return _AutoLink; }
            set { _AutoLink = value; }
        }

        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public EnumIntervals Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        public int IntervalRepeat
        {
            get { return _IntervalRepeat; }
            set { _IntervalRepeat = value; }
        }

        public EnumPeriods Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        public DateTime CustomPeriodStartDate
        {
            get { return _CustomPeriodStartDate; }
            set { _CustomPeriodStartDate = value; }
        }

        public DateTime CustomPeriodEndDate
        {
            get { return _CustomPeriodEndDate; }
            set { _CustomPeriodEndDate = value; }
        }

        public clsChartPersistor ChartPersistor
        {
            get { return _ChartPersistor; }
            set { _ChartPersistor = value; }
        }

        public clsChartControlProperties ChartControlProperties
        {
            get { return _ChartControlProperties; }
            set { _ChartControlProperties = value; }
        }

        public float ExtendRatio
        {
            get { return _ExtendRatio; }
            set { _ExtendRatio = value; }
        }

        public bool PriceLine
        {
            get { return _PriceLine; }
            set { _PriceLine = value; }
        }

        public bool MoveChart
        {
            get { return _MoveChart; }
            set { _MoveChart = value; }
        }

        public bool MarketDepthShown
        {
            get { return _MarketDepthShown; }
            set { _MarketDepthShown = value; }
        }

        public bool MagnetActive
        {
            get { return _MagnetActive; }
            set { _MagnetActive = value; }
        }

        public bool CrossHair
        {
            get { return _CrossHair; }
            set { _CrossHair = value; }
        }

        public bool SyncTechnicalDrawingsAndCrossHair
        {
            get { return _SyncTechnicalDrawingsAndCrossHair; }
            set { _SyncTechnicalDrawingsAndCrossHair = value; }
        }

        public string TechnicalDrawingsXml
        {
            get { return _TechnicalDrawingsXml; }
            set { _TechnicalDrawingsXml = value; }
        }

        public bool ShouldSerializeTechnicalDrawingsXml()
        {
            return false;
        }

        public string NewFormatIndicators
        {
            get { return _NewFormatIndicators; }
            set { _NewFormatIndicators = value; }
        }

        public bool ShouldSerializeNewFormatIndicators()
        {
            return false;
        }

        public string DefaultFormulas
        {
            get { return _DefaultFormulas; }
            set { _DefaultFormulas = value; }
        }

        public bool ShouldSerializeDefaultFormulas()
        {
            return false;
        }

        public string AreaPercent
        {
            get { return _AreaPercent; }
            set { _AreaPercent = value; }
        }

        public bool ShouldSerializeAreaPercent()
        {
            return false;
        }
    }
}
