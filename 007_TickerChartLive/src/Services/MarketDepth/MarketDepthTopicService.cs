/*
 * Routes streamed market-depth messages to registered subscribers. ServerPushRealTime finds or
 * creates the MarketDepthInfo snapshot for a topic, lets the parser apply the incoming fields to
 * it, and recalculates its summary. It then hands the result to PushRealTimeDataRecieved, which
 * selects the subscribers whose current topic equals the message topic and delivers to them on the
 * main form's thread. Each subscriber gets an inner info object that tracks one topic at a time.
 * Registration reads the subscriber's symbol and type before subscribing, and a topic change
 * unsubscribes the old topic before subscribing the new one.
 */
using Common;
using Common.MarketDepth;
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

namespace TickerChartLive.Services.MarketDepth
{
    public class MarketDepthTopicService : ITopicService
    {
        #region Singleton

        /// <summary>
        /// Created on first read; the constructor is private, so this property is the only way to
        /// obtain the service.
        /// </summary>
        public static MarketDepthTopicService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MarketDepthTopicService();
                }

                return instance;
            }
        }

        #endregion

        #region 'Fields'

        private static MarketDepthTopicService instance;
        private MarketDepthSnapshotManager snapshotManager;
        private SubscriptionManager subscriptionManager;
        private MarketDepthServerMessagesParser messageParser;
        /// <summary>
        /// Keyed by subscriber instance, so each subscriber has at most one info entry;
        /// RegisterSubscriber's early return keeps it that way.
        /// </summary>
        private ConcurrentDictionary<IMarketDepthSubscriber, MarketDepthTopicSubscriberInfo> subscriptions;

        #endregion

        #region Constructor

        private MarketDepthTopicService()
        {
            messageParser = new MarketDepthServerMessagesParser();
            // The snapshot manager is given this service's push method as its callback.
            snapshotManager = new MarketDepthSnapshotManager(PushRealTimeDataRecieved);
            subscriptionManager = new SubscriptionManager();
            subscriptions = new ConcurrentDictionary<IMarketDepthSubscriber, MarketDepthTopicSubscriberInfo>();
        }

        #endregion

        #region Interface Methods

        public void ServerPushRealTime(String topic, Dictionary<string, string> data)
        {
            var fullData = snapshotManager.GetSnapshot(topic);
            // No snapshot exists yet for this topic, so one is created with company info looked up
            // from the topic's symbol and market parts (indexes 1 and 2; index 0 is the service
            // prefix, as BuildSubscriptionTopics also assumes). For example, parts ["S","ABC","M"]
            // give the lookup key "ABC.M".
            if (fullData == null)
            {
                string[] topicParts = StringSearchUtil.GetTopicSplittedParts(topic);
                var symbolWithMarket = String.Format("{0}.{1}", topicParts[1], topicParts[2]);
                var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbolWithMarket);

                fullData = new MarketDepthInfo();
                fullData.Company = companyInfo;

                snapshotManager.Add(topic, fullData);
            }

            // The parser updates fullData in place; Item1 is passed on as the changed bid/ask rows
            // and Item2 as the snapshot flag.
            var parserMessageResult = messageParser.GetMarketDepthParsedMessage(data, fullData);

            // Recalculated after parsing so the summary matches the rows just updated before
            // anyone receives them.
            fullData.CalculateSummary();

            // push message to subscribers:
            PushRealTimeDataRecieved(topic, null, fullData, parserMessageResult.Item1, parserMessageResult.Item2);
        }

        /// <summary>
        /// Registering the same subscriber twice is ignored. FetchInitialData must run before
        /// SubscribeTopics, because the topic is extracted from the symbol and type it stores.
        /// </summary>
        public void RegisterSubscriber(IMarketDepthSubscriber subscriber)
        {
            if (subscriptions.ContainsKey(subscriber))
            {
                return;
            }

            subscriptions.TryAdd(subscriber, new MarketDepthTopicSubscriberInfo(subscriber, this.subscriptionManager, this.snapshotManager));
            subscriptions[subscriber].FetchInitialData();
            subscriptions[subscriber].SubscribeTopics();
        }

        /// <summary>
        /// Topics are released while the info entry still exists, then the entry is removed;
        /// unknown subscribers are ignored.
        /// </summary>
        public void UnRegisterSubscriber(IMarketDepthSubscriber subscriber)
        {
            if (!subscriptions.ContainsKey(subscriber))
            {
                return;
            }

            subscriptions[subscriber].UnsubscribeTopics();
            MarketDepthTopicSubscriberInfo itemTmp;
            subscriptions.TryRemove(subscriber, out itemTmp);
        }

        /// <summary>
        /// Re-reads symbol and type, then SubscribedTopicsChanged compares the resulting topic with
        /// the one currently held.
        /// </summary>
        public void SubscribedTopicsUpdated(IMarketDepthSubscriber subscriber)
        {
            if (!subscriptions.ContainsKey(subscriber))
            {
                return;
            }

            subscriptions[subscriber].FetchInitialData();
            subscriptions[subscriber].SubscribedTopicsChanged();
        }

        /// <summary>
        /// Index 2 is the market part, matching the layout used when building subscription topics.
        /// </summary>
        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            return topicParams[2];
        }

        public void ClearAllSnapshots()
        {
            this.snapshotManager.ClearAllSnapshots();
        }

        #endregion

        #region Others

        /// <summary>
        /// Synchronized locks on the service instance, so calls from the stream and from the
        /// snapshot manager select recipients one at a time. The actual delivery is queued and runs
        /// later, outside that lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PushRealTimeDataRecieved(String topic,
            IMarketDepthSubscriber subscriber,
            MarketDepthInfo fullData,
            List<BidAskFieldsInfo> changedData,
            bool isSnapshot
        )
        {
            var subscribers = new List<MarketDepthTopicSubscriberInfo>();

            if (subscriber != null)
            {
                // With a specific subscriber only that one is considered; the dictionary indexer
                // throws KeyNotFoundException if it is not registered.
                subscribers = new List<MarketDepthTopicSubscriberInfo> { subscriptions[subscriber] };
            }
            else
            {
                subscribers = subscriptions.Values.ToList();
            }

            // One message object is shared by every matching subscriber.
            var sharedData = new MarketDepthMessage(fullData, changedData, isSnapshot);
            var data = new Dictionary<MarketDepthTopicSubscriberInfo, MarketDepthMessage>();
            foreach (var item in subscribers)
            {
                // Exact string match with the subscriber's current topic; a subscriber that never
                // subscribed holds "" and receives nothing.
                if (item.GetSubscribedSymbol().Equals(topic))
                {
                    data[item] = sharedData;
                }
            }

            // The recipient set is fixed before queuing. BeginInvoke returns at once and the
            // pushes run on the main form's UI thread.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
            {
                foreach (var item in data)
                {
                    item.Key.GetSubscriber().PushMarketDepthUpdates(item.Value);
                }
            }));
        }

        /// <summary>
        /// Can return null when the topic has no snapshot, the same case ServerPushRealTime checks
        /// for.
        /// </summary>
        public MarketDepthInfo GetFullSnapshot(string symbolWithMode)
        {
            return snapshotManager.GetSnapshot(symbolWithMode);
        }

        /// <summary>
        /// Returns false for an unknown company; otherwise true only when the market's by-price
        /// depth topic equals "PMD".
        /// </summary>
        public static bool IsPremiumSubscription(string symbol)
        {
            var company = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (company == null)
                return false;

            return company.Market.MarketDataFeed.MarketDepthByPriceTopic == "PMD";
        }

        #endregion

        #region InnerClass

        /// <summary>
        /// Holds one subscriber's requested symbol and type and the single topic it is currently
        /// subscribed to.
        /// </summary>
        private class MarketDepthTopicSubscriberInfo : ITopicSubscriberInfo
        {
            private string subscribedSymbolWithMode;
            private IMarketDepthSubscriber subscriber;
            private MarketDepthSnapshotManager snapshotManager;
            private SubscriptionManager subscriptionManager;
            private MarketDepthSubscriberTopicExtractor topicExtractor;
            private string subscribedSymbol;
            private MarketDepthType type;

            public MarketDepthTopicSubscriberInfo(IMarketDepthSubscriber subscriber, SubscriptionManager subscriptionManager, MarketDepthSnapshotManager snapshotManager)
            {
                SetSubscriber(subscriber);
                this.snapshotManager = snapshotManager;
                this.subscriptionManager = subscriptionManager;
                this.topicExtractor = new MarketDepthSubscriberTopicExtractor();
                // Starts empty, so the first SubscribedTopicsChanged call has nothing to
                // unsubscribe.
                this.subscribedSymbolWithMode = "";
            }

            public void FetchInitialData()
            {
                this.subscribedSymbol = GetSubscriber().MarketDepthSymbol();
                this.type = GetSubscriber().MarketDepthType();
            }

            public void SubscribedTopicsChanged()
            {
                // Cases: previous "" and new T subscribes T; T to T only resends the snapshot; T
                // to U unsubscribes T, clears the returned snapshots, then subscribes U; T to an
                // empty topic only unsubscribes T.
                string previousSubscribeTopic = this.subscribedSymbolWithMode;
                string updateTopic = topicExtractor.ExtractTopic(this.subscribedSymbol, this.type);

                if (!string.IsNullOrEmpty(previousSubscribeTopic) && previousSubscribeTopic != updateTopic)
                {
                    //Unsubscribe topic:
                    List<StreamerSymbolInfo> needToUnsubscribeTopics = subscriptionManager.UnsubscribeTopics(
                        BuildSubscriptionTopics(new HashSet<String>(new String[] { previousSubscribeTopic }))
                    );

                    // Clears the snapshots for whichever topics the unsubscribe call returned, not
                    // simply the previous topic.
                    DeleteSnapshot(needToUnsubscribeTopics);
                }

                // Stored before the snapshot is sent, so the push filter already matches the new
                // topic.
                this.subscribedSymbolWithMode = updateTopic;

                // send snapshot if exist:
                snapshotManager.SendSnapshot(this.subscribedSymbolWithMode, GetSubscriber());

                // subscribe new topic:
                if (!string.IsNullOrEmpty(updateTopic) && previousSubscribeTopic != updateTopic)
                {
                    subscriptionManager.SubscribeTopics(
                        BuildSubscriptionTopics(new HashSet<String>(new String[] { updateTopic }))
                    );
                }
            }

            /// <summary>
            /// Used at registration; unlike SubscribedTopicsChanged it sends no snapshot. An empty
            /// topic leaves the stored topic unchanged.
            /// </summary>
            public void SubscribeTopics()
            {
                string topic = topicExtractor.ExtractTopic(this.subscribedSymbol, this.type);

                if (String.IsNullOrEmpty(topic))
                {
                    return;
                }

                subscriptionManager.SubscribeTopics(
                    BuildSubscriptionTopics(new HashSet<String>(new String[] { topic }))
                );

                this.subscribedSymbolWithMode = topic;
            }

            public void UnsubscribeTopics()
            {
                if (String.IsNullOrEmpty(this.subscribedSymbolWithMode))
                    return;
                List<StreamerSymbolInfo> needToUnsubscribeTopics = subscriptionManager.UnsubscribeTopics(
                    BuildSubscriptionTopics(new HashSet<String>(new String[] { this.subscribedSymbolWithMode }))
                );

                DeleteSnapshot(needToUnsubscribeTopics);

                // Null afterwards; later checks use IsNullOrEmpty, so null and "" both mean
                // nothing is subscribed.
                this.subscribedSymbolWithMode = null;
            }

            private void SetSubscriber(IMarketDepthSubscriber subscriber)
            {
                this.subscriber = subscriber;
            }

            public IMarketDepthSubscriber GetSubscriber()
            {
                return subscriber;
            }

            public String GetSubscribedSymbol()
            {
                return this.subscribedSymbolWithMode;
            }
            #region Helper

            private void DeleteSnapshot(List<StreamerSymbolInfo> needToUnsubscribeTopics)
            {
                if (needToUnsubscribeTopics.Count > 0)
                {
                    foreach (var item in needToUnsubscribeTopics)
                    {
                        snapshotManager.ClearSnapshot(item.Topic);
                    }
                }
            }

            /// <summary>
            /// Turns each topic into a StreamerSymbolInfo owned by this service, with Symbol as
            /// "symbol.market" and Mode as the service prefix. For example, parts ["S","ABC","M"]
            /// give Symbol "ABC.M" and Mode "S".
            /// </summary>
            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<String> topics)
            {
                var subscribeTopics = new List<StreamerSymbolInfo>();

                foreach (var topic in topics)
                {
                    string[] topicParts = StringSearchUtil.GetTopicSplittedParts(topic);
                    // A topic that will not split (no prefix for the screens' ByPrice / ByOrders
                    // types) is skipped, as the numerical alerts' topics are.
                    if (topicParts == null)
                        continue;
                    var subscriptionInfo = new StreamerSymbolInfo(MarketDepthTopicService.Instance);
                    string service = topicParts[0];
                    string symbol = topicParts[1];
                    string market = topicParts[2];

                    subscriptionInfo.Symbol = symbol + '.' + market;
                    subscriptionInfo.Mode = service;

                    subscribeTopics.Add(subscriptionInfo);
                }

                return subscribeTopics;
            }

            #endregion
        }

        #endregion
    }
}
