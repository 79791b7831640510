/*
 * Runs symbol subscribe and unsubscribe requests on one worker thread. Callers on any thread use
 * the lazily created Instance and call AddSubscription or RemoveSubscription. These queue a
 * request under a monitor lock on the queue and pulse the waiting worker. The worker is started in
 * the private constructor. It takes requests in first-in first-out order and passes non-empty
 * symbol lists to the live connection manager reached through TcAppSharedMethods. The connection
 * calls therefore run off the caller's thread, in the order they were requested.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.DataStreaming
{
    public class StreamHubSubscription
    {
        /// <summary>
        /// Pairs an operation with its symbol list. The list is stored by reference, so the worker
        /// sees whatever the list holds when the request is dequeued.
        /// </summary>
        private class SubscriptionRequest
        {
            public enum Operations
            {
                Subscribe,
                Unsubscribe
            }

            public Operations Operation { get; set; }
            public List<StreamerSymbolInfo> Symbols { get; set; }

            public SubscriptionRequest(Operations operation, List<StreamerSymbolInfo> symbols)
            {
                this.Operation = operation;
                this.Symbols = symbols;
            }
        }

        private Queue<SubscriptionRequest> _Requests;

        private static StreamHubSubscription _Instance;
        public static StreamHubSubscription Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new StreamHubSubscription();
                return _Instance;
            }
        }

        /// <summary>
        /// The queue is created before the worker starts, so ProceesQueue finds it already in
        /// place.
        /// </summary>
        private StreamHubSubscription()
        {
            _Requests = new Queue<SubscriptionRequest>();

            System.Threading.Thread t = new System.Threading.Thread(ProceesQueue);
            t.Start();
        }

        public void AddSubscription(List<StreamerSymbolInfo> symbols)
        {
            var newRequest = new SubscriptionRequest(SubscriptionRequest.Operations.Subscribe, symbols);

            AddRequest(newRequest);
        }

        public void RemoveSubscription(List<StreamerSymbolInfo> symbols)
        {
            var newRequest = new SubscriptionRequest(SubscriptionRequest.Operations.Unsubscribe, symbols);

            AddRequest(newRequest);
        }

        /// <summary>
        /// Pulse wakes the worker if it is blocked in Wait on the same queue object. Monitor
        /// requires that both the enqueue and the pulse happen while the lock is held.
        /// </summary>
        private void AddRequest(SubscriptionRequest newRequest)
        {
            System.Threading.Monitor.Enter(_Requests);
            _Requests.Enqueue(newRequest);
            System.Threading.Monitor.Pulse(_Requests);
            System.Threading.Monitor.Exit(_Requests);
        }


        private void ProceesQueue()
        {
            while (true)
            {
                try
                {
                    System.Threading.Monitor.Enter(_Requests);
                    if (_Requests.Count == 0)
                    {
                        System.Threading.Monitor.Wait(_Requests);
                    }

                    SubscriptionRequest newRequest = _Requests.Dequeue();
                    // The lock is released before the subscription call, so new requests can be
                    // queued while a slow call runs.
                    System.Threading.Monitor.Exit(_Requests);

                    var symbols = newRequest.Symbols;
                    switch (newRequest.Operation)
                    {
                        case SubscriptionRequest.Operations.Subscribe:
                            // Empty lists are dropped here. A null list throws on Count, and that
                            // exception is only logged.
                            if (symbols.Count > 0)
                            {
                                TcAppSharedMethods.StreamHubUpdate.LiveConnectionManager.AddSubscription(symbols);
                            }
                            break;
                        case SubscriptionRequest.Operations.Unsubscribe:
                            if (symbols.Count > 0)
                            {
                                TcAppSharedMethods.StreamHubUpdate.LiveConnectionManager.RemoveSubscription(symbols);
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Logging and continuing keeps the worker loop alive after a failed request,
                    // but that request is not retried.
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                }
            }
        }
    }
}
