/*
 * Streamed current-minute and current-day data is merged into cached per-topic snapshots and sent
 * to registered subscribers on the main form's UI thread. Registering a subscriber wraps it in a
 * TopicSubscriberInfo, which reads the subscriber's details, extracts topics from them and
 * subscribes those topics through the shared subscription manager. For each server push,
 * ServerPushRealTime gets or creates the topic's snapshot and parses the fields against it.
 * PushRealTimeDataRecieved then builds one CurrentMinuteDayMessage and queues it for every
 * subscriber holding that topic. The snapshot manager is handed PushRealTimeDataRecieved as its
 * callback, and FetchInitialData must run before topics are extracted, since extraction reads the
 * details it stores.
 */
using Common;
using Common.Market;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.CurrentMinuteDay
{
    public class CurrentMinuteDayTopicService : ITopicService
    {
        /// <summary>
        /// Created lazily by the Instance getter; the constructor is private, so the getter is the
        /// only way to obtain the service.
        /// </summary>
        private static CurrentMinuteDayTopicService _instance;
        private CurrentMinuteDaySnapshotManager _snapshotServices;
        private Quotes.SubscriptionManager _subscriptionManager;
        private CurrentMinuteDayMessagesParser _messageParser;
        /// <summary>
        /// Keyed by the subscriber object itself; each value holds that subscriber's details and
        /// current topic set.
        /// </summary>
        private ConcurrentDictionary<ICurrentMinuteDaySubscriber, TopicSubscriberInfo> _subscribers;

        public static CurrentMinuteDayTopicService Instance
        {
            get
            {
                if (_instance == null) { _instance = new CurrentMinuteDayTopicService(); }
                return _instance;
            }
        }

        private CurrentMinuteDayTopicService()
        {
            // The push method is passed as a callback, so the snapshot manager can deliver data
            // through the same fan-out as live pushes.
            _snapshotServices = new CurrentMinuteDaySnapshotManager(PushRealTimeDataRecieved);
            _subscriptionManager = new Quotes.SubscriptionManager();
            _messageParser = new CurrentMinuteDayMessagesParser();
            _subscribers = new ConcurrentDictionary<ICurrentMinuteDaySubscriber, TopicSubscriberInfo>();
        }


        /// <summary>
        /// Receives one server message for a topic as field name and value pairs.
        /// </summary>
        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            CurrentMinuteDayStreamerMessageInfo cachedLast = _snapshotServices.GetSnapshot(topic);

            // The first message for a topic has no cached snapshot, so an empty one is stored
            // before parsing; the same object is then passed on as the full data.
            if (cachedLast == null)
            {
                cachedLast = new CurrentMinuteDayStreamerMessageInfo();
                _snapshotServices.Add(topic, cachedLast);
            }

            // Item1 is the list of changed entries and Item2 the snapshot flag, as forwarded
            // below.
            var changedAndFull = _messageParser.GetCurrentMinuteDayParsedMessage(topic, data, cachedLast);

            // A null subscriber means the message goes to every subscriber whose topic set
            // contains this topic.
            PushRealTimeDataRecieved(topic, null, cachedLast, changedAndFull.Item1, changedAndFull.Item2);
        }

        public void RegisterSubscriber(ICurrentMinuteDaySubscriber subscriber)
        {
            // Repeated registration is ignored. Details are fetched before subscribing because
            // SubscribeTopics extracts its topics from them.
            if (_subscribers.ContainsKey(subscriber)) { return; }
            _subscribers.TryAdd(subscriber, new TopicSubscriberInfo(subscriber, _subscriptionManager, _snapshotServices));

            _subscribers[subscriber].FetchInitialData();
            _subscribers[subscriber].SubscribeTopics();

        }

        public void UnRegisterSubscriber(ICurrentMinuteDaySubscriber subscriber)
        {
            // Unknown subscribers are ignored; server topics are unsubscribed before the entry is
            // removed, while its topic set is still available.
            if (!_subscribers.ContainsKey(subscriber)) { return; }

            _subscribers[subscriber].UnsubscribeTopics();
            TopicSubscriberInfo temp;
            _subscribers.TryRemove(subscriber, out temp);
        }

        /// <summary>
        /// Called after a subscriber's details change: the details are re-read first, then the old
        /// and new topic sets are compared.
        /// </summary>
        public void SubscribedTopicsUpdated(ICurrentMinuteDaySubscriber subscriber)
        {
            if (!_subscribers.ContainsKey(subscriber)) { return; }

            _subscribers[subscriber].FetchInitialData();
            _subscribers[subscriber].SubscribedTopicsChanged();
        }

        /// <summary>
        /// Topic parts are ordered mode, symbol, market, as BuildSubscriptionTopics also reads
        /// them, so index 2 is the market.
        /// </summary>
        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            return topicParams[2];
        }

        public void ClearAllSnapshots()
        {
            _snapshotServices.ClearAllSnapshots();
        }

        /// <summary>
        /// Synchronized locks on the instance, so concurrent pushes build their messages one at a
        /// time; delivery itself runs later on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PushRealTimeDataRecieved(string topic, ICurrentMinuteDaySubscriber subscriber, CurrentMinuteDayStreamerMessageInfo fullData,
                                                List<CurrentMinuteDayStreamerMessageInfo> changedData, bool isSnapshot)
        {
            List<TopicSubscriberInfo> subscribersList;

            #region Step1: Get the needed Subscribers list
            // A null or unregistered subscriber falls back to all subscribers; the topic filter
            // below still applies in both cases.
            if (subscriber == null || !_subscribers.ContainsKey(subscriber))
            {
                subscribersList = _subscribers.Values.ToList();
            }
            else
            {
                subscribersList = new List<TopicSubscriberInfo>() { _subscribers[subscriber] };
            }
            #endregion

            #region Step2: Sorting out the topics of each subscriber
            Dictionary<TopicSubscriberInfo, CurrentMinuteDayMessage> processedMessages = new Dictionary<TopicSubscriberInfo, CurrentMinuteDayMessage>();
            var splittedTopic = StringSearchUtil.GetTopicSplittedParts(topic);

            // Builds the "symbol:market" form, the same form BuildSubscriptionTopics uses for
            // StreamerSymbolInfo.Symbol.
            var fullname = string.Format("{0}:{1}", splittedTopic[1], splittedTopic[2]);
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(fullname);
                          
            TopicInfo topicInfo = new TopicInfo(topic);

            // A mode other than the three listed keeps the Minute default.
            CurrentMinuteDayMode modeType = CurrentMinuteDayMode.Minute;
            switch (topicInfo.Mode)
            {
                case "CMD":
                    modeType = CurrentMinuteDayMode.Minute;
                    break;
                case "ECMD":
                    modeType = CurrentMinuteDayMode.ExtendedMinute;
                    break;
                case "CDD":
                    modeType = CurrentMinuteDayMode.Day;
                    break;
            }
            



            // One message object is shared by all recipients of this push.
            CurrentMinuteDayMessage curMessage = new CurrentMinuteDayMessage(companyInfo, modeType, fullData, changedData, isSnapshot);
            
            foreach (var curSubscriber in subscribersList)
            {
                // Subscribers without this topic are skipped; keying by TopicSubscriberInfo means
                // each subscriber gets at most one copy.
                if (curSubscriber.SubscribedTopics.Contains(topic))
                {
                    processedMessages[curSubscriber] = curMessage;
                }
            }

            #endregion


            #region Step3: Send the data to each subscriber

            // BeginInvoke queues delivery on the main form's thread and does not wait, so this
            // method returns and releases its lock before any subscriber is called.
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)(()=>
            {
                foreach (var curPair in processedMessages)
                {
                    curPair.Key.Subscriber.PushCurrentMinuteDayUpdates(curPair.Value);
                }
            }));
           

            #endregion

        }

        /// <summary>
        /// Returns whatever the snapshot manager holds for the topic, which is null before the
        /// first push creates one.
        /// </summary>
        public CurrentMinuteDayStreamerMessageInfo GetFullSnapshot(string topic)
        {
            return _snapshotServices.GetSnapshot(topic);
        }

        /// <summary>
        /// Per-subscriber state: the subscriber's details, the topics derived from them and the
        /// shared managers used to subscribe and clear snapshots.
        /// </summary>
        private class TopicSubscriberInfo : ITopicSubscriberInfo
        {
            #region Private Fields
            private ICurrentMinuteDaySubscriber _subscriber;
            /// <summary>
            /// The service reads this set to decide which subscribers receive each topic.
            /// </summary>
            private HashSet<string> _subscribedTopics;
            private CurrentMinuteDaySnapshotManager _snapshotManager;
            private Quotes.SubscriptionManager _subscriptionManager;
            private CurrentMinuteDaySubscriberTopicsExtractor _topicsExtractor;
            private List<CurrentMinuteDayDetails> _subscriberDetails;
            #endregion

            #region Public Properties
            public HashSet<string> SubscribedTopics
            {
                get { return _subscribedTopics; }
            }

            public ICurrentMinuteDaySubscriber Subscriber
            {
                get { return _subscriber; }
                private set { _subscriber = value; }
            }

            private List<CurrentMinuteDayDetails> SubscriberDetails
            {
                get { return _subscriberDetails; }
                set { _subscriberDetails = value; }
            }
            #endregion

            #region Public methods
            public TopicSubscriberInfo(ICurrentMinuteDaySubscriber subscriber, Quotes.SubscriptionManager subscriptionManager, CurrentMinuteDaySnapshotManager snapshotManager)
            {
                this.Subscriber = subscriber;
                _subscribedTopics = new HashSet<string>();
                _subscriptionManager = subscriptionManager;
                _snapshotManager = snapshotManager;
                _topicsExtractor = new CurrentMinuteDaySubscriberTopicsExtractor();
            }

            public void FetchInitialData()
            {
                SubscriberDetails = Subscriber.CurrentMinuteDayDetails();
            }

            /// <summary>
            /// Diffs the old and new topic sets. Example: old {A,B} and new {B,C} unsubscribes A,
            /// subscribes C, then sends snapshots for both B and C.
            /// </summary>
            public void SubscribedTopicsChanged()
            {
                HashSet<string> oldTopics = _subscribedTopics;
                HashSet<string> newTopics = _topicsExtractor.ExtractAllTopics(SubscriberDetails);

                // Both Except results are evaluated lazily, but over the local set references, so
                // replacing _subscribedTopics below does not change them.
                var removedTopics = oldTopics.Except(newTopics);
                var addedTopics = newTopics.Except(oldTopics);

                if (removedTopics.Count() > 0)
                {
                    // Only the topics returned by UnsubscribeTopics have their snapshots cleared.
                    var topicsToUnsubscribe = BuildSubscriptionTopics(new HashSet<string>(removedTopics));
                    var unsubscribedTopics = _subscriptionManager.UnsubscribeTopics(topicsToUnsubscribe);
                    DeleteSnapshot(unsubscribedTopics);
                }

                // The set is replaced before the added topics are subscribed, so data for them
                // arriving during subscription passes the service's topic filter.
                _subscribedTopics = newTopics;

                if (addedTopics.Count() > 0)
                {
                    _subscriptionManager.SubscribeTopics(BuildSubscriptionTopics(new HashSet<string>(addedTopics)));
                }

                // Every current topic, not only the added ones, gets a snapshot sent to this
                // subscriber.
                foreach (var curTopic in newTopics)
                {
                    _snapshotManager.SendSnapshot(curTopic, Subscriber);
                }
            }

            /// <summary>
            /// Used on first registration; it replaces the topic set without unsubscribing any
            /// previous topics.
            /// </summary>
            public void SubscribeTopics()
            {
                HashSet<string> topics = _topicsExtractor.ExtractAllTopics(SubscriberDetails);
                _subscriptionManager.SubscribeTopics(BuildSubscriptionTopics(topics));
                _subscribedTopics = topics;
            }

            public void UnsubscribeTopics()
            {
                // An empty set skips the subscription manager call entirely.
                if (_subscribedTopics.Count > 0)
                {
                    var unsubscribedTopics = _subscriptionManager.UnsubscribeTopics(BuildSubscriptionTopics(_subscribedTopics));
                    DeleteSnapshot(unsubscribedTopics);
                    _subscribedTopics = new HashSet<string>();
                }
            }
            #endregion

            #region Private methods
            /// <summary>
            /// Each topic is split into mode, symbol and market. Example: parts ["CDD","S","M"]
            /// give Symbol "S:M" and Mode "CDD", attached to the singleton service.
            /// </summary>
            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<string> topics)
            {
                List<StreamerSymbolInfo> result = new List<StreamerSymbolInfo>();

                foreach (var curTopic in topics)
                {
                    var topicParts = StringSearchUtil.GetTopicSplittedParts(curTopic);
                    string mode = topicParts[0];
                    string symbol = topicParts[1];
                    string market = topicParts[2];

                    StreamerSymbolInfo symbolInfo = new StreamerSymbolInfo(CurrentMinuteDayTopicService.Instance);
                    symbolInfo.Symbol = symbol + ":" + market;
                    symbolInfo.Mode = mode;
                    result.Add(symbolInfo);
                }

                return result;
            }

            private void DeleteSnapshot(List<StreamerSymbolInfo> needToUnsubscribeTopics)
            {
                // Called with the list returned by UnsubscribeTopics; an empty list clears
                // nothing.
                if (needToUnsubscribeTopics.Count > 0)
                {
                    foreach (var curSymbol in needToUnsubscribeTopics)
                    {
                        _snapshotManager.ClearSnapshot(curSymbol.Topic);
                    }
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// One pushed update as handed to subscribers: the company row, the mode, the full snapshot,
    /// the changed entries and whether it was a snapshot.
    /// </summary>
    public class CurrentMinuteDayMessage
    {
        #region Public Properties


        /// <summary>
        /// All setters are private, so the references are fixed once the constructor runs.
        /// </summary>
        public Common.Market.CompanyRowInfo Company { get; private set; }
        public CurrentMinuteDayMode ModeType { get; private set; }
        public List<CurrentMinuteDayStreamerMessageInfo> ChangedData { get; private set; }
        public CurrentMinuteDayStreamerMessageInfo FullData { get; private set; }
        public bool IsSnapshot { get; private set; }

        #endregion


        #region Public methods

        public CurrentMinuteDayMessage(CompanyRowInfo company, CurrentMinuteDayMode modeType, CurrentMinuteDayStreamerMessageInfo fullData, List<CurrentMinuteDayStreamerMessageInfo> changedData, bool isSnapshot)
        {
            this.Company = company;
            this.ModeType = modeType;
            this.ChangedData = changedData;
            this.FullData = fullData;
            this.IsSnapshot = isSnapshot;
        }
        #endregion
    }
}
