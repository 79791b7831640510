using TickerChartLive.Services.ApplicationsSharedMethods;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Common;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Linq;
namespace TickerChartLive.Services.MarketScope
{

    /// <summary>
    /// Live Market Scope Message Service
    /// </summary>
    public class MarketScopeTopicService : ITopicService
    {
        /// <summary>
        /// Created on first read of Instance. The same instance is also passed to every
        /// StreamerSymbolInfo, so streamer updates for those topics come back to ServerPushRealTime
        /// here.
        /// </summary>
        private static MarketScopeTopicService _instance;
        private MarketScopeMessagesParser _messageParser;
        private SubscriptionManager _subscriptionManager;
        /// <summary>
        /// Maps each registered panel to its topic tracker. A panel is a key at most once, because
        /// RegisterSubscriber returns early for a known key.
        /// </summary>
        private ConcurrentDictionary<IMarketScopeSubscriber, MarketScopeTopicSubscribersInfo> _marketScopeSubscribersTopics;

        /// <summary>
        /// Retreive the instance of this class
        /// </summary>
        public static MarketScopeTopicService Instance
        {
            get
            {
                //Create the instance of the class is it is not exist
                if (_instance == null)
                {
                    // Every later read returns this same object, so all panels share one
                    // dictionary and one SubscriptionManager.
                    _instance = new MarketScopeTopicService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Hidden constructure, to allow always having a single instance of the class at run time
        /// </summary>
        private MarketScopeTopicService()
        {
            _messageParser = new MarketScopeMessagesParser();
            _subscriptionManager = new SubscriptionManager();
            _marketScopeSubscribersTopics = new ConcurrentDictionary<IMarketScopeSubscriber, MarketScopeTopicSubscribersInfo>();
        }

        /// <summary>
        /// Called by the central StreamHub client service when there is any updates on MS topics
        /// </summary>
        /// <param name="topic">the topic in a formate (Exchange CompanyName Market)</param>
        /// <param name="data">the Data recieved</param>
        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            //Parse the Market Scope messages
            List<MarketScopeStreamerMessageInfo> parsedMessages = _messageParser.GetMarketScopeParsedMessage(data);
            //Push reatime data to the subscribers, we are pushing (From topic and parsedmessages) because subscribers can get IndexSymbol and Market from the parsed message
            PushRealTimeDataRecieved(topic, parsedMessages);
        }

        /// <summary>
        /// Called by the development client when a new Market Scope control created with an instance of IMarketScopeSubscriber
        /// </summary>
        public void RegisterSubscriber(IMarketScopeSubscriber subscriber)
        {
            //If the subscriber is already registered, skip
            if (_marketScopeSubscribersTopics.ContainsKey(subscriber))
            {
                // Registering twice does nothing, so a panel's topics are never subscribed a
                // second time. The steps below must keep their order: FetchInitialData fills
                // Markets, and SubscribeTopics builds its topics from those Markets.
                return;
            }
            //Tell the subscriber manager to register it with subscribers
            _marketScopeSubscribersTopics.TryAdd(subscriber, new MarketScopeTopicSubscribersInfo(subscriber, _subscriptionManager));
            //Tell the subscriber to fetch initial data about its topics
            _marketScopeSubscribersTopics[subscriber].FetchInitialData();
            //Tell the subscriber to subscribe topics
            _marketScopeSubscribersTopics[subscriber].SubscribeTopics();
        }

        /// <summary>
        /// Called by the development client when a Market Scope control removed and the subscriber needs to unsubscribe
        /// </summary>
        /// <param name="subscriber"></param>
        public void UnRegisterSubscriber(IMarketScopeSubscriber subscriber)
        {
            //If the subscriber is not registered, skip
            if (!_marketScopeSubscribersTopics.ContainsKey(subscriber))
            {
                // An unknown panel has nothing to drop.
                return;
            }
            //Tell the subscriber to unsubscribe
            _marketScopeSubscribersTopics[subscriber].UnsubscribeTopics();
            //Tell the subscriber manager to unregiter this subscriber
            MarketScopeTopicSubscribersInfo topicSubscriber;
            // The entry is removed only after its topics are unsubscribed, because the tracker
            // holds the topic set used to build the unsubscribe list.
            _marketScopeSubscribersTopics.TryRemove(subscriber, out topicSubscriber);
        }

        /// <summary>
        /// Called by the development client when Market Scope control changes the indexes (symbols) and paus (markets) has been changed by the user
        /// </summary>
        public void SubscribedTopicsUpdated(IMarketScopeSubscriber subscriber)
        {
            //If the subscriber is not registered, skip
            if (!_marketScopeSubscribersTopics.ContainsKey(subscriber))
            {
                // Panels that were never registered are ignored; they must call RegisterSubscriber
                // first. Markets are refreshed before the diff, because SubscribedTopicsChanged
                // compares topics built from the current Markets.
                return;
            }
            //Tell the subscriber to update the topics
            _marketScopeSubscribersTopics[subscriber].FetchInitialData();
            //Tell the subscriber another topics is required, he need to unsubscribe from those topics if any
            _marketScopeSubscribersTopics[subscriber].SubscribedTopicsChanged();
        }
     
        /// <summary>
        /// Used to retreive market id from topic
        /// </summary>
        /// <param name="topicParams"></param>
        /// <returns></returns>
        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            // Topic parts are in the order mode, exchange, market, the same order
            // BuildSubscriptionTopics reads. An array shorter than three throws
            // IndexOutOfRangeException.
            return topicParams[2];
        }

        /// <summary>
        /// When new data came, push them to subscribers
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="updates"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        private void PushRealTimeDataRecieved(string topic, List<MarketScopeStreamerMessageInfo> updates)
        {
            //Note this function could be call from non UI thread that is why we are invoking it to the main (UI) thread below
            Dictionary<MarketScopeTopicSubscribersInfo, List<MarketScopeStreamerMessageInfo>> subscribersConsumedUpdates = new Dictionary<MarketScopeTopicSubscribersInfo, List<MarketScopeStreamerMessageInfo>>();
            // Matching runs on the calling thread, and only delivery is posted to the UI thread.
            // The Synchronized attribute lets one push run at a time on this instance. Enumerating
            // the ConcurrentDictionary does not throw if a panel is added or removed meanwhile.
            foreach (MarketScopeTopicSubscribersInfo subscriberInfo in _marketScopeSubscribersTopics.Values)
            {
                // This is an exact string match, so the incoming topic must have the same format
                // as the topics made by the extractor.
                if (subscriberInfo.MarketScopeSubscribedTopics.Contains(topic))
                {
                    // Every matching panel receives the same list object.
                    subscribersConsumedUpdates[subscriberInfo] = updates;
                }
            }
            // BeginInvoke returns without waiting, so panels get the updates later on the UI
            // thread, after this method and its lock have been released.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    foreach (KeyValuePair<MarketScopeTopicSubscribersInfo, List<MarketScopeStreamerMessageInfo>> subscriberConsumedUpdate in subscribersConsumedUpdates)
                    {
                        //Push the updated data to the registered subscribers
                        subscriberConsumedUpdate.Key.MarketScopeSubscriber.PushMarketScopeRealTime(subscriberConsumedUpdate.Value);
                    }
                }));
        }

        /// <summary>
        /// Private helper class, to help detect changes in user subscriptions and to subscribe/unsubscribe from streamer
        /// </summary>
        private class MarketScopeTopicSubscribersInfo : ITopicSubscriberInfo
        {
            /// <summary>
            /// Tracks one panel's markets and the streamer topics currently subscribed for it, so
            /// that changes can be applied as a diff.
            /// </summary>
            private IMarketScopeSubscriber _marketScopeSubscriber;
            private HashSet<string> _currentSubscribedFormatedTopics;
            private SubscriptionManager _subscriptionManager;
            private MarketScopeSubscriberTopicsExtractor _marketScopeTopicsExtractor;
            /// <summary>
            /// Set by FetchInitialData and null until it is first called.
            /// </summary>
            private HashSet<string> _markets; //Array contains paus

            /// <summary>
            /// Retreive all current registered topics of this subscriber in the format Exchange NAme Market name
            /// </summary>
            public HashSet<string> MarketScopeSubscribedTopics
            {
                // Returns the live set. SubscribedTopicsChanged, SubscribeTopics and
                // UnsubscribeTopics replace it with a new set.
                get { return _currentSubscribedFormatedTopics; }
            }

            /// <summary>
            /// Retreive the subscriber
            /// </summary>
            public IMarketScopeSubscriber MarketScopeSubscriber
            {
                get { return _marketScopeSubscriber; }
                private set { _marketScopeSubscriber = value; }
            }

            /// <summary>
            /// Retruns list of the markets required by the subscriber {"M_NY" , "I_NY" , "I_LS" , ...}
            /// </summary>
            private HashSet<string> Markets
            {
                get { return _markets; }
                set { _markets = value; }
            }

            /// <summary>
            /// Construtor
            /// </summary>
            /// <param name="subscriber"></param>
            /// <param name="subscriptionManager"></param>
            public MarketScopeTopicSubscribersInfo(IMarketScopeSubscriber subscriber, SubscriptionManager subscriptionManager)
            {
                MarketScopeSubscriber = subscriber;
                _currentSubscribedFormatedTopics = new HashSet<string>();
                _subscriptionManager = subscriptionManager;
                _marketScopeTopicsExtractor = new MarketScopeSubscriberTopicsExtractor();
            }

            /// <summary>
            /// Refresh subscribed topics by asking the subscriber about the markets it needs to subscribe
            /// </summary>
            public void FetchInitialData()
            {
                // Only stores the markets. No subscription changes until SubscribeTopics or
                // SubscribedTopicsChanged runs.
                Markets = MarketScopeSubscriber.MarketScopeMarkets();
            }

            /// <summary>
            /// Called by the MarketScopeTopicService when Markets list has been changed 
            /// </summary>
            public void SubscribedTopicsChanged()
            {
                // oldTopics keeps a reference to the previous set, and the field is reassigned
                // below rather than modified. This keeps the lazy Except queries stable.
                HashSet<string> oldTopics = _currentSubscribedFormatedTopics;
                HashSet<string> newTopics = _marketScopeTopicsExtractor.ExtractAllTopics(Markets);
                //Compare for the differences
                IEnumerable<string> topicsToUnsubscribe = oldTopics.Except(newTopics);
                // Example: old {A, B} and new {B, C} give A to unsubscribe and C to subscribe, and
                // B stays untouched.
                IEnumerable<string> topicsToSubscribe = newTopics.Except(oldTopics);

                //If this instnace does not need to subscribe to any topic change any further
                if (topicsToUnsubscribe.Count() > 0)
                {
                    // The lazy query is copied into a set because BuildSubscriptionTopics takes a
                    // HashSet.
                    List<StreamerSymbolInfo> unSubscriptionTopics = BuildSubscriptionTopics(new HashSet<string>(topicsToUnsubscribe));
                    //Unsubscribe from old Markets
                    _subscriptionManager.UnsubscribeTopics(unSubscriptionTopics);
                }
                //Update Markets list
                _currentSubscribedFormatedTopics = newTopics;
                // Unsubscribing runs before subscribing, and the field is updated in between. When
                // both sets are empty, no SubscriptionManager call is made.
                if (topicsToSubscribe.Count() > 0)
                {
                    //Subscribe to new Markets
                    _subscriptionManager.SubscribeTopics(BuildSubscriptionTopics(new HashSet<string>(topicsToSubscribe)));
                }
            }

            /// <summary>
            /// Called by MarketScopeTopicService class to subscribe this instance from its topics
            /// </summary>
            public void SubscribeTopics()
            {
                // This subscribes the full set with no diff against earlier topics, which is why
                // RegisterSubscriber calls it only once per panel.
                HashSet<string> newTopics = _marketScopeTopicsExtractor.ExtractAllTopics(Markets);
                _subscriptionManager.SubscribeTopics(BuildSubscriptionTopics(newTopics));
                _currentSubscribedFormatedTopics = newTopics;
            }

            /// <summary>
            /// Called by the MarketScopeTopicService when a Market Scope control instnace needs to be removed
            /// </summary>            
            public void UnsubscribeTopics()
            {
                // When nothing is subscribed, SubscriptionManager is not called.
                if (_currentSubscribedFormatedTopics.Count > 0)
                {
                    //cancel all subscribers
                    _subscriptionManager.UnsubscribeTopics(BuildSubscriptionTopics(_currentSubscribedFormatedTopics));
                    // The set is replaced with an empty one, so a second call does nothing.
                    _currentSubscribedFormatedTopics = new HashSet<string>();
                }
            }

            /// <summary>
            /// Helper function building quotes json objects
            /// </summary>
            /// <param name="topics"></param>
            /// <returns></returns>
            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<string> topics)
            {
                List<StreamerSymbolInfo> subscriptionList = new List<StreamerSymbolInfo>();
                foreach (string topicName in topics)
                {
                    // Each topic must split into at least three parts: mode, exchange and market.
                    // For example, the parts ["M", "NY", "MKT"] give Symbol "NY:MKT" and Mode "M".
                    string[] topicParts = StringSearchUtil.GetTopicSplittedParts(topicName);
                    // A topic that will not split (the extractor's "SCOPE_" form) is skipped, as the
                    // numerical alerts' topics are.
                    if (topicParts == null)
                        continue;
                    string mode = topicParts[0];
                    string exchange = topicParts[1];
                    string market = topicParts[2];

                    // This service is the owner, so updates for the symbol are pushed back to
                    // ServerPushRealTime.
                    StreamerSymbolInfo info = new StreamerSymbolInfo(MarketScopeTopicService.Instance);
                    info.Symbol = exchange + ":" + market;
                    info.Mode = mode;
                    subscriptionList.Add(info);
                }
                return subscriptionList;
            }
        }
    }
}
