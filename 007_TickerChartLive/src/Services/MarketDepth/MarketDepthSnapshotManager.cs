/*
 * Keeps the latest full market depth book for each topic in a concurrent dictionary. It can replay
 * a stored book to a single subscriber on request. A replay goes through the handler given to the
 * constructor. That handler is called asynchronously with the whole book as the changed data and
 * the snapshot flag set.
 */
using Common.MarketDepth;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace TickerChartLive.Services.MarketDepth
{
    public class MarketDepthSnapshotManager
    {
        #region Fields

        private Action<string, IMarketDepthSubscriber, MarketDepthInfo, System.Collections.Generic.List<BidAskFieldsInfo>, bool> snapshotMessageHandler;
        private ConcurrentDictionary<string, MarketDepthInfo> snapshotData;

        #endregion

        public MarketDepthSnapshotManager(Action<string, IMarketDepthSubscriber, MarketDepthInfo, System.Collections.Generic.List<BidAskFieldsInfo>, bool> snapshotMessageHandler)
        {
            snapshotData = new ConcurrentDictionary<string, MarketDepthInfo>();
            this.snapshotMessageHandler = snapshotMessageHandler;
        }

        #region Methods

        public void Add(string symbolWithMode, MarketDepthInfo data)
        {
            // TryAdd keeps an existing book for the key, so a second Add for the same topic is
            // ignored.
            snapshotData.TryAdd(symbolWithMode, data);
        }

        public void SendSnapshot(string symbolWithMode, IMarketDepthSubscriber subscriber)
        {
            // Nothing is sent when no book has been stored for this topic yet.
            if (!snapshotData.ContainsKey(symbolWithMode))
            {
                return;
            }

            var fullData = snapshotData[symbolWithMode];

            // BeginInvoke runs the handler off the calling thread with no completion callback, so
            // this method returns before the subscriber is served.
            this.snapshotMessageHandler.BeginInvoke(
                symbolWithMode,
                subscriber,
                fullData,
                fullData.ToList(),
                true,
                null,
                null);
        }

        public MarketDepthInfo GetSnapshot(string symbolWithMode)
        {
            if (!snapshotData.ContainsKey(symbolWithMode))
            {
                // Returns null when the topic has no book; ServerPushRealTime uses this to decide
                // when to create one.
                return null;
            }

            return snapshotData[symbolWithMode];
        }

        public void ClearAllSnapshots()
        {
            snapshotData.Clear();
        }

        public void ClearSnapshot(String key)
        {
            // Removing a key that is absent does nothing.
            if (snapshotData.ContainsKey(key))
            {
                MarketDepthInfo tmp;
                snapshotData.TryRemove(key, out tmp);
            }
        }
        #endregion
    }
}
