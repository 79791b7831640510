
/*
 * Describes one chart interval as a unit and repeat count, plus a flag marking user-added ones.
 * Key, for example "Intraday_5", and Equals both use only the unit and repeat, so a custom and a
 * built-in entry with the same values count as the same interval.
 */
namespace TickerChartLive.Services.ChartIntervals
{
    public class IntervalInfo
    {
        public TickerChartLive_Properties.EnumIntervals Interval { get; set; }
        public int IntervalRepeat { get; set; }
        public bool IsCustomInterval { get; set; }

        public string Key => $"{Interval}_{IntervalRepeat}";

        public string IntervalCaption => IntervalPeriodMapper.MapIntervalToText(Interval, IntervalRepeat);

        public IntervalInfo(TickerChartLive_Properties.EnumIntervals interval, int intervalRepeat, bool isCustomInterval = false)
        {
            Interval = interval;
            IntervalRepeat = intervalRepeat;
            IsCustomInterval = isCustomInterval;
        }

        /// <summary>
        /// The XML reader starts from these values, one Intraday bar and not custom, then sets each
        /// field as its element is read.
        /// </summary>
        public IntervalInfo()
        {
            Interval = TickerChartLive_Properties.EnumIntervals.Intraday;
            IntervalRepeat = 1;
            IsCustomInterval = false;
        }

        public override bool Equals(object obj)
        {
            if (obj != null && typeof(IntervalInfo) == obj.GetType())
            {
                if (((IntervalInfo)obj).Interval == Interval)
                {
                    if (((IntervalInfo)obj).IntervalRepeat == IntervalRepeat)
                    {
                        return true;
                    }

                    return false;
                }
                
                return false;
            }

            return false;
        }
    }
}
