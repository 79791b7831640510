/*
 * Message pushed to market depth subscribers. It holds the full depth book, the level fields this
 * update changed, and whether it is a snapshot or an incremental change.
 */
using Common.MarketDepth;
using System.Collections.Generic;

namespace TickerChartLive.Services.MarketDepth
{
    public class MarketDepthMessage
    {
        public MarketDepthInfo FullData { get; private set; }
        public List<BidAskFieldsInfo> ChangedData { get; private set; }
        public bool IsSnapshot { get; private set; }

        public MarketDepthMessage(MarketDepthInfo fullData, List<BidAskFieldsInfo> changedData, bool isSnapshot)
        {
            this.FullData = fullData;
            this.ChangedData = changedData;
            this.IsSnapshot = isSnapshot;
        }
    }
}
