/*
 * Keeps the latest market summary for one market. The topic service stores one instance per market
 * abbreviation and the parser overwrites it on each message, so Status, Liquidity and DateTime
 * carry over between messages.
 */
using TickerChartLive.Services.DataStreaming;
using System;

namespace TickerChartLive.Services.MarketSummary
{
    #region MarketSummaryStreamerMessageInfo (Entity)

    public class MarketSummaryStreamerMessageInfo
    {
        public String MarketAbrv { get; set; }
        public MarketSummaryStatus Status { get; set; }

        public double Liquidity { get; set; }

        public FieldInfo Change { get; set; }
        public FieldInfo ChanagePercent { get; set; }
        public FieldInfo CloseValue { get; set; }
        public String Time { get; set; }
        public String Date { get; set; }
        public FieldInfo DateTime { get; set; }
        public FieldInfo Volume { get; set; }
        public FieldInfo Value { get; set; }
        public FieldInfo Trades { get; set; }
        public FieldInfo Advances { get; set; }
        public FieldInfo Declined { get; set; }
        public FieldInfo NoChange { get; set; }

        /// <summary>
        /// Status starts as None so the parser can tell a market's first message from a real status
        /// change. Liquidity stays 0.0 until a message carries a non-empty Liquidity field.
        /// </summary>
        public MarketSummaryStreamerMessageInfo()
        {
            Status = MarketSummaryStatus.None;
            Liquidity = 0.0;
        }
    }

    #endregion
}
