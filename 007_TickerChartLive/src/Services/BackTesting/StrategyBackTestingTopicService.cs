/*
 * Subscribes to streamed back-testing order topics, one per strategy name, through a single
 * SubscriptionManager. Pushed order data goes to the strategy-watch panel of the back-testing
 * dialog. UpdateSubscribedTopicsAndSubscribe builds the topic list and subscribes it, and
 * UnRegisterTopicsList later unsubscribes whatever list is current. Each built StreamerSymbolInfo
 * points back at this singleton, which is how pushes for these topics reach ServerPushRealTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Dialogs.BackTesting;

namespace TickerChartLive.Services.BackTesting
{
    public class StrategyBackTestingTopicService : ITopicService
    {
        private static StrategyBackTestingTopicService _Instance;
        /// <summary>
        /// Created on first access; every topic built here names this instance as its handler.
        /// </summary>
        public static StrategyBackTestingTopicService Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new StrategyBackTestingTopicService();
                return _Instance;
            }
        }

        SubscriptionManager _SubscriptionManager;

        List<StreamerSymbolInfo> _TopicsList;

        private StrategyBackTestingTopicService()
        {
            _TopicsList = new List<StreamerSymbolInfo>();
            _SubscriptionManager = new SubscriptionManager();
            _TopicsList = new List<StreamerSymbolInfo>();
        }

        /// <summary>
        /// The current list is overwritten, not merged, so UnRegisterTopicsList must run before
        /// this call if the earlier topics are to be released.
        /// </summary>
        public void UpdateSubscribedTopicsAndSubscribe(List<string> strategies, Object caller)
        {
            _TopicsList = GetAllTopics(strategies, caller);
            RegisterTopicsList();
        }

        private void RegisterTopicsList()
        {
            // A null or empty list makes no call to the subscription manager.
            if (_TopicsList == null || _TopicsList.Count < 1)
                return;

            _SubscriptionManager.SubscribeTopics(_TopicsList);
        }


        public void UnRegisterTopicsList() {
            if (_TopicsList == null || _TopicsList.Count < 1)
                return;

            _SubscriptionManager.UnsubscribeTopics(_TopicsList);
        }

        private List<StreamerSymbolInfo> GetAllTopics(List<string> strategies, Object caller) {

            List<StreamerSymbolInfo> list = new List<StreamerSymbolInfo>();

            foreach (var strategy in strategies)
            {
                // For a strategy named Momentum the topic is BT.Strategy.Momentum.Order.New, and
                // every entry shares the mode BT.Strategy.Order.
                string topic = string.Format("BT.Strategy.{0}.Order.New", strategy);

                StreamerSymbolInfo streamerSymbolInfo = new StreamerSymbolInfo(
                        StrategyBackTestingTopicService.Instance);

                streamerSymbolInfo.Symbol = topic;
                streamerSymbolInfo.Mode = "BT.Strategy.Order";

                list.Add(streamerSymbolInfo);
            }

            return list;
        }

        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            // Returns the fixed mode string whatever the topic parts are.
            return "BT.Strategy.Order";
        }

        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            // Pushes that arrive without the StrategyBackTesting feature authorization are
            // dropped.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.StrategyBackTesting))
            {
                StrategyBackTestingDialog.Instance.DockPanel_StrategyWatch.PushRealTimeData(topic, data);
            }            
        }
    }
}
