/*
 * Builds the fixed list of chart periods the app offers, once per process, and gives that same
 * list to every caller. The first read of Instance runs the private constructor, which fills the
 * list through InitDefaultChartPeriods and AddChartPeriod. Later reads reuse the same instance and
 * list.
 */
using System.Collections.Generic;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.ChartPeriods
{
    internal class ChartPeriodsService
    {
        private static ChartPeriodsService instance;
        /// <summary>
        /// Filled once at construction. GetChartPeriods returns this list itself, so a change made
        /// by any caller is seen by all later callers.
        /// </summary>
        private List<PeriodInfo> ChartPeriods;
        public static ChartPeriodsService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ChartPeriodsService();
                }
                return instance;
            }
        }

        private ChartPeriodsService()
        {
            this.ChartPeriods = new List<PeriodInfo>();
            // Adds sixteen entries in the order written, and callers get them back in that order.
            InitDefaultChartPeriods();
        }

        private void InitDefaultChartPeriods()
        {
            AddChartPeriod(EnumPeriods.P1);
            AddChartPeriod(EnumPeriods.P2);
            AddChartPeriod(EnumPeriods.P3);
            AddChartPeriod(EnumPeriods.P4);
            AddChartPeriod(EnumPeriods.P5);
            AddChartPeriod(EnumPeriods.P6);
            AddChartPeriod(EnumPeriods.P7);
            AddChartPeriod(EnumPeriods.P8);
            AddChartPeriod(EnumPeriods.P9);
            AddChartPeriod(EnumPeriods.P10);
            AddChartPeriod(EnumPeriods.P11);
            AddChartPeriod(EnumPeriods.P12);
            AddChartPeriod(EnumPeriods.P13);
            AddChartPeriod(EnumPeriods.P14);
            AddChartPeriod(EnumPeriods.P15);
            AddChartPeriod(EnumPeriods.P17);
        }

        private void AddChartPeriod(EnumPeriods period)
        {
            // Uses the period-only constructor, so StartDate and EndDate of every default entry
            // stay at default(DateTime).
            var periodInfo = new PeriodInfo(period);
            ChartPeriods.Add(periodInfo);
        }

        public List<PeriodInfo> GetChartPeriods()
        {
            return ChartPeriods;
        }
    }
}
