/*
 * Turns a list of symbol and chart-mode pairs into a set of subscription topic strings. The
 * extractor looks up each symbol through the MarketsInfoService singleton and skips symbols it
 * does not know. It maps each pair's mode to a fixed prefix and joins that prefix to the looked-up
 * symbol.
 */
using System.Collections.Generic;

using Common.Market;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.CurrentMinuteDay
{
    /// <summary>
    /// Pairs a company symbol with a chart mode; both values are set only by the constructor.
    /// </summary>
    public class CurrentMinuteDayDetails
    {
        private string companySymbol;
        public string CompanySymbol
        {
            get { return companySymbol; }
            private set { companySymbol = value; }
        }
        private CurrentMinuteDayMode mode;
        public CurrentMinuteDayMode Mode
        {
            get { return mode; }
            private set { mode = value; }
        }

        public CurrentMinuteDayDetails(string symbol, CurrentMinuteDayMode mode)
        {
            CompanySymbol = symbol;
            Mode = mode;
        }
    }

    public class CurrentMinuteDaySubscriberTopicsExtractor
    {
        public CurrentMinuteDaySubscriberTopicsExtractor()
        { 
        }
        /// <summary>
        /// The list must not be null, or the foreach throws. Pairs that produce the same topic are
        /// kept once, because the result is a HashSet.
        /// </summary>
        public HashSet<string> ExtractAllTopics(
            List<CurrentMinuteDayDetails> curDetails)
        {
            var allTopics = new HashSet<string>();

            foreach (var curDetail in curDetails)
            {
                var companyInfo = MarketsInfoService.Instance.
                    GetCompanyInfo(curDetail.CompanySymbol);

                // A symbol unknown to the markets service adds no topic and raises no error.
                if (companyInfo == null)
                {
                    continue;
                }

                var modeName = string.Empty;

                switch (curDetail.Mode)
                {
                    case CurrentMinuteDayMode.Minute:
                        modeName = "MIN";
                        break;
                    case CurrentMinuteDayMode.ExtendedMinute:
                        modeName = "MIN_EXTENDED";
                        break;
                    case CurrentMinuteDayMode.Day:
                        modeName = "DAY";
                        break;
                }

                // Uses the market data's symbol, not the detail's. Example: Day mode for "ABC.SMP"
                // gives "DAY.ABC.SMP", the mode, symbol and market that the topic service and the
                // message parser split it into (StringSearchUtil.GetTopicSplittedParts).
                allTopics.Add(
                    string.Format(
                    "{0}.{1}", modeName, companyInfo.Symbol));
            }

            return allTopics;
        }
    }
}
