/*
 * Serializable page settings: money and volume min/max pairs, a duration and an IdentifyAll flag;
 * nothing enforces that a minimum stays below its maximum.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsCumulatedMeasurmentPageProperties
    {
        public double MinMoney { get; set; }
        public double MaxMoney { get; set; }
        public int MinVolume { get; set; }
        public int MaxVolume { get; set; }
        public int Duration { get; set; }
        public bool IdentifyAll { get; set; }
    }
}
