using NDde.Server;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using Common.ServerLogger;
using Common;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Markets;
using System.Collections;

namespace TickerChartLive.Services.Server
{
    /// <summary>
    /// DDE server that answers CF_TEXT advise and request items of the form
    /// "&lt;topic&gt;$&lt;column&gt;" and pushes quote updates from a background thread.
    /// </summary>
    public class nDdeServer : DdeServer , IQuotesSubscriber
    {
        HashSet<string> repository;
        HashSet<string> quoteColumns;
        Dictionary<string, string> valueLookup;
        object syncLock = new object();
        Dictionary<string, int> adviseCounts = new Dictionary<string, int>();
        /// <summary>
        /// Filled by the feed thread through AddItem and drained by ProcessAdvice; all access other
        /// than the Count check goes through syncLock.
        /// </summary>
        Queue pendingUpdates;

        public nDdeServer(String service)
          : base(service)
        {
            quoteColumns = new HashSet<string>();
            valueLookup = new Dictionary<string, string>();
            pendingUpdates = new Queue();
            try
            {
                repository = new HashSet<string>();
                // Registering before subscribing means the service name is live before any quote
                // updates can arrive.
                Register();
                QuotesTopicService.Instance.RegisterSubscriber(this);
                
                // Fire and forget advice thread main loop
                Thread consumeThread = new Thread(new ThreadStart(ProcessAdvice));
                // The thread is not a background thread and its loop never exits, so it keeps
                // running for the life of the process.
                consumeThread.Start();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override bool OnStartAdvise(DdeConversation conversation, string item, int format)
        {
            try
            {
                // Only CF_TEXT is served; any other format refuses the advise link.
                if (format != (int)NDdeFormats.CF_TEXT)
                    return false;

                // An item must hold exactly one '$', e.g. "topic$LAST" gives topic "topic" and
                // column "LAST"; anything else is refused.
                String[] itemparts = item.Split('$');
                if (itemparts.Length != 2)
                    return false;

                var itemPartData = StringSearchUtil.GetTopicSplittedParts(itemparts[0]);
                if (itemPartData == null)
                    return false;

                // Update quote info
                bool newColumn = false;
                lock (quoteColumns)
                {
                    if (!quoteColumns.Contains(itemparts[1]))
                    {
                        // Columns are added but never removed, so quoteColumns only grows over the
                        // server's lifetime.
                        quoteColumns.Add(itemparts[1]);
                        newColumn = true;
                    }
                }
                if (newColumn)
                    QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

                // Parts 1 and 2 of the topic are joined with '.', so parts "X" and "Y" give symbol
                // "X.Y".
                String symbol = itemPartData[1] + "." + itemPartData[2];

                // Update symbol info
                if (!repository.Contains(symbol))
                {
                    // An unauthorized symbol refuses the advise link and is not stored, so the
                    // next advise for it checks again.
                    if (!MarketsInfoService.Instance.SymbolIsAuthorized(symbol))
                    {
                        return false;
                    }
                    lock (repository)
                    {
                        repository.Add(symbol);
                    }
                    // The quotes service is told only when the symbol or column set actually
                    // changes, not on every repeated advise.
                    QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
                }

                int links;
                adviseCounts.TryGetValue(symbol, out links);
                adviseCounts[symbol] = links + 1;

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        protected override DdeServer.PokeResult OnPoke(DdeConversation conversation, string item, byte[] data, int format)
        {
            return DdeServer.PokeResult.Processed;
        }

        protected override DdeServer.ExecuteResult OnExecute(DdeConversation conversation, string command)
        {
            return DdeServer.ExecuteResult.Processed;
        }

        protected override void OnStopAdvise(DdeConversation conversation, string item)
        { 
            try
            {
                try
                {
                    String[] retailItemparts = item.Split('$');
                    if (retailItemparts.Length != 2)
                        return;

                    var itemPartData = StringSearchUtil.GetTopicSplittedParts(retailItemparts[0]);
                    if (itemPartData == null)
                        return;

                    String symbol = itemPartData[1] + "." + itemPartData[2];

                    if (!repository.Contains(symbol))
                        return;

                    int links;
                    adviseCounts.TryGetValue(symbol, out links);
                    if (links > 1)
                    {
                        adviseCounts[symbol] = links - 1;
                        return;
                    }
                    adviseCounts.Remove(symbol);

                    lock (repository)
                    {
                        repository.Remove(symbol);
                    }
                    QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override DdeServer.RequestResult OnRequest(DdeConversation conversation, string item, int format)
        {
            try
            {
                // Any format other than CF_TEXT falls through to NotProcessed.
                if (format == (int)NDdeFormats.CF_TEXT)
                {
                    String[] retailItemparts = item.Split('$');
                    if (retailItemparts.Length != 2)
                        return RequestResult.NotProcessed;

                    //Update quote columns
                    bool newColumn = false;
                    lock (quoteColumns)
                    {
                        if (!quoteColumns.Contains(retailItemparts[1]))
                        {
                            quoteColumns.Add(retailItemparts[1]);
                            newColumn = true;
                        }
                    }
                    if (newColumn)
                        QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

                    var itemPartData = StringSearchUtil.GetTopicSplittedParts(retailItemparts[0]);
                    if (itemPartData == null)
                        return RequestResult.NotProcessed;

                    // build company zero
                    String symbol = String.Format("0.{0}.{1}", itemPartData[1], itemPartData[2]);

                    var dict = QuotesTopicService.Instance.GetCompanySnapshot(symbol);

                    // When there is no snapshot or no value, the reply is a single NUL character
                    // rather than an empty payload.
                    String value = ConversionUtils.ToString((char)0);
                    
                    if (dict != null)
                    {
                        String tempVal = dict.ContainsKey(retailItemparts[1]) ? dict[retailItemparts[1]].FormattedValue : null;
                        if (!String.IsNullOrEmpty(tempVal))
                        {
                            value = tempVal;
                        }
                    }

                    // ASCII encoding replaces any non-ASCII character in the value with '?'.
                    return new RequestResult(Encoding.ASCII.GetBytes(value));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return RequestResult.NotProcessed;
        }

        protected override byte[] OnAdvise(string topic, string item, int format)
        {
            try
            {
                if (format == (int)NDdeFormats.CF_TEXT)
                {   
                    // Same NUL fallback as OnRequest, used when no value has yet been pushed for
                    // this item.
                    String value = ConversionUtils.ToString((char)0);

                    // Items are looked up by the full item string, which must match the
                    // "$<symbol>$<column>" key built in ProcessAdvice.
                    if (valueLookup.ContainsKey(item))
                    {
                        var val = valueLookup[item];
                        if (!String.IsNullOrEmpty(val))
                        {
                            value = val;
                        }
                    }
                        
                    return Encoding.ASCII.GetBytes(value);         
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Returning null means no data for formats other than CF_TEXT or after an error.
            return null;
        }

        public void AddItem(QuoteMessage update)
        {
            lock (syncLock)
            {
                pendingUpdates.Enqueue(update);
            }
        }

        public QuoteMessage DequeueItem()
        {
            lock (syncLock)
            {
                return pendingUpdates.Dequeue() as QuoteMessage;
            }
        }

        /// <summary>
        /// Polls every 500 ms when idle; the empty catch keeps one bad message from ending the
        /// loop.
        /// </summary>
        private void ProcessAdvice()
        {
            while (true)
            {
                try
                {
                    // Count is read outside the lock; only this thread dequeues, so the queue
                    // cannot empty between this check and DequeueItem.
                    if (pendingUpdates.Count == 0)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        QuoteMessage quoteMessage = DequeueItem();

                        var colsOfIntrest = quoteMessage.ChangedData.Keys;
                        HashSet<string> columns = QuoteRealTimeColumns();

                        foreach (var col in colsOfIntrest)
                        {
                            // Only columns some client has asked for are cached and advised; other
                            // changed fields are dropped.
                            if (columns.Contains(col))
                            {
                                var val = quoteMessage.ChangedData[col].FormattedValue;

                                // Empty values are skipped so a cached value is never overwritten
                                // with an empty one.
                                if (!String.IsNullOrEmpty(val))
                                {
                                    // Key format "$<symbol>$<column>", e.g. symbol "X.Y" and
                                    // column "LAST" give "$X.Y$LAST".
                                    String item = "$" + quoteMessage.CompanyInfo.Symbol + "$" + col;

                                    // update lookup
                                    if (valueLookup.ContainsKey(item))
                                    {
                                        valueLookup[item] = val;
                                    }
                                    else
                                    {
                                        valueLookup.Add(item, val);
                                    }

                                    // Advise is raised on topic "NEW" for every cached item, and
                                    // clients read the value back through OnAdvise.
                                    Advise("NEW", item);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns a copy, taken under the set's lock, since the DDE callbacks change the set while
        /// other threads read it; they tell the quotes service after a change, which asks again.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            lock (repository)
            {
                return new HashSet<string>(repository);
            }
        }

        public HashSet<string> QuoteRealTimeColumns()
        {
            lock (quoteColumns)
            {
                return new HashSet<string>(quoteColumns);
            }
        }

        public string QuoteFilterID()
        {
            return "FAST_FEED_";
        }

        /// <summary>
        /// Only queues the updates, so the caller's thread is not held up by DDE advise work.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            foreach (var up in updates)
            {
                // Since Advise is dealt with in another thread
                // just put the work in a queue and move on!
                AddItem(up);
            }
        }
    }
}
