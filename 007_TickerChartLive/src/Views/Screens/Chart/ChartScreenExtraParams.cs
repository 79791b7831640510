/*
 * Holds the settings used to open a live chart screen for a company, in two variants that share
 * the same base screen parameters. The plain variant fills its interval, period and interval
 * repeat from global chart defaults. The indicators variant instead carries a list of column
 * names, an interval string and an indicators source. Both stamp the same screen type and feature
 * type, and both have a convenience constructor that sets the company symbol after the defaults.
 */
using Common;
using System.Collections.Generic;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Chart
{

    /// <summary>
    /// Typed interval, period and persistor settings for opening a live chart, with defaults taken
    /// from the global chart properties.
    /// </summary>
    public class ChartScreenParams : CompanyDockableScreenParams
    {
        private TickerChartLive_Properties.EnumIntervals _Interval;
        private int _IntervalRepeat;
        private TickerChartLive.Services.ChartPeriods.PeriodInfo _Period;
        private clsChartPersistor _ChartPersistor;
        private float _ExtendRatio;

        public TickerChartLive_Properties.EnumIntervals Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        public int IntervalRepeat
        {
            get { return _IntervalRepeat; }
            set { _IntervalRepeat = value; }
        }

        public TickerChartLive.Services.ChartPeriods.PeriodInfo Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        public TickerChartLive_Properties.clsChartPersistor ChartPersistor
        {
            get { return _ChartPersistor; }
            set { _ChartPersistor = value; }
        }

        public float ExtendRatio
        {
            get { return _ExtendRatio; }
            set { _ExtendRatio = value; }
        }

        /// <summary>
        /// Each new instance copies the current global defaults, so later changes to those globals
        /// do not affect parameters already built. ExtendRatio starts at zero.
        /// </summary>
        public ChartScreenParams()
            : base()
        {
            this.ScreenType = TickerChartLive.Services.Screens.ScreenType.ChartLive;
            this.FeatureType = FeatureType.ChartingEngine;

            this.Interval = clsChartGlobaleProperties.DefaultInterval;
            // The default period is wrapped in a new PeriodInfo, so each parameter object gets its
            // own instance.
            this.Period = new PeriodInfo(clsChartGlobaleProperties.DefaultPeriod);
            this.IntervalRepeat = clsChartGlobaleProperties.IntervalRepeat;
            this.ExtendRatio = 0;
        }

        /// <summary>
        /// Chaining to the parameterless constructor applies all defaults first, and only then
        /// overrides the symbol.
        /// </summary>
        public ChartScreenParams(string companySymbol)
            : this()
        {
            this.CompanySymbol = companySymbol;
        }
    }


    /// <summary>
    /// Unlike ChartScreenParams, the interval here is a plain string. Source keeps its default
    /// value unless a caller sets it.
    /// </summary>
    public class ChartScreenParamsWithIndicators : CompanyDockableScreenParams
    {
        private List<string> _Columns;
        private string _Interval;
        private IndicatorsSource _Source;

        public List<string> Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }

        public string Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        public IndicatorsSource Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        public ChartScreenParamsWithIndicators()
            : base()
        {
            this.ScreenType = TickerChartLive.Services.Screens.ScreenType.ChartLive;
            this.FeatureType = FeatureType.ChartingEngine;

            // Columns starts as an empty list rather than null, so callers can add indicator names
            // straight away.
            this.Columns = new List<string>();
        }

        public ChartScreenParamsWithIndicators(string companySymbol)
            : this()
        {
            this.CompanySymbol = companySymbol;
        }
    }

}
