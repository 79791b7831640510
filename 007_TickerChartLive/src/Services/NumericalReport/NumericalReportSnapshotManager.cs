/*
 * Caches one NumericalReportInfo per topic in a concurrent dictionary and replays a cached entry
 * to one subscriber on request. A replay hands the handler the full field map as the changed data,
 * so the subscriber receives every field at once. The handler is supplied by the owner at
 * construction and runs asynchronously through the delegate's BeginInvoke.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.NumericalReport
{
    public class NumericalReportSnapshotManager
    {
        private Action<string, INumericalReportSubscriber, NumericalReportInfo, Dictionary<string, FieldInfo>> snapshotMessageHandler;
        private ConcurrentDictionary<string, NumericalReportInfo> snapshotMap;

        public NumericalReportSnapshotManager(Action<string, INumericalReportSubscriber, NumericalReportInfo, Dictionary<string, FieldInfo>> snapshotMessageHandler)
        {
            snapshotMap = new ConcurrentDictionary<string, NumericalReportInfo>();
            this.snapshotMessageHandler = snapshotMessageHandler;
        }

        public void Add(string symbolWithMode, NumericalReportInfo data)
        {
            // TryAdd keeps the first entry for a topic; a second Add with the same key is ignored
            // without error.
            snapshotMap.TryAdd(symbolWithMode, data);
        }

        public void SendSnapshot(string topic, INumericalReportSubscriber subscriber)
        {
            if (!snapshotMap.ContainsKey(topic))
            {
                // With no cached data for the topic nothing is sent, so the subscriber waits for
                // the next live update.
                return;
            }
            var fullData = snapshotMap[topic];
            // The call returns without waiting for the handler, and passing the Fields dictionary
            // as the change set makes every field look changed.
            snapshotMessageHandler.BeginInvoke(topic, subscriber, fullData, fullData.Fields, null, null);
        }

        public NumericalReportInfo GetSnapshot(string symbolWithMode)
        {
            if (!snapshotMap.ContainsKey(symbolWithMode))
            {
                // Null, rather than an exception, signals a missing snapshot; callers use it to
                // create the entry.
                return null;
            }
            return snapshotMap[symbolWithMode];
        }

        public void ClearAllSnapshots()
        {
            snapshotMap.Clear();
        }

        public void ClearSnapshot(string key)
        {
            if (snapshotMap.ContainsKey(key))
            {
                NumericalReportInfo removedItem;
                snapshotMap.TryRemove(key, out removedItem);
            }
        }
    }
}
