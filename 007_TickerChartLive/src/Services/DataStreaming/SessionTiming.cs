/*
 * Holds a session's local start time, stamped on construction, and an end time that stays null
 * until set.
 */
namespace TickerChartLive.Services.DataStreaming
{
    using System;

    internal class SessionTiming
    {
        public Nullable<DateTime> EndTime;
        public DateTime StartTime;

        public SessionTiming()
        {
            StartTime = DateTime.Now;
            EndTime = null;
        }
    }
}
