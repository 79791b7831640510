using System;

namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// One subscribed topic, watched for its first snapshot: when it was asked for, and when (if
    /// yet) the snapshot came.
    /// </summary>
    public class TrackedTopic
    {
        public DateTime SubscriptionRequestTime { get; private set; }

        public DateTime? SnapShotReceivededTime { get; set; }

        public TrackedTopic()
        {
            SubscriptionRequestTime = DateTime.Now;
        }
    }
}
