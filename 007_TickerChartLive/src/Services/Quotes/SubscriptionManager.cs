/*
 * Counts subscriptions per topic, so the stream hub is asked to add a topic only on its first
 * subscription and to remove it only when the last one goes away. Both methods update the counts
 * and call StreamHubSubscription under the same lock, which keeps the counts and the hub calls in
 * step.
 */
using System.Collections.Generic;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.Quotes
{
    public class SubscriptionManager
    {
        object thisLock;
        /// <summary>
        /// Maps each topic to its number of active subscriptions. A topic is present only while its
        /// count is above zero.
        /// </summary>
        Dictionary<string, int> currentSubscriptions;
        public SubscriptionManager()
        {
            thisLock = new object();
            currentSubscriptions = new Dictionary<string, int>();
        }

        public void SubscribeTopics(List<StreamerSymbolInfo> symbolInfos)
        {
            lock(thisLock)
            {
                List<StreamerSymbolInfo> newSymbols = new List<StreamerSymbolInfo>();
                foreach(StreamerSymbolInfo info in symbolInfos)
                {
                    string topic = info.Topic;
                    if (!currentSubscriptions.ContainsKey(topic))
                        currentSubscriptions.Add(topic, 0);
                    // Example: two calls that each include topic T give counts 1 and then 2, and
                    // only the first call forwards T to the hub. A topic repeated within one list
                    // is counted twice but forwarded once.
                    currentSubscriptions[topic]++;
                    if (currentSubscriptions[topic] == 1)
                        newSymbols.Add(info);
                }
                if(newSymbols.Count > 0)
                    StreamHubSubscription.Instance.AddSubscription(newSymbols);
            }
        }
        public List<StreamerSymbolInfo> UnsubscribeTopics(List<StreamerSymbolInfo> symbolInfos)
        {
            List<StreamerSymbolInfo> symbolsToRemove;
            lock (thisLock)
            {
                symbolsToRemove = new List<StreamerSymbolInfo>();
                foreach (StreamerSymbolInfo info in symbolInfos)
                {
                    string topic = info.Topic;
                    // Topics that were never subscribed are ignored, so no count goes negative.
                    if (currentSubscriptions.ContainsKey(topic))
                    {
                        currentSubscriptions[topic]--;
                        if (currentSubscriptions[topic] == 0)
                        {
                            currentSubscriptions.Remove(topic);
                            symbolsToRemove.Add(info);
                        }
                    }
                }
               
                if (symbolsToRemove.Count > 0)
                    StreamHubSubscription.Instance.RemoveSubscription(symbolsToRemove);
            }
            // Returns only the topics whose count reached zero in this call, or an empty list when
            // none did.
            return symbolsToRemove;
        }
    }
}
