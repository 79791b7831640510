using System.Collections.Generic;

namespace TickerChartLive.Services.ADLine
{
    /// <summary>
    /// Parallel lists: index i of Date, Advance and Decline describe the same record, so all three
    /// must stay the same length.
    /// </summary>
    public class ADLineIndicatorInfo
    {
        public List<double> Date;
        public List<double> Advance;
        public List<double> Decline;

        public ADLineIndicatorInfo()
        {
            Date = new List<double>();
            Advance = new List<double>();
            Decline = new List<double>();
        }
    }
}
