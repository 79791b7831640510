/*
 * A MarketStreamer whose only change is reporting StreamerType.Indicator, which makes
 * MarketStreamer count indicator subscriptions, rewrite indicator topics and require Indicators
 * authorization before it signals a connection.
 */
using System;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.DataStreaming.Streamers
{
    internal class IndicatorStreamer : MarketStreamer
    {
        public override StreamerType Type { get { return StreamerType.Indicator; } }

        public IndicatorStreamer(string market, StreamHubConnectionDelegate connectionChangeDelegate, StreamHubLoggingDelegate connectionLogDelegate, StreamHubHeartBeatDelegate heartBeatDelegate) : base(market, connectionChangeDelegate, connectionLogDelegate, heartBeatDelegate)
        {
            bw.ajz.adtl();
        }
    }
}
