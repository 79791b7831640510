/*
 * Coalesces liquidity streamer updates and hands them to a callback in batches every 500
 * milliseconds. AddMessage stores each update under a key of topic, symbol and formatted date, so
 * a newer update for the same key replaces the older one before the batch goes out. The timer
 * handler copies and clears the pending dictionary under the shared lock. It then invokes the
 * callback outside the lock, so producers are not blocked while the callback runs.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Common.ServerLogger;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class HistoricalLiquidityDispatcher
    {
        public delegate void DelegateHistorialLiquidityDispatchedMessagesHandler(Dictionary<string, LiquidityStreamerMessageInfo> updates);

        private DelegateHistorialLiquidityDispatchedMessagesHandler OnLiquidityMessagesDispatched;
        private Timer DispatchTimer;
        private Dictionary<string, LiquidityStreamerMessageInfo> DispatchMessages;
        /// <summary>
        /// Guards DispatchMessages between AddMessage callers and the timer thread.
        /// </summary>
        private object myLock;

        public HistoricalLiquidityDispatcher(DelegateHistorialLiquidityDispatchedMessagesHandler dispatchedMessageHandler)
        {
            myLock = new object();
            OnLiquidityMessagesDispatched = dispatchedMessageHandler;
            DispatchMessages = new Dictionary<string, LiquidityStreamerMessageInfo>();
            
            DispatchTimer = new Timer();
            DispatchTimer.Elapsed += DispatchTimer_Elapsed;
            DispatchTimer.Interval = 500;
            DispatchTimer.Enabled = true;
        }

        public void AddMessage(string topic, LiquidityStreamerMessageInfo curUpdate)
        {
            lock (myLock)
            {
                // For example, topic T, symbol ABC and date text D give the key T_ABC_D; only the
                // last update per key survives until the next flush.
                string key = string.Format("{0}_{1}_{2}", topic, curUpdate.Company.SymbolWithoutAbrv, curUpdate.DateTime.FormattedValue);
                if (DispatchMessages.ContainsKey(key) == false)
                {
                    DispatchMessages.Add(key, curUpdate);
                }
                else
                {
                    DispatchMessages[key] = curUpdate;
                }
            }
        }

        private void DispatchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (DispatchMessages.Count > 0)
                {
                    // Pausing the timer keeps a slow callback from overlapping with the next tick;
                    // the finally block turns it back on.
                    DispatchTimer.Enabled = false;
                    
                    Dictionary<string, LiquidityStreamerMessageInfo> dispatchLevelUpdates = null;
                    lock (myLock)
                    {
                        dispatchLevelUpdates = new Dictionary<string, LiquidityStreamerMessageInfo>(DispatchMessages);
                        DispatchMessages.Clear();
                    }
                    
                    // The callback receives its own dictionary, so AddMessage can keep filling the
                    // cleared one while it runs.
                    OnLiquidityMessagesDispatched(dispatchLevelUpdates);
                }
            }
            catch (Exception aa)
            {
                ServerLogger.Instance.LogError(aa);
            }
            finally
            {
                // Dispose sets the timer to null, which stops this handler from restarting it.
                if (DispatchTimer != null)
                {
                    DispatchTimer.Enabled = true;
                }
            }
        }

        public void Dispose()
        {
            DispatchTimer.Enabled = false;
            DispatchTimer = null;
        }
    }
}
