
namespace TickerChartLive.Services.ChartIntervals
{
    /// <summary>
    /// Picks the default and maximum history length for a chart interval. The repeat value is in
    /// minutes for Intraday, and in units of the interval for the other kinds.
    /// </summary>
    public class PeriodRange
    {
        public TickerChartLive_Properties.EnumPeriods Default { get; set; }
        public TickerChartLive_Properties.EnumPeriods Max { get; set; }

        /// <summary>
        /// The branch order matters: 60 and 240 are tested before the divisible-by-15 rule, which
        /// would otherwise give them a 5-day default. For example, 45 minutes falls to the 15 rule,
        /// and 20 minutes falls to the 10-or-more rule.
        /// </summary>
        public PeriodRange(TickerChartLive_Properties.EnumIntervals interval, int intervalRepeat)
        {
            switch (interval)
            {
                case TickerChartLive_Properties.EnumIntervals.Intraday:
                    {
                        if (intervalRepeat == 60)
                        {
                            // Chart intraday 1 hour - default 1 day - max 1 year
                            Default = TickerChartLive_Properties.EnumPeriods.Period2;
                            Max = TickerChartLive_Properties.EnumPeriods.PeriodYear;
                        }
                        else if (intervalRepeat == 240)
                        {
                            // Chart intraday 4 hours - default 3 months - max 1 year
                            Default = TickerChartLive_Properties.EnumPeriods.Period3;
                            Max = TickerChartLive_Properties.EnumPeriods.PeriodYear;
                        }
                        else if (intervalRepeat % 15 == 0)
                        {
                            // Chart interval 15 minutes or more (divided by 15 with no remainder) - default 5 days - max 1 year
                            Default = TickerChartLive_Properties.EnumPeriods.Period5;
                            Max = TickerChartLive_Properties.EnumPeriods.PeriodYear;
                        }
                        else if (intervalRepeat >= 10)
                        {
                            // Chart interval 10 minutes or more (not divided by 15) - default 5 days - max 3 months
                            Default = TickerChartLive_Properties.EnumPeriods.Period5;
                            Max = TickerChartLive_Properties.EnumPeriods.Period3;
                        }
                        else
                        {
                            // Chart interval 5 minutes or 1 minute - default 1 day - max 3 months
                            Default = TickerChartLive_Properties.EnumPeriods.Period1;
                            Max = TickerChartLive_Properties.EnumPeriods.Period3;
                        }
                        break;
                    }
                case TickerChartLive_Properties.EnumIntervals.Daily:
                    {
                        // The thresholds are strict, so a repeat of 31 days falls to the next
                        // branch and 7 days falls to the last one.
                        if (intervalRepeat > 31)
                        {
                            // Chart interval more than a month - default 2 years - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period2Years;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        else if (intervalRepeat > 7)
                        {
                            // Chart interval more than a week - default 6 months - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period6;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        else
                        {
                            // Chart 1 day or 5 days - default 1 year - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period1Year;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        break;
                    }

                case TickerChartLive_Properties.EnumIntervals.Weekly:
                    {
                        if (intervalRepeat >= 4)
                        {
                            // Chart interval 4 weeks or more - default 2 years - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period2Years;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        else if (intervalRepeat > 1)
                        {
                            // Chart interval 2 or 3 weeks - default 6 months - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period6;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        else
                        {
                            // Chart interval 1 week - default 1 year - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period1Year;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        break;
                    }

                case TickerChartLive_Properties.EnumIntervals.Monthly:
                    {
                        if (intervalRepeat > 1)
                        {
                            // Chart interval more than a month - default 2 years - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period2Years;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        else
                        {
                            // Chart interval 1 month - default 6 months - max 20 years
                            Default = TickerChartLive_Properties.EnumPeriods.Period6;
                            Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        }
                        break;
                    }

                case TickerChartLive_Properties.EnumIntervals.Quarterly:
                    {
                        Default = TickerChartLive_Properties.EnumPeriods.Period2Years;
                        Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        break;
                    }

                // YearHalf and any interval without its own case get 20 years for both the default
                // and the maximum.
                default:
                    {
                        Default = TickerChartLive_Properties.EnumPeriods.Period20years;
                        Max = TickerChartLive_Properties.EnumPeriods.Period20years;
                        break;
                    }
            }
        }
    }
}
