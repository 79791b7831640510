/*
 * A streamer reporting StreamerType.NumericalReport whose static subscription is a single fixed
 * topic rather than one built from the market abbreviation.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.DataStreaming.Streamers
{
    internal class NumericalReportStreamer : GeneralPurposeStreamer
    {
        public override StreamerType Type { get { return StreamerType.NumericalReport; } }

        public NumericalReportStreamer(string market, StreamHubConnectionDelegate connectionChangeDelegate, StreamHubLoggingDelegate connectionLogDelegate, StreamHubHeartBeatDelegate heartBeatDelegate) : base(market, connectionChangeDelegate, connectionLogDelegate, heartBeatDelegate)
        {
            bw.ajz.adtl();
        }

        /// <summary>
        /// Registers that one topic with no market part and no topic service, passed through the
        /// inherited AddSubscription.
        /// </summary>
        public override void SubscribeStaticTopics()
        {
            Dictionary<string, ITopicService> dictionary = new Dictionary<string, ITopicService>();
            dictionary.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60484352), null);
            AddSubscription(dictionary);
        }
    }
}
