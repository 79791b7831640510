/*
 * Tracks subscription requests for certain topic kinds and reports, on a 5-second timer, how many
 * topics have not received their first snapshot within a time window that grows each tick. A
 * lazily created singleton holds a topic-to-TrackedTopic dictionary. AddRequest and RemoveRequest
 * change it under a lock, and SnapShotReceived stamps the first snapshot time. The timer's
 * CheckForDelay counts and logs delayed topics. StartMonitoring resets the tick counter, and the
 * handler disables its own timer after the fourth tick, so each monitoring run covers about 20
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using TickerChartLive.Services.DataStreaming;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Services.DataStreaming
{
    class InactiveTopicsHandler
    {
        /// <summary>
        /// Key:A topic name
        /// Value: The needed data to identify the tracked topic
        /// </summary>
        private Dictionary<string, TrackedTopic> trackedTopics;

        /// <summary>
        /// Single shared handler; Instance creates it on first read and returns the same object
        /// after that.
        /// </summary>
        private static InactiveTopicsHandler instance;

        private Timer inactiveMonitorTimer;
        private int loopNumber = 0;

        private readonly object _locker;

        public static InactiveTopicsHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new InactiveTopicsHandler();
                }

                return instance;
            }
        }

        private InactiveTopicsHandler()
        {
            trackedTopics = new Dictionary<string, TrackedTopic>();
            _locker = new object();

            // The 5000 ms interval is also the unit for the delay threshold, which CheckForDelay
            // multiplies by the tick count.
            inactiveMonitorTimer = new Timer(5000);
            inactiveMonitorTimer.Elapsed += CheckForDelay;
        }

        public void StartMonitoring()
        {
            // A second start while the timer runs only logs an error; the tick counter keeps its
            // current value.
            if (inactiveMonitorTimer.Enabled)
            {
                ServerLogger.Instance.LogErrorMessageAsNewError("Inactive monitor timer was already started!!!");
                return;
            }

            inactiveMonitorTimer.Enabled = true;
            // Resetting the counter restarts the threshold at 5000 ms and the four-tick run on
            // every fresh start.
            loopNumber = 0;
        }

        public void StopMonitoring()
        {
            inactiveMonitorTimer.Enabled = false;
        }

        public void AddRequest(string[] keys)
        {
            foreach (string topicName in keys)
            {
                AddRequest(topicName);
            }
        }

        public void AddRequest(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            // Keys with any other prefix are ignored, so only these topic kinds are ever tracked.
            if (!key.StartsWith("quotes|")
                && !key.StartsWith("L1|")
                && !key.StartsWith("Form10ata|")
                && !key.StartsWith("indicators|")
                && !key.StartsWith("quote|")
                && !key.StartsWith("AlertsMessages|")
                && !key.StartsWith("ArchivedAlertsMessages|"))
            {
                return;
            }

            lock (_locker)
            {
                // The indexer replaces any existing entry, so a repeated request for the same
                // topic starts tracking it again with a new TrackedTopic.
                trackedTopics[key] = new TrackedTopic();
            }
        }

        public void RemoveRequest(string[] keys)
        {
            foreach (string topicName in keys)
            {
                RemoveRequest(topicName);
            }
        }

        public void RemoveRequest(string key)
        {
            lock (_locker)
            {
                if (trackedTopics.ContainsKey(key))
                {
                    trackedTopics.Remove(key);
                }
            }
        }

        public void SnapShotReceived(string key)
        {
            if (trackedTopics.ContainsKey(key))
            {
                // Only the first snapshot is stamped; later snapshots for the same topic leave the
                // time unchanged.
                if (trackedTopics[key].SnapShotReceivededTime == null)
                {
                    trackedTopics[key].SnapShotReceivededTime = DateTime.Now;
                }
            }
        }

        private bool IsTopicDelayed(TrackedTopic trackedTopic, int delayThreshold)
        {
            // A topic with no snapshot yet counts as delayed on every tick.
            if (trackedTopic.SnapShotReceivededTime == null)
            {
                return true;
            }

            TimeSpan requestToResponseTelapsedTime = (DateTime)trackedTopic.SnapShotReceivededTime
                - trackedTopic.SubscriptionRequestTime;

            // Example: with a request at 10:00:00.000 and a snapshot at 10:00:07.000, the elapsed
            // time is 7000 ms. That counts as delayed on tick 1 (threshold 5000) but not on tick 2
            // (threshold 10000).
            return requestToResponseTelapsedTime.TotalMilliseconds > delayThreshold;
        }

        private void CheckForDelay(object source, ElapsedEventArgs e)
        {
            int topicDelayCounter = 0;

            try
            {
                // Iterates over a copy of the keys, so requests added or removed during the check
                // do not disturb the loop.
                List<string> allCurrentlyTrackedTopics = new List<string>(trackedTopics.Keys);

                loopNumber++;

                foreach (string topic in allCurrentlyTrackedTopics)
                {
                    TrackedTopic currentTrackedTopic = trackedTopics[topic];
                    // The threshold grows with each tick: 5000, 10000, 15000, then 20000 ms on the
                    // fourth and last tick.
                    if (IsTopicDelayed(currentTrackedTopic, loopNumber * 5000))
                    {
                        topicDelayCounter++;
                    }
                }

                if (topicDelayCounter > 0)
                {
                    // The second argument is the elapsed monitoring time in seconds, as text; for
                    // example "15" on the third tick.
                    ServerLogger.Instance.LogAction(
                        ServerLogMessageType.Network,
                        ConversionUtils.ToString(5 * loopNumber),
                        string.Format("{0} topics are delayed from the total of {1} topics", topicDelayCounter, allCurrentlyTrackedTopics.Count));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Sits outside the try, so the timer stops after the fourth tick even if the check
            // threw.
            if (loopNumber == 4)
            {
                inactiveMonitorTimer.Enabled = false;
            }
        }
    }
}
