/*
 * Keeps live numerical-report data flowing from streamer topics to registered subscribers and
 * delivers each update on the main form's thread. Each subscriber is wrapped in an inner record
 * holding its symbols, interval and current topic set, and topics are added or removed through a
 * shared subscription manager. Incoming server pushes go through ServerPushRealTime, which creates
 * or reuses a cached snapshot for the topic and merges the parsed fields into it.
 * PushRealTimeDataRecieved then sends the result to every subscriber whose topic set contains that
 * topic. FetchInitialData must run before any topic calculation, because the topics are built from
 * the symbols and interval it stores.
 */
using Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;

namespace TickerChartLive.Services.NumericalReport
{
    public class NumericalReportTopicService : ITopicService
    {
        /// <summary>
        /// Lazily created singleton with no locking, so two threads reaching the first access
        /// together could each construct an instance.
        /// </summary>
        public static NumericalReportTopicService Instance
        {
            get
            {
                if (_instance == null) _instance = new NumericalReportTopicService();
                return _instance;
            }
        }

        private static NumericalReportTopicService _instance;

        private NumericalReportSnapshotManager snapshotManager;
        private SubscriptionManager subscriptionManager;
        private NumericalReportMessagesParser messageParser;
        /// <summary>
        /// Maps each external subscriber to its wrapper; a subscriber has at most one entry.
        /// </summary>
        private ConcurrentDictionary<INumericalReportSubscriber, NumericalReportSubscriber> Subscribers;

        private class NumericalReportSubscriber : ITopicSubscriberInfo
        {
            private INumericalReportSubscriber _subscriber;
            /// <summary>
            /// The topics this subscriber is currently subscribed to, and the set that decides
            /// which pushes it receives.
            /// </summary>
            private HashSet<string> subscribedSymbols;

            private SubscriptionManager SubscriptionManager;
            private NumericalReportSnapshotManager SnapshotManager;
            private NumericalReportSubscriberTopicsExtractor topicsExtractor;

            public HashSet<string> GetSubscribedSymbols()
            {
                return subscribedSymbols;
            }


            public INumericalReportSubscriber GetNumericalReportSubscriber() {
                return _subscriber;
            }

            private void SetNumericalReportSubscriber(INumericalReportSubscriber value) {
                _subscriber = value;
            }


            private HashSet<string> _symbols;

            private HashSet<string> GetSymbols()
            {
                return _symbols;
            }
            private void SetSymbols(HashSet<string> value)
            {
                _symbols = value;
            }


            private string _interval;

            private string GetInterval()
            {
                return _interval;
            }
            private void SetInterval(string value)
            {
                _interval = value;
            }

            public NumericalReportSubscriber(INumericalReportSubscriber subscriber, SubscriptionManager subscriptionManager, NumericalReportSnapshotManager snapshotManager)
            {
                SetNumericalReportSubscriber(subscriber);
                SubscriptionManager = subscriptionManager;
                SnapshotManager = snapshotManager;
                subscribedSymbols = new HashSet<string>();
                topicsExtractor = new NumericalReportSubscriberTopicsExtractor();
            }
            
            public void FetchInitialData()
            {
                SetSymbols(GetNumericalReportSubscriber().NumericalReportSymbols());
                SetInterval(GetNumericalReportSubscriber().NumericalReportInterval());
            }

            /// <summary>
            /// Diffs the old topic set against the one rebuilt from the current symbols and
            /// interval. For example, old {A,B} and new {B,C} unsubscribes A, subscribes C, and
            /// then sends snapshots for both B and C. The old set is held in a local, so the lazy
            /// Except queries still compare against it after subscribedSymbols is replaced.
            /// </summary>
            public void SubscribedTopicsChanged()
            {
                HashSet<string> oldSubscribedTopics = subscribedSymbols;
                HashSet<string> newSubscirbedTopics = topicsExtractor.ExtractAllTopics(GetSymbols(), GetInterval());

                IEnumerable<string> needToUnsubscribeTopics = oldSubscribedTopics.Except(newSubscirbedTopics);
                IEnumerable<string> needToSubscribeTopics = newSubscirbedTopics.Except(oldSubscribedTopics);

                if (needToUnsubscribeTopics.Count() > 0)
                {
                    List<StreamerSymbolInfo> unsubscribeTopicsList = BuildSubscriptionTopics(new HashSet<string>(needToUnsubscribeTopics));
                    var unsubscribedFromTopics = SubscriptionManager.UnsubscribeTopics(unsubscribeTopicsList);
                    // Only topics returned by the subscription manager have their cached snapshot
                    // cleared.
                    DeleteSnapshot(unsubscribedFromTopics);
                }
                subscribedSymbols = newSubscirbedTopics;
                if (needToSubscribeTopics.Count() > 0)
                {
                    List<StreamerSymbolInfo> subscribeTopicsList = BuildSubscriptionTopics(new HashSet<string>(needToSubscribeTopics));
                    SubscriptionManager.SubscribeTopics(subscribeTopicsList);
                }
                // Every topic in the new set gets a snapshot, including unchanged ones, so the
                // subscriber receives the current state after any change.
                foreach (var topic in newSubscirbedTopics)
                {
                    SnapshotManager.SendSnapshot(topic, GetNumericalReportSubscriber());
                }
            }

