/*
 * Describes one chart period: an EnumPeriods value, optional start and end dates, and a display
 * caption looked up from the period each time it is read. Equality always compares the period, and
 * compares the dates only when the period is Custom. This means preset periods match whatever
 * their dates are.
 */
using System;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.ChartPeriods
{
    public class PeriodInfo
    {
        public EnumPeriods Period { get; private set; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
        public string PeriodCaption
        {
            get
            {
                // Computed on every read, so it follows any change made through UpdatePeriod.
                return IntervalPeriodMapper.MapPeriodToText(Period);
            }
        }

        public PeriodInfo(EnumPeriods period, DateTime startDate, DateTime endDate)
        {
            this.Period = period;
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        public PeriodInfo(EnumPeriods period)
        {
            // The dates stay at default(DateTime); only the three-argument constructor sets them.
            this.Period = period;
        }

        /// <summary>
        /// The last year.
        /// </summary>
        public static PeriodInfo CreateAllYearPeriod()
        {
            return new PeriodInfo(EnumPeriods.OneYear);
        }

        /// <summary>
        /// The last three years.
        /// </summary>
        public static PeriodInfo Create3YearsPeriod()
        {
            return new PeriodInfo(EnumPeriods.ThreeYears);
        }

        /// <summary>
        /// Sets the period type.
        /// </summary>
        public void UpdatePeriod(EnumPeriods period)
        {
            // The dates are not touched, so switching to Custom keeps whatever dates the instance
            // already had.
            this.Period = period;
        }


        public override bool Equals(object obj)
        {
            // Checks for the exact runtime type, so an instance of a subclass never equals a
            // PeriodInfo.
            if (obj == null || typeof(PeriodInfo) != obj.GetType())
            {
                return false;
            }

            PeriodInfo periodInfo = (PeriodInfo)obj;

            // Check on period
            if (periodInfo.Period != this.Period)
            {
                return false;
            }

            // Check on dates
            if (periodInfo.Period == EnumPeriods.Custom)
            {
                if (periodInfo.StartDate != this.StartDate)
                {
                    return false;
                }
                if (periodInfo.EndDate != this.EndDate)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
