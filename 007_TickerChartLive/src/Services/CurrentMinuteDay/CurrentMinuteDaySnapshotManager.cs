/*
 * Keeps one snapshot per topic in a concurrent dictionary and replays it to a subscriber through a
 * handler supplied at construction. Callers add, read and clear entries by topic.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace TickerChartLive.Services.CurrentMinuteDay
{
    public class CurrentMinuteDaySnapshotManager
    {
        private System.Collections.Concurrent.ConcurrentDictionary<string, CurrentMinuteDayStreamerMessageInfo> GetMinuteDaySnapshots;
        private Action<string, ICurrentMinuteDaySubscriber, CurrentMinuteDayStreamerMessageInfo, List<CurrentMinuteDayStreamerMessageInfo>,bool> GetMinuteDaySnapshotMessageHandler;

        /// <summary>
        /// Chains to the parameterless constructor first, so the dictionary exists before the
        /// handler is stored.
        /// </summary>
        public CurrentMinuteDaySnapshotManager(Action<string, ICurrentMinuteDaySubscriber, CurrentMinuteDayStreamerMessageInfo, List<CurrentMinuteDayStreamerMessageInfo>, bool> snapshotMessageHandler) : this()
        {
            GetMinuteDaySnapshotMessageHandler = snapshotMessageHandler;
        }

        public CurrentMinuteDaySnapshotManager()
        {
            GetMinuteDaySnapshots = new ConcurrentDictionary<string, CurrentMinuteDayStreamerMessageInfo>();
        }

        /// <summary>
        /// TryAdd keeps the first snapshot stored for a topic, and a later Add with the same topic
        /// is ignored, so ClearSnapshot must run before a replacement can be stored.
        /// </summary>
        public void Add(string topic, CurrentMinuteDayStreamerMessageInfo update)
        {
            GetMinuteDaySnapshots.TryAdd(topic, update);
        }

        public void SendSnapshot(string topic, ICurrentMinuteDaySubscriber subscriber)
        {
            if (!GetMinuteDaySnapshots.ContainsKey(topic))
            {
                return;
            }
            CurrentMinuteDayStreamerMessageInfo snapShot = GetMinuteDaySnapshots[topic];
            // The handler is started with BeginInvoke and no callback, so this returns without
            // waiting. The handler receives the snapshot both on its own and as a one-item list,
            // with the flag set to true.
            GetMinuteDaySnapshotMessageHandler.BeginInvoke(topic, subscriber, snapShot, new List<CurrentMinuteDayStreamerMessageInfo>() { snapShot }, true, null, null);
        }

        public CurrentMinuteDayStreamerMessageInfo GetSnapshot(string topic)
        {
            if (!GetMinuteDaySnapshots.ContainsKey(topic))
            {
                return null;
            }
            return GetMinuteDaySnapshots[topic];
        }

        public void ClearAllSnapshots()
        {
            GetMinuteDaySnapshots.Clear();
        }

        public void ClearSnapshot(string key)
        {
            if (GetMinuteDaySnapshots.ContainsKey(key))
            {
                CurrentMinuteDayStreamerMessageInfo tempUpdate;
                GetMinuteDaySnapshots.TryRemove(key, out tempUpdate);
            }
        }
    }
}