            /// <summary>
            /// First-time subscription with no diff and no snapshot push; it relies on symbols and
            /// interval already being set by FetchInitialData.
            /// </summary>
            public void SubscribeTopics()
            {
                HashSet<string> topics = topicsExtractor.ExtractAllTopics(GetSymbols(), GetInterval());
                SubscriptionManager.SubscribeTopics(BuildSubscriptionTopics(topics));
                subscribedSymbols = topics;
            }

            public void UnsubscribeTopics()
            {
                // An empty set skips the manager call, and afterwards the set is reset so that a
                // repeated call does nothing.
                if (subscribedSymbols.Count > 0)
                {
                    DeleteSnapshot(SubscriptionManager.UnsubscribeTopics(BuildSubscriptionTopics(subscribedSymbols)));
                    subscribedSymbols = new HashSet<string>();
                }
            }

            /// <summary>
            /// Each topic is split into mode, symbol and interval, and the streamer symbol is
            /// written as "symbol-interval" with the mode kept separately. For example, parts
            /// "m","ABC","5" give Symbol "ABC-5". Every topic must split into at least three parts.
            /// </summary>
            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<string> topics)
            {
                List<StreamerSymbolInfo> subscribeTopics = new List<StreamerSymbolInfo>();
                foreach (var topic in topics)
                {
                    string[] splittedTopic = StringSearchUtil.GetTopicSplittedParts(topic);
                    string mode = splittedTopic[0];
                    string symbol = splittedTopic[1];
                    string interval = splittedTopic[2];
                    // The singleton service is passed as the owner of each streamer entry.
                    var streamerSymbolInfo = new StreamerSymbolInfo(NumericalReportTopicService.Instance);
                    streamerSymbolInfo.Symbol = string.Format("{0}-{1}", symbol, interval);
                    streamerSymbolInfo.Mode = mode;
                    subscribeTopics.Add(streamerSymbolInfo);
                }
                return subscribeTopics;
            }

            private void DeleteSnapshot(List<StreamerSymbolInfo> needToUnsubscribeTopics)
            {
                if (needToUnsubscribeTopics.Count > 0)
                {
                    foreach (var topic in needToUnsubscribeTopics)
                    {
                        SnapshotManager.ClearSnapshot(topic.Topic);
                    }
                }
            }
        }

