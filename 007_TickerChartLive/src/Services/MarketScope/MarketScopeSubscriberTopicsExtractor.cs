using System;
using System.Collections.Generic;
using System.Linq;

namespace TickerChartLive.Services.MarketScope
{
    /// <summary>
    /// Extracts a Subscribers's expecting topics
    /// </summary>
    public class MarketScopeSubscriberTopicsExtractor
    {
        #region Public Methods

        /// <summary>
        /// Extracts all expecting topics from a subscriber
        /// </summary>
        /// <param name="markets">Admitted Markets</param>
        /// <returns>Expected Topics</returns>
        public HashSet<String> ExtractAllTopics(HashSet<string> markets)
        {
            // Uses a HashSet, so duplicate markets produce one topic. Null or empty names are
            // skipped, e.g. {"X", ""} gives {"SCOPE_X"}.
            HashSet<String> topics = new HashSet<string>();

            foreach (var market in markets)
            {
                if (!string.IsNullOrEmpty(market))
                {
                    topics.Add(String.Format("SCOPE_{0}", market));
                }
            }

            return topics;
        }

        #endregion
    }
}
