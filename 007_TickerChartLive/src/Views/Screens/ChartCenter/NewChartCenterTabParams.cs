/*
 * Carries the settings for opening a chart in a new chart center tab: symbol, interval and its
 * repeat count, period, dates, auto link color and optional docking placement. Every property has
 * a private setter, so values are fixed at construction. The constructors chain: the symbol-only
 * one fills global defaults, the next overrides the interval, repeat and period, and the last one
 * also adds docking placement.
 */
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive_Properties;
using Newtonsoft.Json;
using TickerChartDocking.Docking;

namespace TickerChartLive.Views.Screens.ChartCenter
{
    public class NewChartCenterTabParams
    {
        #region Properties

        private string _CompanySymbol;

        public string CompanySymbol
        {
            get { return _CompanySymbol; }
            private set { _CompanySymbol = value; }
        }

        private EnumIntervals _Interval;

        public EnumIntervals Interval
        {
            get { return _Interval; }
            private set { _Interval = value; }
        }

        private int _IntervalRepeat;

        public int IntervalRepeat
        {
            get { return _IntervalRepeat; }
            private set { _IntervalRepeat = value; }
        }

        private PeriodInfo _PeriodInfo;

        public PeriodInfo PeriodInfo
        {
            get { return _PeriodInfo; }
            private set { _PeriodInfo = value; }
        }

        private System.DateTime _StartDate;

        public System.DateTime StartDate
        {
            get { return _StartDate; }
            private set { _StartDate = value; }
        }

        private System.DateTime _EndDate;

        public System.DateTime EndDate
        {
            get { return _EndDate; }
            private set { _EndDate = value; }
        }

        private AutoLinkColor _AutoLink;

        public AutoLinkColor AutoLink
        {
            get { return _AutoLink; }
            private set { _AutoLink = value; }
        }
        private NewChartCenterTabDockingParams _DockingParams;

        public NewChartCenterTabDockingParams DockingParams
        {
            get { return _DockingParams; }
            private set { _DockingParams = value; }
        }
        #endregion

        #region Init

        /// <summary>
        /// Takes interval, repeat and period from clsChartGlobaleProperties and sets auto link to
        /// None. DockingParams stays null unless the docking constructor is used.
        /// </summary>
        public NewChartCenterTabParams(string companySymbol)
        {
            Interval = clsChartGlobaleProperties.DefaultInterval;
            IntervalRepeat = clsChartGlobaleProperties.IntervalRepeat;
            PeriodInfo = new PeriodInfo(clsChartGlobaleProperties.DefaultPeriod);
            AutoLink = AutoLinkColor.None;
            CompanySymbol = companySymbol;
        }

        /// <summary>
        /// Runs the symbol constructor first and then overwrites its defaults; a null periodInfo
        /// replaces the default period with null.
        /// </summary>
        public NewChartCenterTabParams(string companySymbol, EnumIntervals interval, int intervalRepeat, PeriodInfo periodInfo)
            : this(companySymbol)
        {
            Interval = interval;
            IntervalRepeat = intervalRepeat;
            PeriodInfo = periodInfo;
        }

        /// <summary>
        /// Adds docking placement on top of the four-argument constructor; a null dockingParams
        /// leaves DockingParams null, the same as the shorter constructors.
        /// </summary>
        public NewChartCenterTabParams(string companySymbol, EnumIntervals interval, int intervalRepeat, PeriodInfo periodInfo , NewChartCenterTabDockingParams dockingParams)
            : this(companySymbol, interval, intervalRepeat, periodInfo)
        {
            DockingParams = dockingParams;
        }

        #endregion
    }
}