        private NumericalReportTopicService()
        {
            // The snapshot manager gets PushRealTimeDataRecieved as its callback, which lets it
            // deliver data through the same filtered path.
            snapshotManager = new NumericalReportSnapshotManager(PushRealTimeDataRecieved);
            subscriptionManager = new SubscriptionManager();
            messageParser = new NumericalReportMessagesParser();
            Subscribers = new ConcurrentDictionary<INumericalReportSubscriber, NumericalReportSubscriber>();
        }

        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            NumericalReportInfo fullData = snapshotManager.GetSnapshot(topic);
            // On the first push for a topic, a snapshot is built from the topic itself. The second
            // part is cut at its last '-': "ABC-5" with third part "X" gives ticker "ABC",
            // interval "5" and company lookup key "ABC.X". The second part must contain a '-'.
            if (fullData == null)
            {
                string[] ssplitedTopic = StringSearchUtil.GetTopicSplittedParts(topic);
                var intervalSplited = ssplitedTopic[1].Split('-');
                int tickFile = ssplitedTopic[1].LastIndexOf('-');
                string ticker = ssplitedTopic[1].Substring(0, tickFile);
                string symbolFix = String.Format("{0}.{1}", ticker, ssplitedTopic[2]);
                fullData = new NumericalReportInfo();
                fullData.Topic = topic;
                fullData.Company = MarketsInfoService.Instance.GetCompanyInfo(symbolFix);
                fullData.Interval = intervalSplited[intervalSplited.Length - 1];
                snapshotManager.Add(topic, fullData);
            }
            // The parser merges the raw fields into the cached snapshot and returns only the
            // fields that changed.
            Dictionary<string, FieldInfo> changedData = messageParser.GetNumericalReportParsedMessage(data, fullData);
            // A null subscriber means the update goes to all subscribers.
            PushRealTimeDataRecieved(topic, null, fullData, changedData);
        }

        public void RegisterSubscriber(INumericalReportSubscriber subscriber)
        {
            // Duplicate registration is ignored, so topics are never subscribed twice for the same
            // subscriber.
            if (Subscribers.ContainsKey(subscriber))
            {
                return;
            }
            Subscribers.TryAdd(subscriber, new NumericalReportSubscriber(subscriber, subscriptionManager, snapshotManager));
            // The wrapper first reads symbols and interval from the subscriber, then subscribes
            // the topics derived from them.
            Subscribers[subscriber].FetchInitialData();
            Subscribers[subscriber].SubscribeTopics();
        }

        public void UnRegisterSubscriber(INumericalReportSubscriber subscriber)
        {
            if (!Subscribers.ContainsKey(subscriber))
            {
                return;
            }
            // Topics are released before the entry is removed, while the wrapper is still
            // reachable.
            Subscribers[subscriber].UnsubscribeTopics();
            NumericalReportSubscriber numericalReportSubscriber;
            Subscribers.TryRemove(subscriber, out numericalReportSubscriber);
        }

        public NumericalReportInfo GetFullSnapshot(string symbolWithMode)
        {
            var snapshot = snapshotManager.GetSnapshot(symbolWithMode);
            return snapshot;
        }

        /// <summary>
        /// Called after a subscriber changes its symbols or interval; unregistered subscribers are
        /// ignored. The new values are re-read before the topic diff runs.
        /// </summary>
        public void SubscribedTopicsUpdated(INumericalReportSubscriber subscriber) {
            if (!Subscribers.ContainsKey(subscriber))
            {
                return;
            }
            Subscribers[subscriber].FetchInitialData();
            Subscribers[subscriber].SubscribedTopicsChanged();
        }

        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            // Returns the third part of the split topic parameters.
            string marketAbrv = topicParams[2];
            return marketAbrv;
        }

        /// <summary>
        /// The Synchronized attribute serialises the building of the message list on this instance.
        /// Delivery runs later on the UI thread, outside that lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PushRealTimeDataRecieved(string topic, INumericalReportSubscriber subscriber, NumericalReportInfo fullData, Dictionary<string, FieldInfo> changedData)
        {
            List<NumericalReportSubscriber> needToNotifySubscribers;
            // A known subscriber narrows delivery to that one wrapper. Otherwise every registered
            // wrapper is a candidate.
            if (subscriber == null || !Subscribers.ContainsKey(subscriber))
            {
                needToNotifySubscribers = Subscribers.Values.ToList();
            }
            else
            {
                needToNotifySubscribers = new List<NumericalReportSubscriber>();
                needToNotifySubscribers.Add(Subscribers[subscriber]);
            }
            Dictionary<NumericalReportSubscriber, NumericalReportMessage> updateMessages = new Dictionary<NumericalReportSubscriber, NumericalReportMessage>();
            // One message object is shared by all recipients of this update.
            var dataMessage = new NumericalReportMessage(fullData, changedData);
            foreach (var sub in needToNotifySubscribers) {
                // A wrapper receives the update only if the topic is in its current subscribed
                // set.
                if (sub.GetSubscribedSymbols().Contains(topic))
                {
                    updateMessages[sub] = dataMessage;
                }
            }
            // BeginInvoke queues the delivery on the main form's thread without waiting for it to
            // finish.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
            {
                var keys = updateMessages.Keys;
                foreach (var key in keys)
                {
                    key.GetNumericalReportSubscriber().PushNumericalReportUpdates(updateMessages[key]);
                }
            }));
        }

        public void ClearAllSnapshots()
        {
            // Only cached snapshots are cleared; subscriptions and subscribers stay registered.
            snapshotManager.ClearAllSnapshots();
        }
    }
}
