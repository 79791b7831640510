/*
 * Routes big-trades updates from the streaming layer to registered subscribers and keeps each
 * subscriber's topic subscriptions in step with its chosen markets. Incoming data goes from
 * ServerPushRealTime through the parser. It is then handed, on the main form's UI thread, to every
 * subscriber whose topic set contains the update's topic. Each subscriber is wrapped in a private
 * TopicSubscriberInfo that holds its markets and current topic set. The wrapper subscribes and
 * unsubscribes through one SubscriptionManager shared by all wrappers. A subscriber's markets must
 * be loaded before its topics are extracted, so registration and topic updates both call
 * FetchInitialData first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;

namespace TickerChartLive.Services.BigTrades
{
    public class BigTradesTopicService : ITopicService
    {
        private static BigTradesTopicService _Instance;
        /// <summary>
        /// Created on first access. Every StreamerSymbolInfo built below points back to this
        /// instance.
        /// </summary>
        public static BigTradesTopicService Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new BigTradesTopicService();
                return _Instance;
            }
        }

        BigTradesMessagesParser _MessagesParser;
        SubscriptionManager _SubscriptionManager;
        /// <summary>
        /// Keyed by the subscriber itself, so one subscriber has at most one wrapper and one topic
        /// set.
        /// </summary>
        ConcurrentDictionary<IBigTradesSubscriber, BigTradesTopicService.TopicSubscriberInfo> _Subscribers;

        private BigTradesTopicService()
        {
            _MessagesParser = new BigTradesMessagesParser();
            _SubscriptionManager = new SubscriptionManager();
            _Subscribers = new ConcurrentDictionary<IBigTradesSubscriber, BigTradesTopicService.TopicSubscriberInfo>();
        }

        /// <summary>
        /// A failed parse yields an empty list, which is still passed on to the matching
        /// subscribers.
        /// </summary>
        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            List<BigTradeStreamerMessageInfo> marketTicks = _MessagesParser.GetBigTradesParsedMessage(data);
            PushRealTimeDataRecieved(topic, marketTicks);
        }
        public void RegisterSubscriber(IBigTradesSubscriber subscriber)
        {
            // A second registration returns here, so the topics are not subscribed again.
            if (_Subscribers.ContainsKey(subscriber))
                return;

            _Subscribers.TryAdd(subscriber, new BigTradesTopicService.TopicSubscriberInfo(subscriber, _SubscriptionManager));
            // FetchInitialData must run before SubscribeTopics, since the topics are extracted
            // from the markets it loads.
            _Subscribers[subscriber].FetchInitialData();
            _Subscribers[subscriber].SubscribeTopics();
        }

        public void UnRegisterSubscriber(IBigTradesSubscriber subscriber)
        {
            if (!_Subscribers.ContainsKey(subscriber))
                return;

            // Topics are released through the subscription manager before the wrapper is removed,
            // because once it is removed nothing else holds the set needed to unsubscribe.
            _Subscribers[subscriber].UnsubscribeTopics();
            BigTradesTopicService.TopicSubscriberInfo removedTopic;
            _Subscribers.TryRemove(subscriber, out removedTopic);
        }

        public void SubscribedTopicsUpdated(IBigTradesSubscriber subscriber)
        {
            if (!_Subscribers.ContainsKey(subscriber))
                return;

            // Markets are reloaded so that the diff in SubscribedTopicsChanged is computed against
            // the subscriber's current choice.
            _Subscribers[subscriber].FetchInitialData();
            _Subscribers[subscriber].SubscribedTopicsChanged();
        }

        private class TopicSubscriberInfo : ITopicSubscriberInfo
        {
            IBigTradesSubscriber _Subscriber;
            HashSet<string> _SubscribedTopics;
            SubscriptionManager _SubscriptionManager;
            BigTradesSubscriberTopicsExtractor _TopicExtractor;
            /// <summary>
            /// Null until FetchInitialData runs.
            /// </summary>
            HashSet<string> _Markets;

            public TopicSubscriberInfo(IBigTradesSubscriber subscriber, SubscriptionManager subscriptionManager)
            {
                Subscriber = subscriber;
                _SubscribedTopics = new HashSet<string>();
                _SubscriptionManager = subscriptionManager;
                _TopicExtractor = new BigTradesSubscriberTopicsExtractor();
            }

            public void FetchInitialData()
            {            
                _Markets = Subscriber.BigTradesMarkets();
            }

            public HashSet<string> SubscribedTopics { get { return _SubscribedTopics; } }
            public IBigTradesSubscriber Subscriber { get { return _Subscriber; } private set { _Subscriber = value; } }

            // 1. UnSubscribe From topics no avaliable in the new subscriber config
            // 2. Get all new subscriber topics
            // 3. Subscribe new topics with subscription manager
            public void SubscribedTopicsChanged()
            {

                HashSet<string> unSubscribedTopics = _SubscribedTopics;
                HashSet<string> newTopics = _TopicExtractor.ExtractAllTopics(_Markets);

                // Both Except results are lazy and are enumerated after _SubscribedTopics is
                // reassigned below. They still compare against the old set because
                // unSubscribedTopics keeps a reference to it. For an old set of A and B and a new
                // set of B and C, A is unsubscribed, C is subscribed and B is left alone.
                var topicsNeedToBeUnSubscibed = unSubscribedTopics.Except(newTopics);
                var topicsNeeedToBeSubscribed = newTopics.Except(unSubscribedTopics);

                if (topicsNeedToBeUnSubscibed.Count() > 0)
                {
                    List<StreamerSymbolInfo> unSubScribeTopicsList = BuildSubscriptionTopics(new HashSet<string>(topicsNeedToBeUnSubscibed));

                    _SubscriptionManager.UnsubscribeTopics(unSubScribeTopicsList);
                }

                _SubscribedTopics = newTopics;

                if (topicsNeeedToBeSubscribed.Count() > 0)
                {
                    _SubscriptionManager.SubscribeTopics(BuildSubscriptionTopics(new HashSet<string>(topicsNeeedToBeSubscribed)));
                }
            }

            public void SubscribeTopics()
            {
                HashSet<string> newTopics = _TopicExtractor.ExtractAllTopics(_Markets);
                _SubscriptionManager.SubscribeTopics(BuildSubscriptionTopics(newTopics));
                // The stored set is replaced rather than merged, so a repeated call passes the
                // same topics to the manager again.
                _SubscribedTopics = newTopics;
            }

            public void UnsubscribeTopics()
            {
                // Skips the call when nothing is subscribed; the set is replaced with an empty one
                // so SubscribedTopics readers see it empty.
                if (_SubscribedTopics.Count>0) {
                    _SubscriptionManager.UnsubscribeTopics(BuildSubscriptionTopics(_SubscribedTopics));
                    _SubscribedTopics = new HashSet<string>();
                }
            }

            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<string> topics)
            {
                List<StreamerSymbolInfo> list = new List<StreamerSymbolInfo>();

                foreach (string topic in topics)
                {
                    string[] splittedTopic = StringSearchUtil.GetTopicSplittedParts(topic);
                    // A topic that will not split (the extractor's "BIGTRADES_" form) is skipped, as
                    // the numerical alerts' topics are.
                    if (splittedTopic == null)
                        continue;
                    // The first two parts form the mode and the third is the symbol; for example,
                    // parts x, y and z give mode x.y and symbol z.
                    string mode = string.Format("{0}.{1}", splittedTopic[0], splittedTopic[1]);
                    string symbol = splittedTopic[2];

                    StreamerSymbolInfo streamerSymbolInfo = new StreamerSymbolInfo(
                            BigTradesTopicService.Instance);

                    streamerSymbolInfo.Symbol = symbol;
                    streamerSymbolInfo.Mode = mode;

                    list.Add(streamerSymbolInfo);
                }
                return list;
            }

        }

        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            // Takes the third part, the same position BuildSubscriptionTopics uses as the symbol.
            return topicParams[2];
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent pushes build their subscriber maps
        /// one at a time. The lock is released before delivery runs, since BeginInvoke does not
        /// wait.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void PushRealTimeDataRecieved(string topic, List<BigTradeStreamerMessageInfo> updates)
        {
            Dictionary<BigTradesTopicService.TopicSubscriberInfo, List<BigTradeStreamerMessageInfo>> subscribersUpdates = new Dictionary<BigTradesTopicService.TopicSubscriberInfo, List<BigTradeStreamerMessageInfo>>();
            foreach (var subscriberInfo in _Subscribers.Values)
            {
                // Matching is exact on the topic string, and every matching subscriber receives
                // the same list instance.
                if (subscriberInfo.SubscribedTopics.Contains(topic))
                {
                    subscribersUpdates[subscriberInfo] = updates;
                }
            }

            // Delivery is queued on the main form's thread. The callback reads only the map built
            // here, not _Subscribers, so registrations that change in the meantime do not alter
            // this delivery.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
            {
                foreach (var subscriber in subscribersUpdates)
                {
                    subscriber.Key.Subscriber.PushBigTradesUpdates(subscriber.Value);
                }

            }));
        }
    }

}
