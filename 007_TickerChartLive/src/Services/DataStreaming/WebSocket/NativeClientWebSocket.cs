using Common;
using Common.ServerLogger;
using StreamHub;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace TickerChartLive.Services.DataStreaming.WebSocket
{
    /// <summary>
    /// One connection per instance; the id made in the constructor is sent at login and stays fixed
    /// for the instance.
    /// </summary>
    public class NativeClientWebSocket : IConnecton
    {
        private ClientWebSocket _websocket;
        private IUpdateListener _updaterListener;
        private IConnectionListener _connectionListener;
        private CancellationToken _cancellationToken;
        private readonly string _guid;

        // Sending lock
        private object _sendLock;

        bool isThereProxy = false;
        string proxyUrl = "";
        string proxyUsername = "";
        string proxyPassword = "";

        /// <summary>
        /// The WebSocke .NET class also requires that all messages are sent on the same 
        /// thread within a ReceiveAsync/SendAsync pair that handles the continuations 
        /// correctly. As we are using the overlapped mode to make reading and writing 
        /// concurrent, sending the messages can not be done from each tab thread since they 
        /// can interleave. This it ok since the sending is already happening sequentilly 
        /// when sending the STSR request that waits for the answer.
        /// </summary>
        public NativeClientWebSocket()
        {
            // Sending lock
            _sendLock = new object();

            proxyUrl = "";
            proxyUsername = "";
            proxyPassword = "";

            Guid guid = Guid.NewGuid();
            _guid = guid.ToString();
            _cancellationToken = CancellationToken.None;
        }

        public string GetUID()
        {
            return _guid;
        }

        /// <summary>
        /// Connect to the server
        /// </summary>
        /// <param name="serverAddress">url with port</param>
        public async Task Connect(string serverAddress, IUpdateListener updaterListener, IConnectionListener connectionListener)
        {
            _updaterListener = updaterListener;
            _connectionListener = connectionListener;


            // A reconnect on the same instance first starts closing the old socket without waiting
            // for it.
            if (_websocket != null)
            {
                CloseSocket();
            }

            // Sets the process-wide protocol list, so every later HTTPS call in the process is
            // affected too.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            Uri webServerAddress = new Uri(serverAddress);
            _websocket = new ClientWebSocket();
            if (isThereProxy)
            {
                _websocket.Options.Proxy = new WebProxy(proxyUrl) { Credentials = new NetworkCredential(proxyUsername, proxyPassword) };
            }
            try
            {
                await _websocket.ConnectAsync(webServerAddress, _cancellationToken);
            }
            catch (Exception ex)
            {
                // A failed connect is only logged; Connect returns normally and the caller sees
                // Connected as false.
                ServerLogger.Instance.LogInfoLocally(ex.Message);
                return;
            }

            if (_websocket.State == WebSocketState.Open)
            {
                // Login runs before the receive loop starts, so the first send happens with no
                // reader running yet.
                Login();
                // StartNew over an async method returns the outer task, so this await finishes
                // once the loop first awaits, not when it ends.
                await Task.Factory.StartNew(HandleMessages);
            }
        }

        public async Task HandleMessages()
        {
            ClientWebSocket socket = _websocket;
            try
            {
                while (socket != null && _websocket == socket && socket.State == WebSocketState.Open)
                {
                    // Messages longer than 4096 bytes come in several frames and are joined in the
                    // stream until EndOfMessage.
                    var buffer = new ArraySegment<byte>(new byte[4096]);
                    using (var ms = new MemoryStream())
                    {
                        WebSocketReceiveResult result;
                        do
                        {
                            result = await socket.ReceiveAsync(buffer, _cancellationToken);
                            ms.Write(buffer.Array, buffer.Offset, result.Count);
                        }
                        while (!result.EndOfMessage);

                        if (result.MessageType == WebSocketMessageType.Close)
                            break;

                        ms.Seek(0, SeekOrigin.Begin);

                        // Binary messages are read fully and then skipped.
                        if (result.MessageType != WebSocketMessageType.Text)
                            continue;

                        JSONPayload jsonMessage = JSONPayload.createFrom(Encoding.UTF8.GetString(ms.ToArray(), 0, (int)ms.Length));
                        string topic = jsonMessage.GetField(bv.ajj.tE1kD1vbB((1138168209 >> 6) ^ 17788680));
                        _updaterListener.OnUpdate(topic, jsonMessage);
                    }
                }
            }
            catch
            {
                if (_websocket == socket)
                    CloseSocket();
            }
        }

        public void Disconnect()
        {
            CloseSocket();
        }

        /// <summary>
        /// Send a message to the StreamHubServer 
        /// </summary>
        /// <param name="data">utf8 encoded message</param>
        private void Send(string data)
        {
            // Throws rather than queueing when the socket is closed; Subscribe and Unsubscribe
            // check Connected first.
            if (_websocket.State != WebSocketState.Open)
            {
                throw new InvalidOperationException("Websocket is not open.");
            }
            if (data == null)
            {
                throw new ArgumentNullException("message");
            }
            byte[] encodedMessage;
            if (!ConversionUtils.TryGetUTF8EncodedBytes(data, out encodedMessage))
            {
                throw new ArgumentException("Unable to interpret data. Message must be UTF-8 encoded", "data");
            }

            try
            {
                // The lock plus the blocking Wait keep only one SendAsync in flight, which
                // ClientWebSocket requires.
                Monitor.Enter(_sendLock);
                SendBytes(encodedMessage).Wait();
            }
            finally
            {
                Monitor.Exit(_sendLock);
            }
        }

        /// <summary>
        /// Send errors are swallowed and only show up as false, which Send ignores.
        /// </summary>
        private async Task<bool> SendBytes(byte[] bytes)
        {
            try
            {
                await _websocket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, _cancellationToken);
                return true;
            }
            catch
            {

            }
            return false;

        }


        public bool Connected
        {
            get
            {
                if (_websocket == null)
                    return false;
                return _websocket.State == WebSocketState.Open;
            }
        }


        private void Login()
        {
            // The listener is told about the connection before the login text is sent.
            _connectionListener.OnConnectionEstablished();

            Send(bv.ajj.tE1kD1vbB(791952941 ^ 791501775) + _guid);
        }

        private bool CloseSocket()
        {
            try
            {
                if (_websocket != null)
                {
                    // The close is started but not awaited; the field is cleared at once so
                    // Connected turns false right away.
                    _websocket.CloseAsync(WebSocketCloseStatus.NormalClosure, "close", _cancellationToken);
                    _websocket = null;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Subscribe on a list of topics 
        /// </summary>
        /// <param name="topics">List of topics that will be used to request for new items in StreamHub</param>
        public void Subscribe(string[] topics)
        {
            if (!Connected)
                return;
            string topicsMerged = BuildTopicList(topics);
            Send(bv.ajj.tE1kD1vbB(-525581976 ^ -524998816) + topicsMerged);
        }

        /// <summary>
        /// Unsubscribe from a list of topics 
        /// </summary>
        /// <param name="topics">List of topics that will be used to stop reciving notification about new items in StreamHub</param>
        public void Unsubscribe(string[] topics)
        {
            if (!Connected)
                return;
            string topicsMerged = BuildTopicList(topics);
            Send(bv.ajj.tE1kD1vbB(50855004 ^ 52337276) + topicsMerged);
        }

        /// <summary>
        /// Joins topics with the separator between them only, so one topic gives no separator and
        /// an empty array gives "".
        /// </summary>
        private static string BuildTopicList(string[] topics)
        {
            string topicsMerged = "";
            for (int i = 0; i < topics.Length; i++)
            {
                topicsMerged += topics[i];
                if (i < topics.Length - 1)
                {
                    topicsMerged += bv.ajj.tE1kD1vbB(-618471139 ^ -618469561);
                }
            }
            return topicsMerged;
        }

        /// <summary>
        /// Connects to "ws://host:port" of the end point, waiting for the connection at most the
        /// timeout.
        /// </summary>
        public void Connect(EndPoint serverAddress, TimeSpan timeout, IUpdateListener updaterListener, IConnectionListener connectionListener)
        {
            Connect("ws://" + serverAddress, updaterListener, connectionListener).Wait(timeout);
        }

        /// <summary>
        /// Like the connect above, through the given proxy.
        /// </summary>
        public void Connect(EndPoint serverAddress, TimeSpan timeout, IUpdateListener updaterListener, IConnectionListener connectionListener, string proxyIP, int proxyPort, string username, string password)
        {
            SetProxy("http://" + proxyIP + ":" + proxyPort, username, password);
            Connect(serverAddress, timeout, updaterListener, connectionListener);
        }

        /// <summary>
        /// A null url turns the proxy off but keeps the old values; settings apply at the next
        /// Connect.
        /// </summary>
        public void SetProxy(string url, string username, string password)
        {
            if (url == null)
            {
                isThereProxy = false;
                return;
            }
            isThereProxy = true;
            proxyUrl = url;
            proxyUsername = username;
            proxyPassword = password;
        }
    }
}

namespace TickerChartLive.Services.DataStreaming.WebSocket
{
    /// <summary>
    /// The stream hub connection used where the system is older than Windows 8. It talks to the
    /// server over the same client web socket as NativeClientWebSocket, which the runtime provides
    /// on every system this program runs on.
    /// </summary>
    public class WebSocketConnection : NativeClientWebSocket
    {
    }
}
