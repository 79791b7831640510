/*
 * Routes numerical-alert stream messages to registered subscribers and keeps each subscriber's
 * streamer subscriptions in step with its chosen markets and interval. A subscriber is registered
 * once, which reads its markets and interval and subscribes the topics built from them through one
 * subscription manager shared by all subscribers. When a subscriber's settings change, its topics
 * are rebuilt and only the difference is unsubscribed and subscribed. Incoming messages are
 * parsed, matched by topic against each subscriber's current set, and delivered on the main form's
 * UI thread.
 */
using Common;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.NumeicalAlerts;
using TickerChartLive.Services.Quotes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TickerChartLive.Services.NumeicalAlerts
{
    public class NumericalAlertsTopicService : ITopicService
    {
        #region Fields
        /// <summary>
        /// Created lazily on the first read of Instance; the private constructor means it is the
        /// only way to get one.
        /// </summary>
        private static NumericalAlertsTopicService instance;
        private NumericalAlertsMessagesParser numericalAlertsMessagesParser;

        /// <summary>
        /// One manager is handed to every subscriber info, so all subscribe and unsubscribe calls
        /// go through the same object.
        /// </summary>
        private SubscriptionManager subscriptionManager;

        /// <summary>
        /// Keyed by subscriber, so each subscriber has at most one info and one topic set.
        /// </summary>
        private ConcurrentDictionary<INumericalAlertsSubscriber, NumericalAlertsTopicSubscriberInfo> subscribersInfo;

        #endregion

        #region Properties
        public static NumericalAlertsTopicService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NumericalAlertsTopicService();
                }
                return instance;
            }
        }
        #endregion

        #region Constructors
        private NumericalAlertsTopicService()
        {
            this.numericalAlertsMessagesParser = new NumericalAlertsMessagesParser();
            this.subscriptionManager = new SubscriptionManager();
            this.subscribersInfo = new ConcurrentDictionary<INumericalAlertsSubscriber, NumericalAlertsTopicSubscriberInfo>();
        }
        #endregion

        #region Public Methods
        #region ITopicService Interface

        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            // A null parse result drops the message without notifying anyone.
            NumericalAlertsStreamerMessageInfo numericalAlertsMessage = this.numericalAlertsMessagesParser.GetNumericalAlertsParsedMessage(topic, data);
            if (numericalAlertsMessage != null)
            {

                this.PushRealTimeDataRecieved(topic, numericalAlertsMessage);
            }
        }
        #endregion

        public void RegisterSubscriber(INumericalAlertsSubscriber subscriber)
        {
            // Registering the same subscriber again is a no-op and does not re-subscribe its
            // topics.
            if (this.subscribersInfo.ContainsKey(subscriber))
            {
                return;
            }

            //add subscriber
            this.subscribersInfo.TryAdd(subscriber, new NumericalAlertsTopicSubscriberInfo(subscriber, this.subscriptionManager));

            //populate subscriber initial data
            this.subscribersInfo[subscriber].FetchInitialData();

            //subscribe its topics
            this.subscribersInfo[subscriber].SubscribeTopics();
        }

        public void UnRegisterSubscriber(INumericalAlertsSubscriber subscriber)
        {
            if (!this.subscribersInfo.ContainsKey(subscriber))
            {
                return;
            }
            //unsubscribe subscriber topics
            this.subscribersInfo[subscriber].UnsubscribeTopics();

            //remove subscriber
            NumericalAlertsTopicSubscriberInfo numericalAlertsSubscriberInfo;
            this.subscribersInfo.TryRemove(subscriber, out numericalAlertsSubscriberInfo);
        }

        public void SubscribedTopicsUpdated(INumericalAlertsSubscriber subscriber)
        {
            if (!this.subscribersInfo.ContainsKey(subscriber))
            {
                return;
            }

            //populate subscriber initial data
            this.subscribersInfo[subscriber].FetchInitialData();

            //update topics
            this.subscribersInfo[subscriber].SubscribedTopicsChanged();
        }

        /// <summary>
        /// Synchronized takes a lock on this instance, so concurrent pushes collect their matching
        /// subscribers one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PushRealTimeDataRecieved(string topic, NumericalAlertsStreamerMessageInfo updateInfo)
        {
            // The set keeps each subscriber once even if the loop found it more than once.
            HashSet<INumericalAlertsSubscriber> affectedSubscribers = new HashSet<INumericalAlertsSubscriber>();

            foreach (NumericalAlertsTopicSubscriberInfo susbcriberInfo in this.subscribersInfo.Values)
            {
                //find the subscribers that needs this topic
                if (susbcriberInfo.GetSubscribedTopics().Contains(topic))
                {
                    affectedSubscribers.Add(susbcriberInfo.Subscriber);
                }
            }
            // BeginInvoke queues delivery on the UI thread and returns at once. The captured set
            // is fixed at this point, so a subscriber removed before the delegate runs still gets
            // this update.
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                foreach (INumericalAlertsSubscriber subscriber in affectedSubscribers)
                {
                    subscriber.PushNumericalAlertsUpdates(updateInfo);
                }
            });
        }

        public string GetMarketAbrvFromTopic(string[] topicParams)
        {
            // Returns an empty string whatever the parameters are.
            return "";
        }
        #endregion

        #region NumericalAlertsTopicSubscriberInfo Class
        private class NumericalAlertsTopicSubscriberInfo : ITopicSubscriberInfo
        {
            #region Fields
            private INumericalAlertsSubscriber subscriber;

            private HashSet<string> subscribedTopics;

            private SubscriptionManager subscriptionManager;

            private NumericalAlertsSubscriberTopicsExtractor numericalAlertsSubscriberTopicsExtractor;

            /// <summary>
            /// Stays null until FetchInitialData runs.
            /// </summary>
            private HashSet<string> subscribedMarkets;

            private string interval;
            #endregion

            #region Constructors
            public NumericalAlertsTopicSubscriberInfo(INumericalAlertsSubscriber subscriber, SubscriptionManager subscriptionManager)
            {
                this.Subscriber = subscriber;
                this.subscribedTopics = new HashSet<string>();
                this.subscriptionManager = subscriptionManager;

                this.numericalAlertsSubscriberTopicsExtractor = new NumericalAlertsSubscriberTopicsExtractor();
            }
            #endregion

            #region Public Methods
            public void FetchInitialData()
            {
                this.subscribedMarkets = this.Subscriber.NumericalAlertsMarkets();
                this.interval = this.Subscriber.NumericalAlertsInterval();
            }

            public void SubscribedTopicsChanged()
            {
                // The old set is held in a local, so replacing the field below does not change the
                // lazily evaluated Except queries built from it.
                HashSet<string> oldSubscriptionTopics = this.subscribedTopics;

                HashSet<string> newSubscriptionTopics = this.numericalAlertsSubscriberTopicsExtractor.ExtractAllTopics(this.subscribedMarkets, this.interval);

                IEnumerable<string> removedTopics = oldSubscriptionTopics.Except(newSubscriptionTopics);

                IEnumerable<string> addedTopics = newSubscriptionTopics.Except(oldSubscriptionTopics);

                // Removed topics are unsubscribed before the field is swapped and added ones are
                // subscribed after, so the stored set reflects the new topics only once the old
                // ones are released. For example, old {a, b} and new {b, c} unsubscribes a,
                // subscribes c and leaves b untouched.
                if (removedTopics.Count() > 0)
                {
                    List<StreamerSymbolInfo> removedTopicsInfo = this.BuildSubscriptionTopics(new HashSet<string>(removedTopics));

                    this.subscriptionManager.UnsubscribeTopics(removedTopicsInfo);
                }

                this.subscribedTopics = newSubscriptionTopics;

                if (addedTopics.Count() > 0)
                {
                    this.subscriptionManager.SubscribeTopics(this.BuildSubscriptionTopics(new HashSet<string>(addedTopics)));
                }
            }

            public void SubscribeTopics()
            {
                // Subscribes every extracted topic without comparing to the current set, so it is
                // meant for the first subscription after registration.
                HashSet<string> newSubscriptionTopics = this.numericalAlertsSubscriberTopicsExtractor.ExtractAllTopics(this.subscribedMarkets, this.interval);

                this.subscriptionManager.SubscribeTopics(this.BuildSubscriptionTopics(newSubscriptionTopics));

                this.subscribedTopics = newSubscriptionTopics;
            }

            /// <summary>
            /// Replaces the set with an empty one, so a push reading the earlier set on the
            /// streamer thread never sees it cleared.
            /// </summary>
            public void UnsubscribeTopics()
            {
                if (this.subscribedTopics.Count > 0)
                {
                    this.subscriptionManager.UnsubscribeTopics(this.BuildSubscriptionTopics(this.subscribedTopics));

                    this.subscribedTopics = new HashSet<string>();
                }
            }

            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<string> topics)
            {
                List<StreamerSymbolInfo> subscriptionTopics = new List<StreamerSymbolInfo>();
                foreach (var topic in topics)
                {
                    // Topics that cannot be split are skipped, so the result can be shorter than
                    // the input.
                    string[] topicSplitted = StringSearchUtil.GetTopicSplittedParts(topic);
                    if (topicSplitted == null)
                    {
                        continue;
                    }
                    // The first two parts form the mode and the third is the symbol. For example,
                    // parts ["A", "B", "C"] give Mode "A.B" and Symbol "C".
                    string topicMode = $@"{topicSplitted[0]}.{topicSplitted[1]}";
                    string symbol = topicSplitted[2];
                    // Each entry carries the singleton service, not this subscriber info.
                    StreamerSymbolInfo subscribeTopicInfo = new StreamerSymbolInfo(NumericalAlertsTopicService.Instance);

                    subscribeTopicInfo.Symbol = symbol;
                    subscribeTopicInfo.Mode = topicMode;
                    subscriptionTopics.Add(subscribeTopicInfo);
                }

                return subscriptionTopics;
            }
            #endregion

            #region Getters
            public HashSet<string> GetSubscribedTopics()
            {
                // Returns the live set; the push path reads it on another thread, which is why
                // updates replace the set instead of changing it in place.
                return this.subscribedTopics;
            }

            public INumericalAlertsSubscriber Subscriber
            {
                get
                {
                    return this.subscriber;
                }
                private set
                {
                    this.subscriber = value;
                }
            }
            #endregion
        }
        #endregion
    }
}
