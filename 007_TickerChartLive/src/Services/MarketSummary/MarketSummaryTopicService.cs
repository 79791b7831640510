using Common.Market;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Watchlist;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TickerChartLive.Services.MarketSummary
{
    /// <summary>
    /// The streamer client's service which provides market summary related wrappers and datastructures. 
    /// </summary>
    public class MarketSummaryTopicService : ITopicService
    {

        #region Members

        /// <summary>
        /// Lazily created without locking, so first access from two threads at once could create
        /// two instances.
        /// </summary>
        private static MarketSummaryTopicService instance;
        public static MarketSummaryTopicService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MarketSummaryTopicService();
                }

                return instance;
            }
        }

        /// <summary>
        /// Holds market summary subscriber objects
        /// </summary>
        private List<IMarketSummarySubscriber> subscribers;

        /// <summary>
        /// Holds market summary streaming data 
        /// </summary>
        private readonly Dictionary<String, MarketSummaryStreamerMessageInfo> marketSummaryInfos;

        /// <summary>
        /// Holds market's market summary parser
        /// </summary>
        private MarketSummaryMessagesParser marketSummaryParser;

        /// <summary>
        /// Helps the topic service to undertake subscription operations
        /// </summary>
        private SubscriptionManager subscriptionManager;

        /// <summary>
        /// List of market symbols to listen
        /// </summary>
        private List<StreamerSymbolInfo> symbols;

        /// <summary>
        /// Helps with threading issues in handling the server push - Master Thread
        /// </summary>
        private Object serverPushRealTimeLock;

        #endregion

        #region Constructors

        private MarketSummaryTopicService()
        {
            serverPushRealTimeLock = new Object();

            marketSummaryParser = new MarketSummaryMessagesParser();
            subscriptionManager = new SubscriptionManager();
            subscribers = new List<IMarketSummarySubscriber>();
            marketSummaryInfos = new Dictionary<string, MarketSummaryStreamerMessageInfo>();
            symbols = new List<StreamerSymbolInfo>();
        }

        #endregion

        #region ITopicService Members

        /// <summary>
        /// Start consuming data from the market summary topic after registration 
        /// </summary>
        public void Start()
        {
            // Unsubscribes the previous symbol list first, so calling Start again does not leave
            // duplicate subscriptions.
            UnRegisterTopics();
            RegisterTopics();
        }

        /// <summary>
        /// Delegated function to treat in with the streaming data (Called on Worker Thread) 
        /// </summary>
        /// <param name="topic">The concerning topic</param>
        /// <param name="data">Data contained within the streamer message</param>
        public void ServerPushRealTime(String topic, Dictionary<String, String> data)
        {
            lock (serverPushRealTimeLock)
            {
                // One info object is kept per market abbreviation taken from the topic, created on
                // the first message for that market.
                String marketAbrv = new TopicInfo(topic).Abrv;

                if (!marketSummaryInfos.ContainsKey(marketAbrv))
                {
                    marketSummaryInfos.Add(marketAbrv, new MarketSummaryStreamerMessageInfo());
                }

                MarketSummaryStreamerMessageInfo info = marketSummaryInfos[marketAbrv];
                info.MarketAbrv = marketAbrv;


                // Parsing and notification happen under the lock, so messages for all markets are
                // processed one at a time.
                Boolean isMarketStatusChanged = marketSummaryParser.GetMarketSummaryParsedMessage(data, info);

                //Notify all subscribers
                PushRealTimeDataRecieved(info, isMarketStatusChanged);

            }

        }

        /// <summary>
        /// Adds a subscriber to be informed about the summary updates 
        /// </summary>
        /// <param name="subscriber">The object to inform</param>
        public void RegisterSubscriber(IMarketSummarySubscriber subscriber)
        {
            // Duplicates are ignored, so each subscriber is notified once per update.
            if (subscribers.Contains(subscriber))
            {
                return;
            }

            subscribers.Add(subscriber);
        }

        /// <summary>
        /// Removes a subscriber from the summary's updates notification list
        /// </summary>
        /// <param name="subscriber"></param>
        public void UnRegisterSubscriber(IMarketSummarySubscriber subscriber)
        {

            if (!subscribers.Contains(subscriber))
            {
                return;
            }

            subscribers.Remove(subscriber);

        }

        public String GetMarketAbrvFromTopic(String[] topicParams)
        {
            // Expects the market abbreviation at index 2 of the split topic. Shorter arrays throw
            // IndexOutOfRangeException.
            return topicParams[2];
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Synchronized locks the instance for the call. It does not cover the delegates, which run
        /// later on the UI thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

        /// <summary>
        /// Informs subscribers about updates (Called on Worker Thread)
        /// </summary>
        /// <param name="update">The updated market summary</param> 
        /// <param name="isMarketStatusChanged">Whether the market status has changed</param>
        private void PushRealTimeDataRecieved(MarketSummaryStreamerMessageInfo update, Boolean isMarketStatusChanged)
        {
            // The status-change notice is posted before the general update, so subscribers on the
            // UI thread see it first. The same shared info object is passed, so later messages may
            // have changed it by the time the delegates run.
            if (isMarketStatusChanged)
            {
                // On Main Thread
                TcAppSharedMethods.MainForm.BeginInvoke(
                    (MethodInvoker)delegate
                    {
                        // Subscribers are enumerated on the UI thread. Registering or
                        // unregistering during this loop would throw InvalidOperationException.
                        foreach (var subscriber in subscribers)
                        {
                            subscriber.MarketSummaryStatusChanged(update);
                        }

                    }
                );
            }

            // On Main Thread
            TcAppSharedMethods.MainForm.BeginInvoke(
                (MethodInvoker)delegate
                {
                    foreach (var subscriber in subscribers)
                    {
                        subscriber.MarketSummaryUpdated(update);
                    }

                }
            );

        }

        /// <summary>
        /// Subscribes to the topic with all the markets
        /// </summary>
        private void RegisterTopics()
        {
            // The old list is replaced rather than cleared, because it was just passed to
            // UnsubscribeTopics.
            symbols = new List<StreamerSymbolInfo>();

            var allMarkets = WatchlistsService.Instance.GetAllMarkets();
            symbols = BuildSubscriptionTopics(allMarkets);


            subscriptionManager.SubscribeTopics(symbols);
        }

        /// <summary>
        /// Detaches from the topic with all markets to acquire
        /// </summary>
        private void UnRegisterTopics()
        {
            if (symbols.Count == 0)
            {
                return;
            }

            subscriptionManager.UnsubscribeTopics(symbols);
        }

        /// <summary>
        /// Builds the topic names for subscription, given a list of markets
        /// </summary>
        /// <param name="markets">List of markets</param>
        /// <returns>List of topic names</returns>
        private List<StreamerSymbolInfo> BuildSubscriptionTopics(List<MarketRowInfo> markets)
        {
            List<StreamerSymbolInfo> symbols = new List<StreamerSymbolInfo>();

            foreach (MarketRowInfo market in markets)
            {
                var symbol = new StreamerSymbolInfo(MarketSummaryTopicService.Instance);

                symbol.Symbol = market.Abrv;
                // Each market gets one symbol with mode MARKET_SUMMARY, routed back to this
                // singleton.
                symbol.Mode = "MARKET_SUMMARY";

                symbols.Add(symbol);
            }

            return symbols;


        }

        /// <summary>
        /// Sends the cached state synchronously on the caller's thread, without taking the push
        /// lock. It does nothing until the first message for that market has arrived.
        /// </summary>
        public void RequestMarketSummarySnapShot(IMarketSummarySubscriber subscriber, String selectedMarket)
        {
            // No snapshot available yet on the selected Market
            if (!marketSummaryInfos.ContainsKey(selectedMarket))
            {
                return;
            }

            // Request snapshot for selected Market
            subscriber.MarketSummaryUpdated(marketSummaryInfos[selectedMarket]);

        }

        public MarketSummaryStatus GetMarketStatus(String marketAbrv)
        {
            if (!marketSummaryInfos.ContainsKey(marketAbrv))
            {
                // None means no summary message has been received for the market.
                return MarketSummaryStatus.None;
            }

            return marketSummaryInfos[marketAbrv].Status;
        }

        #endregion
    }





}
