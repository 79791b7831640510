/*
 * Collects time-and-sale updates per topic and passes them in batches to a caller-supplied handler
 * about every 500 ms. Producers call AddMessage, which merges incoming lists under a lock. A
 * System.Timers.Timer callback takes a copy of the pending dictionary and clears it under the same
 * lock, then calls the handler outside the lock. The timer is switched off while a batch is
 * delivered and back on in the finally block. Dispose stops the timer and drops it.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Common.ServerLogger;

namespace TickerChartLive.Services.TimeAndSale
{
    public class TimeAndSaleDispatcher
    {
        public delegate void DelegateTimeAndSaleDispatchedMessagesHandler(Dictionary<string, List<TimeAndSaleStreamerMessageInfo>> updates);
        private DelegateTimeAndSaleDispatchedMessagesHandler _timeAndSaleDispatchedMessageHandler;
        private Timer _timeAndSaleDispatchTimer;
        /// <summary>
        /// Keyed by topic; each value collects every update list added for that topic since the
        /// last dispatch.
        /// </summary>
        private Dictionary<string, List<TimeAndSaleStreamerMessageInfo>> _unDispatchedTimeAndSaleStreamerMessage;
        /// <summary>
        /// Guards the pending dictionary against AddMessage and the timer callback running at the
        /// same time.
        /// </summary>
        private object _ObjLock = new object();

        public TimeAndSaleDispatcher(DelegateTimeAndSaleDispatchedMessagesHandler dispatchedMessageHandler)
        {
            _timeAndSaleDispatchedMessageHandler = dispatchedMessageHandler;
            _unDispatchedTimeAndSaleStreamerMessage = new Dictionary<string, List<TimeAndSaleStreamerMessageInfo>>();
            _timeAndSaleDispatchTimer = new Timer();
            _timeAndSaleDispatchTimer.Elapsed += DispatchTimer_Elapsed;
            _timeAndSaleDispatchTimer.Interval = 500;
            _timeAndSaleDispatchTimer.Enabled = true;
        }

        public void AddMessage(string topic, List<TimeAndSaleStreamerMessageInfo> updateInfo)
        {
            lock (_ObjLock)
            {
                if (!_unDispatchedTimeAndSaleStreamerMessage.ContainsKey(topic))
                {
                    // The first list for a topic is stored by reference, so later AddRange calls
                    // for that topic append into the caller's own list object.
                    _unDispatchedTimeAndSaleStreamerMessage.Add(topic, updateInfo);
                }
                else
                {
                    _unDispatchedTimeAndSaleStreamerMessage[topic].AddRange(updateInfo);
                }
            }
        }

        private void DispatchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (_unDispatchedTimeAndSaleStreamerMessage.Count > 0)
                {
                    // Turned off so no new ticks are raised while this batch is being handled; the
                    // finally block turns it back on.
                    _timeAndSaleDispatchTimer.Enabled = false;
                    Dictionary<string, List<TimeAndSaleStreamerMessageInfo>> updates = null;
                    lock (_ObjLock)
                    {
                        // The copy holds the same list objects as the pending map, and the map is
                        // then emptied. For example, two pending topics go to the handler and the
                        // next AddMessage starts a new batch.
                        updates = new Dictionary<string, List<TimeAndSaleStreamerMessageInfo>>(_unDispatchedTimeAndSaleStreamerMessage);
                        _unDispatchedTimeAndSaleStreamerMessage.Clear();
                    }

                    _timeAndSaleDispatchedMessageHandler(updates);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Dispose sets the timer to null, so this check stops a late tick from touching
                // it; the timer is also re-enabled after a logged exception.
                if (_timeAndSaleDispatchTimer != null)
                    _timeAndSaleDispatchTimer.Enabled = true;
            }
        }

        public void Dispose()
        {
            _timeAndSaleDispatchTimer.Enabled = false;
            _timeAndSaleDispatchTimer = null;
        }
    }
    
}
