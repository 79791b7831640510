/*
 * Builds one topic per market as "interval.market". For example, interval "1" with markets {A, B}
 * gives {"1.A", "1.B"}, and an empty market set gives an empty set.
 */
using TickerChartLive.Services.DataStreaming;
using System.Collections.Generic;

namespace TickerChartLive.Services.NumeicalAlerts
{
    public class NumericalAlertsSubscriberTopicsExtractor
    {
        public HashSet<string> ExtractAllTopics(HashSet<string> markets, string interval)
        {
            HashSet<string> topics = new HashSet<string>();
            foreach (var market in markets)
            {
                topics.Add($@"{interval}.{market}");
            }

            return topics;
        }
    }
}
