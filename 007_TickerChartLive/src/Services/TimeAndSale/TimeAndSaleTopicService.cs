/*
 * Routes time-and-sale streaming updates from the server to registered subscribers, applying each
 * subscriber's own filter. A singleton holds one SubscriberTopicInfo per subscriber in a
 * concurrent dictionary. Registration fetches the subscriber's symbols and filter, turns the
 * symbols into topics with TimeAndSaleSubscriberTopicsExtractor and subscribes them through one
 * shared SubscriptionManager. Incoming data enters through ServerPushRealTime, is parsed and
 * handed to TimeAndSaleDispatcher, which calls back PushRealTimeDataRecievedFromDispatcher with
 * updates grouped by topic. That callback matches topics to subscribers, filters each update and
 * pushes the results on the main form's thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;

namespace TickerChartLive.Services.TimeAndSale
{
    /// <summary>
    /// Manages the Time & Sale topic real-time updates flow from Pushing Streaming server
    /// to the subscribed topic's subscribers.
    /// </summary>
    public class TimeAndSaleTopicService : ITopicService
    {
        #region Static Singleton
        private static TimeAndSaleTopicService instance = null;
        /// <summary>
        /// Created on first access; every StreamerSymbolInfo built in this file is given this
        /// instance.
        /// </summary>
        public static TimeAndSaleTopicService Instance
        {
            get
            {
                if (instance == null)
                    instance = new TimeAndSaleTopicService();

                return instance;
            }
        } //end Instance 
        #endregion

        #region Privates
        /// <summary>
        /// One manager is shared by every SubscriberTopicInfo, so all subscribe and unsubscribe
        /// calls for this service go through it.
        /// </summary>
        private SubscriptionManager mSubscriptionManager;

        private TimeAndSaleMessagesParser messagesParser;

        //Responsible on dispatching delayed updates from pending-updates-queue to subscribers
        private TimeAndSaleDispatcher messagesForwarder;

        /// <summary>
        /// Keyed by the subscriber object; the value holds that subscriber's current topics,
        /// tracked symbols and filter.
        /// </summary>
        private ConcurrentDictionary<ITimeAndSaleSubscriber, SubscriberTopicInfo> subscribedTopics;
        #endregion

        /// <summary>
        /// Block singleton instance creation
        /// </summary>
        private TimeAndSaleTopicService()
        {
            mSubscriptionManager = new SubscriptionManager();
            messagesParser = new TimeAndSaleMessagesParser();
            // The dispatcher is given the callback that receives batches of parsed updates keyed
            // by topic.
            messagesForwarder = new TimeAndSaleDispatcher(PushRealTimeDataRecievedFromDispatcher);
            subscribedTopics = new ConcurrentDictionary<ITimeAndSaleSubscriber, SubscriberTopicInfo>();
        } // end Blocked Constructor

        /// <summary>
        /// Process the incoming server update and forward them to the subscribers
        /// </summary>
        public void ServerPushRealTime(string topic, Dictionary<string, string> data)
        {
            // A null parse result means nothing is queued for this message.
            List<TimeAndSaleStreamerMessageInfo> update = messagesParser.GetTimeAndSaleParsedMessage(topic, data);

            if (update != null)
                messagesForwarder.AddMessage(topic, update);
        } // end ServerPushRealTime

        /// <summary>
        /// Register the time and sale subscriber to be able to start receiving real-time updates.
        /// </summary>
        /// <param name="subscriber"></param>
        public void RegisterSubscriber(ITimeAndSaleSubscriber subscriber)
        {
            // A repeated registration is ignored, so a subscriber's topics are subscribed only
            // once.
            if (subscribedTopics.ContainsKey(subscriber))
                return;

            subscribedTopics.TryAdd(subscriber, new SubscriberTopicInfo(subscriber, mSubscriptionManager));
            // FetchInitialData must run before SubscribeTopics, because SubscribeTopics reads the
            // symbol set it stores; without it the extractor would iterate a null set and throw.
            subscribedTopics[subscriber].FetchInitialData();
            subscribedTopics[subscriber].SubscribeTopics();
        } // end RegisterSubscriber

        /// <summary>
        /// Un-register the time and sale subscriber to stop receiving real-time updates.
        /// </summary>
        /// <param name="subscriber"></param>
        public void UnRegisterSubscriber(ITimeAndSaleSubscriber subscriber)
        {
            if (!subscribedTopics.ContainsKey(subscriber))
                return;

            // Topics are unsubscribed while the entry is still in the dictionary, and only then is
            // the entry dropped.
            subscribedTopics[subscriber].UnsubscribeTopics();

            SubscriberTopicInfo subscriberToRemove;
            subscribedTopics.TryRemove(subscriber, out subscriberToRemove);
        } // end UnRegisterSubscriber

        /// <summary>
        /// Subscribed topics has updated, subscriber will refresh its subscription list.
        /// </summary>
        /// <param name="subscriber"></param>
        public void SubscribedTopicsUpdated(ITimeAndSaleSubscriber subscriber)
        {
            if (!subscribedTopics.ContainsKey(subscriber))
                return;

            // Symbols and filter are read again first, so the diff in SubscribedTopicsChanged
            // works on the subscriber's new symbol set; a subscriber that was never registered is
            // ignored.
            subscribedTopics[subscriber].FetchInitialData();
            subscribedTopics[subscriber].SubscribedTopicsChanged();
        } // SubscribedTopicsUpdated

        /// <summary>
        /// Convert each topic params to market-abbreviation.
        /// </summary>
        /// <param name="topicParams"></param>
        /// <returns></returns>
        public String GetMarketAbrvFromTopic(String[] topicParams)
        {
            // Returns the third element as it stands: { type, symbol, market } gives market. An
            // array with fewer than three elements throws.
            return topicParams[2];
        } // end GetMarketAbrvFromTopic

        /// <summary>
        /// Synchronized locks on the service instance, so dispatcher callbacks are handled one at a
        /// time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void PushRealTimeDataRecievedFromDispatcher(Dictionary<string, List<TimeAndSaleStreamerMessageInfo>> serverUpdates)
        {
            // Keys are SubscriberTopicInfo references, so updates for several topics of the same
            // subscriber are merged into one list.
            Dictionary<SubscriberTopicInfo, List<TimeAndSaleStreamerMessageInfo>> finalUpdatesToPush
                = new Dictionary<SubscriberTopicInfo, List<TimeAndSaleStreamerMessageInfo>>();

            foreach (KeyValuePair<string, List<TimeAndSaleStreamerMessageInfo>> serverUpdate in serverUpdates)
            {
                string topic = serverUpdate.Key;
                List<TimeAndSaleStreamerMessageInfo> updates = serverUpdate.Value;

                foreach (SubscriberTopicInfo subscriberTopicInfo in subscribedTopics.Values)
                {
                    // Only subscribers whose current topic set contains this topic see its
                    // updates.
                    if (subscriberTopicInfo.GetTopics().Contains(topic))
                    {
                        List<TimeAndSaleStreamerMessageInfo> updatesToPass = new List<TimeAndSaleStreamerMessageInfo>();

                        foreach (TimeAndSaleStreamerMessageInfo update in updates)
                        {
                            // A subscriber with no filter gets every update.
                            if (subscriberTopicInfo.GetAppliedFilter() == null || IsTimeAndSaleUpdateMessagePassFilterConditions(subscriberTopicInfo.GetAppliedFilter(), update))
                                updatesToPass.Add(update);
                        }
                        
                        // An entry is made even when the filter passes nothing, so a matching
                        // subscriber can be pushed an empty list.
                        if (finalUpdatesToPush.ContainsKey(subscriberTopicInfo))
                            finalUpdatesToPush[subscriberTopicInfo].AddRange(updatesToPass);
                        else
                            finalUpdatesToPush.Add(subscriberTopicInfo, updatesToPass);
                    }
                } // end foreach
            } // end foreach

            // BeginInvoke queues the pushes on the main form's thread and returns at once, so
            // subscribers are called there after this method has released its lock.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    foreach (KeyValuePair<SubscriberTopicInfo, List<TimeAndSaleStreamerMessageInfo>> topicUpdates in finalUpdatesToPush)
                        topicUpdates.Key.GetSubscriber().PushTimeAndSaleUpdates(topicUpdates.Value);
                }));
        } // end PushRealTimeDataRecievedFromDispatcher

        private bool IsTimeAndSaleUpdateMessagePassFilterConditions(TimeAndSaleFilterInfo appliedFilter, TimeAndSaleStreamerMessageInfo update)
        {
            // An update whose last price, last volume or split is not numeric fails the filter
            // outright.
            if (!ConversionUtils.IsNumeric(update.Last.OriginalValue))
                return false;

            if (!ConversionUtils.IsNumeric(update.LastVolume.OriginalValue))
                return false;

            if (!ConversionUtils.IsNumeric(update.Split.OriginalValue))
                return false;

            // The value condition compares LastValue, while the other three conditions compare the
            // fields checked above.
            double price = update.Last.DoubleValue;
            double volume = update.LastVolume.DoubleValue;
            double priceInMills = update.LastValue.DoubleValue;
            double split = update.Split.DoubleValue;

            if (!IsPassedCondition(appliedFilter.PriceCondition, price, appliedFilter.FromPrice, appliedFilter.ToPrice))
                return false;

            if (!IsPassedCondition(appliedFilter.VolumeCondition, volume, appliedFilter.FromVolume, appliedFilter.ToVolume))
                return false;

            if (!IsPassedCondition(appliedFilter.ValueCondition, priceInMills, appliedFilter.FromValue, appliedFilter.ToValue))
                return false;

            if (!IsPassedCondition(appliedFilter.SplitCondition, split, appliedFilter.FromSplit, appliedFilter.ToSplit))
                return false;

            return true;
        }

        /// <summary>
        /// value is the lower bound or single operand; toValue is used only by Between.
        /// </summary>
        private bool IsPassedCondition(CompanyTradesFilterOperation condition, double newValue, double value, double toValue)
        {
            switch (condition)
            {
                case CompanyTradesFilterOperation.GreaterThan:
                    if (newValue <= value)
                        return false;
                    break;
                case CompanyTradesFilterOperation.LessThan:
                    if (newValue >= value)
                        return false;
                    break;
                case CompanyTradesFilterOperation.EqualTo:
                    if (newValue != value)
                        return false;
                    break;
                case CompanyTradesFilterOperation.GreaterThanOrEqual:
                    if (newValue < value)
                        return false;
                    break;
                case CompanyTradesFilterOperation.LessThanOrEqual:
                    if (newValue > value)
                        return false;
                    break;
                // Between is inclusive at both ends: with 10 and 20, a value of 20 passes and 20.5
                // fails.
                case CompanyTradesFilterOperation.Between:
                    if (newValue < value || newValue > toValue)
                        return false;
                    break;
            }

            // Any condition not matched by a case passes.
            return true;
        }

        /// <summary>
        /// Per-subscriber state: the topics currently subscribed, plus the symbols and filter last
        /// fetched from the subscriber.
        /// </summary>
        private class SubscriberTopicInfo : ITopicSubscriberInfo
        {
            private ITimeAndSaleSubscriber mSubscriber;
            /// <summary>
            /// Holds what has been sent to the subscription manager; the dispatcher callback
            /// matches incoming topics against this set.
            /// </summary>
            private HashSet<string> mTopics;
            private SubscriptionManager mSubscriptionManager;

            private TimeAndSaleSubscriberTopicsExtractor mTopicsExtractor;
            private HashSet<string> symbolsToBeTracked;
            private TimeAndSaleFilterInfo timeAndSaleFilterInfo;

            public HashSet<string> GetTopics() { return mTopics; }

            public ITimeAndSaleSubscriber GetSubscriber() { return mSubscriber; }
            private void SetSubscriber(ITimeAndSaleSubscriber value) { mSubscriber = value; }

            private HashSet<string> GetSymbolsToBeTracked() { return symbolsToBeTracked; }
            private void SetSymbolsToBeTracked(HashSet<string> value) { symbolsToBeTracked = value; }
            public TimeAndSaleFilterInfo GetAppliedFilter() { return timeAndSaleFilterInfo; }
            public void SetAppliedFilter(TimeAndSaleFilterInfo value) { timeAndSaleFilterInfo = value; }

            public SubscriberTopicInfo(ITimeAndSaleSubscriber subscriber, SubscriptionManager subscriptionManager)
            {
                this.SetSubscriber(subscriber);
                this.mTopics = new HashSet<String>();
                this.mSubscriptionManager = subscriptionManager;
                this.mTopicsExtractor = new TimeAndSaleSubscriberTopicsExtractor();
            }

            /// <summary>
            /// Fetch the latest basic-current-information
            /// </summary>
            public void FetchInitialData()
            {
                // Both values are read from the subscriber on each call and replace the earlier
                // ones.
                SetSymbolsToBeTracked(GetSubscriber().TimeAndSaleSymbols());
                SetAppliedFilter(GetSubscriber().TimeAndSaleAppliedFilterDetails());
            }

            /// <summary>
            /// Called after every systematic change in the subscribed list by the current subscriber.
            /// </summary>
            public void SubscribedTopicsChanged()
            {
                // currentTopics keeps the old set after mTopics is reassigned below, so the lazy
                // Except queries still compare the old topics with the new ones.
                HashSet<String> currentTopics = this.mTopics;
                HashSet<String> topics = mTopicsExtractor.ExtractAllTopics(GetSymbolsToBeTracked());

                // With current {A, B} and new {B, C}, A is unsubscribed and C subscribed, while B
                // stays subscribed untouched.
                IEnumerable<String> toBeUnsubscribed = currentTopics.Except(topics);
                IEnumerable<String> toBeSubscribed = topics.Except(currentTopics);

                // Removed topics are unsubscribed before added ones are subscribed.
                if (toBeUnsubscribed.Count() > 0)
                {
                    List<StreamerSymbolInfo> finalTopics = BuildSubscriptionTopics(new HashSet<string>(toBeUnsubscribed));
                    mSubscriptionManager.UnsubscribeTopics(finalTopics);
                }
                
                // update the current topics
                this.mTopics = topics;

                if (toBeSubscribed.Count() > 0)
                    mSubscriptionManager.SubscribeTopics(BuildSubscriptionTopics(new HashSet<string>(toBeSubscribed)));
            }

            /// <summary>
            /// Called to subscribe real-time service to serve the subscriber.
            /// </summary>
            public void SubscribeTopics()
            {
                // Subscribes the whole extracted set without diffing, which fits the first
                // subscription when mTopics is still empty.
                HashSet<String> topics = mTopicsExtractor.ExtractAllTopics(GetSymbolsToBeTracked());

                mSubscriptionManager.SubscribeTopics(BuildSubscriptionTopics(topics));

                this.mTopics = topics;
            }

            /// <summary>
            /// Called to un-subscribe real-time service to stop serving the subscriber.
            /// </summary>
            public void UnsubscribeTopics()
            {
                // With an empty topic set nothing is sent to the subscription manager.
                if (mTopics.Count > 0)
                {
                    // Topics are replaced with an empty set only after unsubscribing, so a later
                    // call with no topics does nothing.
                    mSubscriptionManager.UnsubscribeTopics(BuildSubscriptionTopics(mTopics));

                    mTopics = new HashSet<String>();
                }
            }

            /// <summary>
            /// Turns topic strings into StreamerSymbolInfo entries for the subscription manager, in
            /// the order the set yields them.
            /// </summary>
            private List<StreamerSymbolInfo> BuildSubscriptionTopics(HashSet<String> topics)
            {
                List<StreamerSymbolInfo> toSubscribe = new List<StreamerSymbolInfo>();

                foreach (String topic in topics)
                {
                    // topic is in the form of $QUOTE$SYMBOL#MARKETABBRIV
                    string[] parts = StringSearchUtil.GetTopicSplittedParts(topic);
                    // A topic that will not split (the extractor's "<type>$<symbol>" form) is
                    // skipped, as the numerical alerts' topics are.
                    if (parts == null)
                        continue;
                    string type = parts[0];
                    string symbol = parts[1];
                    string marketAbrv = parts[2];

                    // Each entry is built with the service singleton.
                    StreamerSymbolInfo symbolTopic = new StreamerSymbolInfo(TimeAndSaleTopicService.Instance);
                    // Symbol is rebuilt from the split parts as symbol, the parts delimiter, then
                    // market, and Mode takes the type part.
                    symbolTopic.Symbol = symbol + Common.Constants.PartsDelimiterChar + marketAbrv;
                    symbolTopic.Mode = type;

                    toSubscribe.Add(symbolTopic);
                }

                return toSubscribe;
            } 
        }
    }
}
