/*
 * Keeps a per-market record of distinct subscribed topics and writes a delayed summary to the
 * server log. AddRequest and RemoveRequest update the record under one static lock. Each newly
 * added topic makes sure a 10-second timer is running. When the timer fires, each tracked market's
 * topic count is logged, and the timer is switched off until the next new topic. ReachedMaxLimit
 * compares the counts against a configurable limit, and changing that limit clears the record.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.ServerLogger;

namespace TickerChartLive.Services.DataStreaming
{
    public class SubscribedIndicatorsCountLogging
    {
        #region "   Variables   "

        private bool _NeedShowWarningMessageToUser = false;
        private int _MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET = 300;

        /// <summary>
        /// Maps a market abbreviation to its distinct topics. Topic matching here is
        /// case-sensitive, unlike the keep-alive check in AddRequest.
        /// </summary>
        private Dictionary<string, List<string>> _MarketWithTopics;

        private static SubscribedIndicatorsCountLogging _Instance;
        private static object syncRoot = new Object();

        System.Timers.Timer _CheckTimer;

        #endregion

        #region "   Properties  "

        public bool NeedShowWarningMessageToUser
        {
            get { return _NeedShowWarningMessageToUser; }
            set { _NeedShowWarningMessageToUser = value; }
        }

        public int MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET
        {
            get { return _MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET; }
            // Changing the limit discards all tracked topics, so the counts start again from zero.
            set { _MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET = value; ResetLogging(); }
        }


        private void ResetLogging()
        {
            NeedShowWarningMessageToUser = true;
            _MarketWithTopics.Clear();
        }

        public static SubscribedIndicatorsCountLogging GetInstance
        {
            get
            {
                // The lock makes concurrent first calls share a single instance.
                lock (syncRoot)
                {
                    if (_Instance == null)
                        _Instance = new SubscribedIndicatorsCountLogging();
                }

                return _Instance;
            }
        }

        private SubscribedIndicatorsCountLogging()
        {
            _MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET = 300;
            NeedShowWarningMessageToUser = false;
            _MarketWithTopics = new Dictionary<string, List<string>>();
        }

        public bool ReachedMaxLimit
        {
            get
            {
                lock (syncRoot)
                {
                    foreach (string marketAbrv in _MarketWithTopics.Keys)
                    {
                        // The comparison is strictly greater than. With the limit at 300, a market
                        // with 300 topics has not reached it, and one with 301 has.
                        if (_MarketWithTopics[marketAbrv].Count > MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET)
                        {
                            return true;
                        }
                    }

                    return false;
                }
            }
        }


        #endregion


        #region "   Methods     "

        public void AddRequest(string marketAbrv, string topic)
        {
            lock (syncRoot)
            {
                // skip DUMMY_TOPIC_TO_KEEP_CONNECTION_ACTIVE, because it's not a real indicator
                if (!string.Equals(topic, Common.TCConstants.DUMMY_TOPIC_TO_KEEP_CONNECTION_ACTIVE, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!_MarketWithTopics.ContainsKey(marketAbrv))
                    {
                        _MarketWithTopics.Add(marketAbrv, new List<string>());
                    }

                    bool needLogAfterThis = false;

                    // A duplicate topic is ignored and does not touch the timer, so only new
                    // topics lead to a summary.
                    if (!_MarketWithTopics[marketAbrv].Contains(topic))
                    {
                        _MarketWithTopics[marketAbrv].Add(topic);
                        needLogAfterThis = true;
                    }

                    if (needLogAfterThis)
                    {
                        StartDelayedLogging();
                    }
                }
            }
        }

        public void RemoveRequest(string marketAbrv, string topic)
        {
            lock (syncRoot)
            {
                // Removing a market's last topic leaves its key with an empty list, so the next
                // summary still logs that market with a count of 0.
                if (_MarketWithTopics.ContainsKey(marketAbrv) && _MarketWithTopics[marketAbrv].Contains(topic))
                {
                    _MarketWithTopics[marketAbrv].Remove(topic);
                }
            }
        }



        private void StartDelayedLogging()
        {
            // The Elapsed handler is attached only when the timer is first created, so re-enabling
            // the timer never adds a second handler. A timer that is already running is left alone
            // and its countdown is not pushed back. A burst of additions therefore yields one
            // summary about 10 seconds after the first addition.
            if (_CheckTimer == null)
            {
                _CheckTimer = new System.Timers.Timer();
                _CheckTimer.Interval = 1000 * 10;
                _CheckTimer.Enabled = true;

                _CheckTimer.Elapsed += _CheckTimer_Elapsed;

            }
            else
            {
                if (_CheckTimer.Enabled == false)
                {
                    _CheckTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// System.Timers.Timer raises this on a thread-pool thread, so the lock guards the read.
        /// Every market is logged, whether or not it exceeds the limit. The timer is then disabled
        /// so that its default auto-reset does not repeat the summary.
        /// </summary>
        void _CheckTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (syncRoot)
            {
                foreach (var kp in _MarketWithTopics)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ErrorHasOccured, string.Format("Market: {0} subscribed {1} topics. To avoid this message, maximum 300 topics allowed to subscribe for a Market.", kp.Key, kp.Value.Count), "");
                }
            }

            _CheckTimer.Enabled = false;
        }


        #endregion
    }
}
