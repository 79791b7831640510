/*
 * Collects quote field updates by topic and passes them on in batches on a one-second timer.
 * AddMessage merges each update into a pending map under a lock, and a newer value replaces an
 * older one for the same topic and field. On each tick the handler copies the pending map, clears
 * it, and passes the copy to the delegate given at construction, with a null subscriber. Dispose
 * stops the timer and drops it, which also stops the tick handler from re-enabling it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Timers;
using Common.ServerLogger;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.Quotes
{
    public class QuoteDispatcher
    {
        public delegate void DelegateDispatchedMessageHandler
            (Dictionary<String, Dictionary<string, FieldInfo>> dicUpdates, IQuotesSubscriber screen);

        /// <summary>
        /// Receives each batch: a map from topic to that topic's changed fields, plus the
        /// subscriber argument. The tick handler always passes null as the subscriber.
        /// </summary>
        DelegateDispatchedMessageHandler _dispatchedMessageHandler;
        System.Timers.Timer _dispatchUpdateTimer;
        /// <summary>
        /// Pending updates keyed by topic, then by field name. The dictionary passed first for a
        /// topic is stored itself, and later updates for that topic are written into it.
        /// </summary>
        Dictionary<String, Dictionary<string, FieldInfo>> _dicUpdates;
        private object _concurrencyLock;

        public QuoteDispatcher(DelegateDispatchedMessageHandler dispatchedMessageHandler)
        {
            _concurrencyLock = new object();
            _dispatchedMessageHandler = dispatchedMessageHandler;
            _dicUpdates = new Dictionary<String, Dictionary<string, FieldInfo>>();
            _dispatchUpdateTimer = new System.Timers.Timer();

            _dispatchUpdateTimer.Elapsed += new ElapsedEventHandler(DispatchTimer_Elapsed);
            _dispatchUpdateTimer.Interval = 1000;
            _dispatchUpdateTimer.Enabled = true;
        }

        /// <summary>
        /// The timer is switched off while a batch is built and handed on, so the next tick cannot
        /// run the handler a second time over a slow dispatch. An exception from the delegate is
        /// logged, and the finally block turns the timer back on unless Dispose has already set it
        /// to null.
        /// </summary>
        void DispatchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_dicUpdates.Count != 0)
                {
                    _dispatchUpdateTimer.Enabled = false;

                    Dictionary<String, Dictionary<string, FieldInfo>> dicUpdatesToSend = null;
                    lock (_concurrencyLock)
                    {
                        // Copying and clearing inside the lock lets AddMessage keep adding while
                        // the delegate runs outside the lock. The copy is shallow: the inner
                        // dictionaries move into the batch, and the next update for a topic starts
                        // a new entry because the topic was cleared from the pending map.
                        dicUpdatesToSend = new Dictionary<string, Dictionary<string, FieldInfo>>(_dicUpdates);
                        _dicUpdates.Clear();
                    }

                    _dispatchedMessageHandler(dicUpdatesToSend, null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                if (_dispatchUpdateTimer != null)
                {
                    _dispatchUpdateTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Example: with {LAST:10} pending for a topic, adding {LAST:11, HIGH:12} leaves {LAST:11,
        /// HIGH:12}, and only those values go out on the next tick.
        /// </summary>
        public void AddMessage(String topic, Dictionary<string, FieldInfo> updateInfo)
        {
            lock (_concurrencyLock)
            {
                if (!_dicUpdates.ContainsKey(topic))
                {
                    _dicUpdates.Add(topic, updateInfo);
                }
                else
                {
                    Dictionary<string, FieldInfo> dicOldUpdateInfo = _dicUpdates[topic];
                    foreach (var keyValuePair in updateInfo)
                    {
                        if (dicOldUpdateInfo.ContainsKey(keyValuePair.Key))
                        {
                            dicOldUpdateInfo[keyValuePair.Key] = keyValuePair.Value;
                        }
                        else
                        {
                            dicOldUpdateInfo.Add(keyValuePair.Key, keyValuePair.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting the timer to null is what the tick handler's finally block checks, so a tick
        /// already running will not switch the timer back on.
        /// </summary>
        public void Dispose()
        {
            _dispatchUpdateTimer.Enabled = false;
            _dispatchUpdateTimer = null;
        }
    }
}
