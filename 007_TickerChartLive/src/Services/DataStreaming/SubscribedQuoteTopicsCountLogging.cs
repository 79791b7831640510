/*
 * Tracks, for each market abbreviation, the distinct quote topics currently requested, so callers
 * can check whether a market has passed the 700-topic limit. AddRequest and RemoveRequest keep
 * each market's list free of duplicates, and the two limit checks compare list sizes with
 * MaxAllowedSubscribedQuoteTopicsPerMarket. One shared instance is reached through Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Common.ServerLogger;

namespace TickerChartLive.Services.DataStreaming
{
    public class SubscribedQuoteTopicsCountLogging
    {
        #region Properties

        public int MaxAllowedSubscribedQuoteTopicsPerMarket { get; private set; }
        /// <summary>
        /// Set true in the constructor and not read anywhere in this class.
        /// </summary>
        public bool ShowWarningMessage { get; set; }

        // Dictionary<string/*abrv*/, List<string/*topic*/  >>
        private ConcurrentDictionary<string, List<string>> _SubscribedQuoteTopicsData;

        private static SubscribedQuoteTopicsCountLogging _instance = null;

        #region AMarketHasReachedMaxLimitOfQuoteTopicsSubscription

        /// <summary>
        /// Scans markets in dictionary enumeration order, reports and logs the first whose count
        /// exceeds the limit, and leaves abrv null when it returns false.
        /// </summary>
        public bool AMarketHasReachedMaxLimitOfQuoteTopicsSubscription(out string abrv)
        {
            abrv = null;
            foreach (string theAbrv in _SubscribedQuoteTopicsData.Keys)
            {
                // The test is strictly greater than: 700 topics still pass, and 701 trips it.
                if (_SubscribedQuoteTopicsData[theAbrv].Count > MaxAllowedSubscribedQuoteTopicsPerMarket)
                {
                    abrv = theAbrv;
                    ServerLogger.Instance.LogAction(
                        ServerLogMessageType.ReachedMaxAllowedQuoteTopics,
                        theAbrv,
                        Common.ConversionUtils.ToString(_SubscribedQuoteTopicsData[theAbrv].Count));


                    return true;
                }
            }


            return false;
        }

        #endregion

        #region ThisMarketHasReachedMaxLimitOfQuoteTopicsSubscription
    
        /// <summary>
        /// Same comparison for one market, without logging; an abbreviation never added returns
        /// false.
        /// </summary>
        public bool ThisMarketHasReachedMaxLimitOfQuoteTopicsSubscription(string abrv)
        {
            if (!_SubscribedQuoteTopicsData.ContainsKey(abrv))
            {
                return false;
            }
            else
            {
                if (_SubscribedQuoteTopicsData[abrv].Count > MaxAllowedSubscribedQuoteTopicsPerMarket)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion
        #endregion
        #region Ctor

        public static SubscribedQuoteTopicsCountLogging Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SubscribedQuoteTopicsCountLogging();
                }
                return _instance;
            }
        }
        private SubscribedQuoteTopicsCountLogging()
        {
            _SubscribedQuoteTopicsData = new ConcurrentDictionary<string, List<string>>();
            ShowWarningMessage = true;
            // Fixed at construction, since the setter is private.
            MaxAllowedSubscribedQuoteTopicsPerMarket = 700;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates the list on first use of an abbreviation; a repeated topic is ignored, so the
        /// count stays one per distinct topic.
        /// </summary>
        public void AddRequest(string marketAbrv, string topic)
        {
            if (!_SubscribedQuoteTopicsData.ContainsKey(marketAbrv))
                _SubscribedQuoteTopicsData[marketAbrv] = new List<string>();

            if (!_SubscribedQuoteTopicsData[marketAbrv].Contains(topic))
            {

                _SubscribedQuoteTopicsData[marketAbrv].Add(topic);
            }
        }
        /// <summary>
        /// Does nothing for an unknown market or topic; a list emptied by removals stays in the
        /// dictionary with a count of zero.
        /// </summary>
        public void RemoveRequest(string marketAbrv, string topic)
        {
            if (_SubscribedQuoteTopicsData.ContainsKey(marketAbrv) &&
                _SubscribedQuoteTopicsData[marketAbrv].Contains(topic))
            {
                _SubscribedQuoteTopicsData[marketAbrv].Remove(topic);
            }
        }
        #endregion
    }
}
