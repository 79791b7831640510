/*
 * Routes historical liquidity stream updates from the server to registered subscribers. Raw pushes
 * are parsed and handed to a dispatcher, which calls back with a batch of messages. Each message
 * is matched against every subscriber's topic set and symbol list, the matches are grouped per
 * subscriber, and the groups are delivered on the main form's UI thread. Registering creates a
 * per-subscriber info object that loads the subscriber's liquidity details, extracts topics from
 * them and subscribes through one shared SubscriptionManager. When topics change, the details are
 * reloaded and only the difference is unsubscribed or subscribed, so FetchInitialData must run
 * before SubscribeTopics or SubscribedTopicsChanged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class HistoricalLiquidityTopicService : ITopicService
    {
        /// <summary>
        /// Created lazily on the first read of Instance.
        /// </summary>
        private static HistoricalLiquidityTopicService _instance;
        private readonly HistoricalLiquidityMessagesParser _historicalLiquidityMessagesParser;
        private readonly SubscriptionManager _subscriptionManager;
        /// <summary>
        /// The dispatcher is given PushRealTimeDataRecievedFromDispatcher as its callback, and
        /// parsed messages return through it in batches.
        /// </summary>
        private readonly HistoricalLiquidityDispatcher _dispatcherProxy;

        /// <summary>
        /// Keyed by subscriber, so each subscriber has at most one info object and one set of
        /// subscribed topics.
        /// </summary>
        private ConcurrentDictionary<IHistoricalLiquiditySubscriber, HistoricalLiquidityTopicSubscriberInfo> _mapSubscribers;

        public static HistoricalLiquidityTopicService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HistoricalLiquidityTopicService();
                }
                return _instance;
            }
        }

        private HistoricalLiquidityTopicService()
        {
            _historicalLiquidityMessagesParser = new HistoricalLiquidityMessagesParser();
            _subscriptionManager = new SubscriptionManager();
            _mapSubscribers = new ConcurrentDictionary<IHistoricalLiquiditySubscriber, HistoricalLiquidityTopicSubscriberInfo>();
            _dispatcherProxy = new HistoricalLiquidityDispatcher(PushRealTimeDataRecievedFromDispatcher);
        }

        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            // The parser returns null for data it cannot turn into a message, and such pushes are
            // dropped without reaching the dispatcher.
            var historicalLiquidityMessageInfo = _historicalLiquidityMessagesParser.GetHistoricalLiquidityParsedMessage(topic, data);
            if (historicalLiquidityMessageInfo != null)
            {
                _dispatcherProxy.AddMessage(topic, historicalLiquidityMessageInfo);
            }
        }

        public void RegisterSubscriber(IHistoricalLiquiditySubscriber subscriber)
        {
            // An early return on a duplicate registration keeps the same topics from being
            // subscribed a second time.
            if (_mapSubscribers.ContainsKey(subscriber))
            {
                return; // already registered
            }

            _mapSubscribers.TryAdd(subscriber, new HistoricalLiquidityTopicSubscriberInfo(subscriber, _subscriptionManager));
            // The details must be fetched first, because SubscribeTopics extracts its topics from
            // them.
            _mapSubscribers[subscriber].FetchInitialData();
            _mapSubscribers[subscriber].SubscribeTopics();
        }

        public void UnRegisterSubscriber(IHistoricalLiquiditySubscriber subscriber)
        {
            if (!_mapSubscribers.ContainsKey(subscriber))
            {
                return;
            }

            // Topics are released through the manager before the entry is removed, while the info
            // object holding them is still reachable.
            _mapSubscribers[subscriber].UnsubscribeTopics();
            HistoricalLiquidityTopicSubscriberInfo _;
            _mapSubscribers.TryRemove(subscriber, out _);
        }

        public void SubscribedTopicsUpdated(IHistoricalLiquiditySubscriber subscriber)
        {
            if (!_mapSubscribers.ContainsKey(subscriber))
            {
                return;
            }

            // Reloading the details lets the diff in SubscribedTopicsChanged compare the old
            // topics against the subscriber's current ones.
            _mapSubscribers[subscriber].FetchInitialData();
            _mapSubscribers[subscriber].SubscribedTopicsChanged();
        }

        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            // Returns the third split part, the same position BuildSubscriptionTopics uses as the
            // symbol. Fewer than three parts throws an index exception.
            return topicParams[2];
        }

        /// <summary>
        /// Synchronized locks the instance, so concurrent batches are grouped one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PushRealTimeDataRecievedFromDispatcher(Dictionary<string, LiquidityStreamerMessageInfo> serverUpdates)
        {
            // Grouping gives each subscriber one list per batch instead of one call per message.
            Dictionary<HistoricalLiquidityTopicSubscriberInfo, List<LiquidityStreamerMessageInfo>> subscriberMessages = new Dictionary<HistoricalLiquidityTopicSubscriberInfo, List<LiquidityStreamerMessageInfo>>();
            foreach (var keyValuePair in serverUpdates)
            {
                var message = keyValuePair.Value;
                var messageTopic = message.Topic.FullTopic;
                foreach (HistoricalLiquidityTopicSubscriberInfo Subscriber in _mapSubscribers.Values)
                {
                    // A message is delivered only when the subscriber holds its full topic and its
                    // symbol list contains the company's symbol. A subscriber that has the topic
                    // but not the symbol gets nothing. A message that matches two subscribers is
                    // added to both lists.
                    if (Subscriber.Topics.Contains(messageTopic) && Subscriber.Subscriber.Symbols.Contains(message.Company.Symbol))
                    {
                        if (!subscriberMessages.ContainsKey(Subscriber))
                        {
                            subscriberMessages.Add(Subscriber, new List<LiquidityStreamerMessageInfo>());
                        }

                        subscriberMessages[Subscriber].Add(message);
                    }
                }
            }
            // BeginInvoke queues delivery on the UI thread and returns without waiting, while the
            // grouping above runs on the calling thread. An empty batch still posts a call that
            // does nothing.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
            {
                foreach (KeyValuePair<HistoricalLiquidityTopicSubscriberInfo, List<LiquidityStreamerMessageInfo>> KeyValuePair in subscriberMessages)
                {
                    KeyValuePair.Key.Subscriber.PushLiquidityRealTimeUpdates(KeyValuePair.Value);
                }
            }));
        }

        /// <summary>
        /// Holds one subscriber's state: the subscriber itself, the topics currently subscribed and
        /// the most recently fetched liquidity details.
        /// </summary>
        private class HistoricalLiquidityTopicSubscriberInfo : ITopicSubscriberInfo
        {
            public IHistoricalLiquiditySubscriber Subscriber { get; private set; }
            public HashSet<string> Topics { get; private set; }
            /// <summary>
            /// Stays null until FetchInitialData runs.
            /// </summary>
            private List<LiquidityForSpecificInterval> LiquidityDetails { get; set; }

            private readonly SubscriptionManager _subscriptionManager;
            private readonly LiquiditySubscriberTopicsExtractor _topicsExtractor;

            public HistoricalLiquidityTopicSubscriberInfo(IHistoricalLiquiditySubscriber subscriber, SubscriptionManager subscriptionManager)
            {
                this.Subscriber = subscriber;
                this.Topics = new HashSet<string>();
                this._subscriptionManager = subscriptionManager;
                this._topicsExtractor = new LiquiditySubscriberTopicsExtractor();
            }

            public void FetchInitialData()
            {
                this.LiquidityDetails = this.Subscriber.LiquidityDetails();
            }

            public void SubscribedTopicsChanged()
            {
                var currentSubscribedTopics = this.Topics;
                var newSubscribedTopics = this._topicsExtractor.ExtractAllTopics(this.LiquidityDetails);

                // Both differences use the old set kept in the local variable, so reassigning
                // Topics below does not change them. For example, with current {A, B} and new {B,
                // C}, A is unsubscribed, C is subscribed and B is left alone.
                var unsubscribeSet = currentSubscribedTopics.Except(newSubscribedTopics);
                var subscribeSet = newSubscribedTopics.Except(currentSubscribedTopics);

                if (unsubscribeSet.Count() > 0)
                {
                    var sbscrups = this.BuildSubscriptionTopics(new HashSet<string>(unsubscribeSet));
                    this._subscriptionManager.UnsubscribeTopics(sbscrups);
                }

                // Topics is replaced between the unsubscribe call and the subscribe call.
                this.Topics = newSubscribedTopics;

                if (subscribeSet.Count() > 0)
                {
                    this._subscriptionManager.SubscribeTopics(this.BuildSubscriptionTopics(new HashSet<string>(subscribeSet)));
                }
            }

            public void SubscribeTopics()
            {
                var subscribedTopics = this._topicsExtractor.ExtractAllTopics(this.LiquidityDetails);
                this._subscriptionManager.SubscribeTopics(this.BuildSubscriptionTopics(subscribedTopics));
                // Topics records exactly the set that was just sent to the manager, which is what
                // a later diff or unsubscribe compares against.
                this.Topics = subscribedTopics;
            }

            public void UnsubscribeTopics()
            {
                // Skips the manager call when nothing is subscribed; an empty set afterwards makes
                // a later call do nothing.
                if (this.Topics.Count > 0)
                {
                    this._subscriptionManager.UnsubscribeTopics(this.BuildSubscriptionTopics(this.Topics));
                    this.Topics = new HashSet<string>();
                }
            }

            /// <summary>
            /// Converts topic strings into streamer requests, and topics that fail to split are
            /// skipped. For example, parts ["x", "y", "z"] give Mode "cll_x_y" and Symbol "z". Each
            /// item points back to the singleton service.
            /// </summary>
            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<string> topics)
            {
                var sbscrups = new List<StreamerSymbolInfo>();
                foreach (string topic in topics)
                {
                    string[] topicParams = StringSearchUtil.GetTopicSplittedParts(topic);
                    if (topicParams != null)
                    {
                        string symbol = topicParams[2];
                        string mode = $"cll_{topicParams[0]}_{topicParams[1]}";
                        StreamerSymbolInfo item = new StreamerSymbolInfo(HistoricalLiquidityTopicService.Instance);
                        item.Symbol = symbol;
                        item.Mode = mode;
                        sbscrups.Add(item);
                    }
                }
                return sbscrups;
            }
        }
    }
}
