/*
 * Holds the settings of one saved chart as a serializable set of plain properties on top of
 * clsProperties. These are the symbol, a period choice with an optional custom start and end date,
 * an interval with a repeat count, an extend ratio and a chart persistor object. Each accessor
 * only reads or writes its backing field, with no checks.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class ICHRFile : clsProperties
    {
        string _Symbol;

        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        EnumPeriods _Period;

        public EnumPeriods Period
        {
            get { return _Period; }
            set { _Period = value; }
        }

        /// <summary>
        /// Starts at DateTime.MinValue, as does the end date, until a caller assigns it; nothing
        /// here checks that the start comes before the end.
        /// </summary>
        DateTime _CustomPeriodStartDate;

        public DateTime CustomPeriodStartDate
        {
            get { return _CustomPeriodStartDate; }
            set { _CustomPeriodStartDate = value; }
        }

        DateTime _CustomPeriodEndDate;

        public DateTime CustomPeriodEndDate
        {
            get { return _CustomPeriodEndDate; }
            set { _CustomPeriodEndDate = value; }
        }

        EnumIntervals _Interval;

        public EnumIntervals Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        /// <summary>
        /// Defaults to 0, and no minimum or maximum is enforced here.
        /// </summary>
        int _IntervalRepeat;

        public int IntervalRepeat
        {
            get { return _IntervalRepeat; }
            set { _IntervalRepeat = value; }
        }

        float _ExtendRatio;

        public float ExtendRatio
        {
            get { return _ExtendRatio; }
            set { _ExtendRatio = value; }
        }

        clsChartPersistor _ChartPersistor;

        public clsChartPersistor ChartPersistor
        {
            get { return _ChartPersistor; }
            set { _ChartPersistor = value; }
        }
    }
}
