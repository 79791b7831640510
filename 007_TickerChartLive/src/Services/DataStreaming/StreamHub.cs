/*
 * Keeps one web socket streaming connection and passes server messages to the callbacks given to
 * the constructor. Start builds the server address, picks a connection class by operating system,
 * sets any proxy and connects, registering this object as both update and connection listener.
 * Updates then reach the onUpdate callback through OnUpdate. AddSubscription, RemoveSubscription
 * and GetConnectionGUID need a successful Start first, and Stop ends the session.
 */
using Common;
using Common.ServerLogger;
using StreamHub;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.DataStreaming.WebSocket;

namespace TickerChartLive.Services.DataStreaming
{
    public class StreamHub : global::StreamHub.IUpdateListener, global::StreamHub.IConnectionListener
    {
        private string _serverHost = "";
        private string _serverPort = "";
        private string _serverDomain = "";
        private Action<string, JSONPayload> _onUpdate;
        private Action _onConnectionEstablished;
        /// <summary>
        /// Set only after Connect returns; it is null before that, after a failed Start and after
        /// Stop.
        /// </summary>
        private IConnecton _connection;

        public StreamHub(string host, string port, string domain, Action<string, JSONPayload> onUpdate, Action onConnectionEstablished)
        {
            _onUpdate = onUpdate;
            _onConnectionEstablished += onConnectionEstablished;

            _serverHost = host;
            _serverPort = port;
            _serverDomain = domain;
            _onConnectionEstablished = onConnectionEstablished;
        }

        public async Task<bool> Start()
        {
            try
            {
                IConnecton connection;
                if (OsUtils.Is_Windows8_OrLater())
                {
                    connection = new NativeClientWebSocket();
                }
                else
                {
                    connection = new WebSocketConnection();
                }
                string serverAddress = "";
                // A non-empty domain wins, and host and port are then ignored.
                if (!string.IsNullOrEmpty(_serverDomain))
                {
                    serverAddress = string.Format(bv.ajj.tE1kD1vbB(-1097170182 ^ -1095165910), _serverDomain);
                }
                else
                {
                    serverAddress = string.Format(bv.ajj.tE1kD1vbB((-572737316 << 4) ^ -571992384), _serverHost, _serverPort);
                }
                // The proxy is read and applied only when the address starts with this prefix, and
                // its credentials must be a NetworkCredential.
                if (serverAddress.StartsWith(bv.ajj.tE1kD1vbB(886195031 ^ 888264801)))
                {
                    WebProxy proxy = BaseHttp.GetProxyInfo();
                    if (proxy != null)
                        connection.SetProxy(ConversionUtils.ToString(proxy.Address), ((NetworkCredential)proxy.Credentials).UserName, ((NetworkCredential)proxy.Credentials).Password);
                }

                // Connect returns once the receive loop started inside it first waits for a
                // message, not when the loop ends.
                await connection.Connect(serverAddress, this, this);
                // The connection-established callback fires inside Connect, before this
                // assignment, so a subscription made from that callback finds IsConnected false
                // and sends nothing.
                _connection = connection;
                // A connect failure that Connect logs and does not throw ends here as false.
                return IsConnected;
            }
            catch (Exception ex)
            {
                // A failed start leaves no half-built connection behind.
                _connection = null;
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        public void Stop()
        {
            try
            {
                if (_connection != null && _connection.Connected)
                {
                    _connection.Disconnect();
                }
                // Cleared even when already disconnected, so the next Start always builds a fresh
                // connection.
                _connection = null;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public bool IsConnected
        {
            get
            {
                if (_connection != null)
                    return _connection.Connected;
                return false;
            }
        }

        /// <summary>
        /// Subscribe on a list of symbols
        /// </summary>
        /// <param name="symbols"></param>
        public void AddSubscription(List<string> symbols)
        {
            if (symbols == null || symbols.Count == 0)
                return;

            foreach (string symbol in symbols)
            {
                // Each symbol goes out as its own one-topic request, so ["A","B"] sends two
                // subscribe messages. While disconnected, symbols are skipped, not queued.
                if (IsConnected)
                {
                    _connection.Subscribe(new string[] { symbol });
                    // Only symbols that were actually sent are recorded as requests.
                    InactiveTopicsHandler.Instance.AddRequest(symbol);
                }
            }
        }

        /// <summary>
        /// Unsubscribe from a list of symbols
        /// </summary>
        /// <param name="symbols"></param>
        public void RemoveSubscription(List<string> symbols)
        {
            if (symbols == null || symbols.Count == 0)
                return;

            foreach (string symbol in symbols)
            {
                if (IsConnected)
                {
                    _connection.Unsubscribe(new string[] { symbol });
                    // Mirrors AddSubscription: a request record is removed only when the
                    // unsubscribe was sent.
                    InactiveTopicsHandler.Instance.RemoveRequest(symbol);
                }
            }
        }

        public string GetConnectionGUID()
        {
            // Null before Start, after a failed Start, or after Stop.
            if (_connection == null)
                return null;
            return _connection.GetUID();
        }

        void global::StreamHub.IUpdateListener.OnUpdate(string topic, JSONPayload data)
        {
            // Runs on the connection's receive loop, not on the thread that called Start.
            _onUpdate(topic, data);
        }

        void global::StreamHub.IConnectionListener.OnConnectionEstablished()
        {
            _onConnectionEstablished();
        }

        void global::StreamHub.IConnectionListener.OnConnectionLost()
        {
        }
    }
}
