/*
 * A financial streamer for one market that hands its connection, logging and heartbeat delegates
 * to GeneralPurposeStreamer. Its only static subscription is the single key "Live Session Code",
 * with no topic service attached.
 */
using Common;
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.DataStreaming.Streamers
{
    internal class DataStreamerLiveSessionMarsas : GeneralPurposeStreamer
    {
        public override StreamerType Type { get { return StreamerType.Financial; } }

        public DataStreamerLiveSessionMarsas(string market, StreamHubConnectionDelegate connectionChangeDelegate, StreamHubLoggingDelegate connectionLogDelegate, StreamHubHeartBeatDelegate heartBeatDelegate)
            : base(market, connectionChangeDelegate, connectionLogDelegate, heartBeatDelegate)
        {
        }

        public override void SubscribeStaticTopics()
        {
            Dictionary<string, ITopicService> liveTopicss = new Dictionary<string, ITopicService>();
            liveTopicss.Add("Live Session Code", null);

            AddSubscription(liveTopicss);
        }
    }
}
