/*
 * Keeps one StreamHub socket connection per market alive and reconnects it when it goes silent or
 * drops. ManualStart and ManualStop drive the connection directly, and
 * HandleSocketIdleTimerElabsed is the watchdog: it checks the idle time and the connection, then
 * calls Restart. Restart spaces its attempts further apart as its count grows and gives up after a
 * set number of them. The socket's update and connection callbacks land in OnUpdate and
 * OnConnectionEstablished, which forward to virtual OnMarket* hooks that subclasses override.
 * LastUpdateReceivedTime, the restart counter and the last restart time are the state shared
 * between the watchdog and the callbacks.
 */
using System;
using System.Threading.Tasks;
using StreamHub;

using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.CYVIVEL;
using Common.Market;
using Common.ServerLogger;

namespace TickerChartLive.Services.DataStreaming.Streamers
{
    public abstract partial class BaseStreamer : IDisposable
    {
        /// <summary>
        /// If no update or heartbeat has arrived for this many seconds when the watchdog runs, the
        /// streamer is restarted even if it still reports connected.
        /// </summary>
        private const int _MaxIdleTimeInSeconds = 45;
        /// <summary>
        /// Topics starting with this are the server's heartbeats, not market updates.
        /// </summary>
        private const string _HEARTBEAT_TOPIC = "heartbeat";
        /// <summary>
        /// Base spacing between watchdog runs. A run is handled only once at least this many
        /// seconds plus the restart count have passed since the last restart.
        /// </summary>
        private const int _TimerIntervalInSecondsOriginal = 5;
        /// <summary>
        /// Once the restart counter reaches this value, Restart stops reconnecting and takes the
        /// give-up path for the streamer's Type.
        /// </summary>
        private const int _MaxNumberOfRestartTimes = 35;

        protected StreamHub _StreamHub;
        /// <summary>
        /// Restarts since the last ManualStart. The count both widens the spacing in
        /// NeedToHandleSocketIdleTimerTick and counts toward _MaxNumberOfRestartTimes.
        /// </summary>
        private int _RestartTimerCount;
        /// <summary>
        /// Time of the last restart. ManualStart resets it to the default DateTime, so the elapsed
        /// time is huge and the first watchdog run after a start is always handled.
        /// </summary>
        private DateTime _TimerTickTime;

        public abstract StreamerType Type { get; }

        public string Host { get; set; }
        public string Port { get; set; }
        public string Domain { get; set; }
        public string MarketAbrv { get; private set; }
        public DateTime LastUpdateReceivedTime { get; private set; }
        public bool IsStopped { get; private set; }

        public BaseStreamer(string marketAbrv)
        {
            clsAmp._ampSig();
            LastUpdateReceivedTime = DateTime.Now;
            MarketAbrv = marketAbrv;
        }

        #region Start/Restart/Stop

        /// <summary>
        /// Resets the restart bookkeeping and clears IsStopped before connecting. Topics are
        /// resubscribed and the idle clock is reset only when the hub reports a successful start.
        /// </summary>
        public async Task ManualStart()
        {
            _RestartTimerCount = 0;
            _TimerTickTime = new DateTime();
            IsStopped = false;
            bool result = await Start();
            if (result)
            {
                ResubscribeStocksList();
                LastUpdateReceivedTime = DateTime.Now;
            }
        }

        public void ManualStop()
        {
            // Setting IsStopped first makes every later watchdog call return at once, so a stopped
            // streamer is not revived by Restart.
            IsStopped = true;
            Stop(true);
        }

        private async Task<bool> Start()
        {
            ServerLogger.Instance.LogInfoLocally(string.Format("Starting {0} streamer on: {1} - {2}",
                MarketAbrv,
                Domain, Port));
            // A new hub is built on every start from the current Host, Port and Domain, so values
            // changed before this call take effect here.
            _StreamHub = new StreamHub(Host, Port, Domain, OnUpdate, OnConnectionEstablished);
            return await _StreamHub.Start();
        }

        private void Stop(bool isManualStop)
        {
            string message = string.Format("Stopping {0}-{1} streamer, manual: {2}",
                "Streamer",
                MarketAbrv,
                (isManualStop ? "TRUE" : "FALSE"));
            ServerLogger.Instance.LogInfoLocally(message);

            // Only the hub is stopped; the reference is kept, so IsConnected still queries that
            // stopped hub.
            if (_StreamHub != null)
            {
                _StreamHub.Stop();
            }
        }

        public async Task HandleSocketIdleTimerElabsed()
        {
            if (IsStopped)
            {
                return;
            }

            // The idle check comes before the connection check, so a socket that is connected but
            // silent is also restarted.
            if (NeedToHandleSocketIdleTimerTick())
            {
                if ((DateTime.Now - LastUpdateReceivedTime).TotalSeconds >= _MaxIdleTimeInSeconds)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.TOPILE_streamerNoUpdates);

                    string message = string.Format("Socket is quitting silently without any market updates, restart market {0} on {1} - {2} - {3}", MarketAbrv, Domain, Port, _MaxIdleTimeInSeconds);
                    ServerLogger.Instance.LogInfoLocally("### " + message);
                    ServerLogger.Instance.LogErrorMessage(message);

                    await Restart();
                }
                else if (!IsConnected)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.FLOPILE_streamerNotConnected);

                    string message = string.Format("Socket is disconnected, restart market {0} on {1} - {2}", MarketAbrv, Domain, Port);
                    ServerLogger.Instance.LogInfoLocally(message);
                    ServerLogger.Instance.LogErrorMessage(message);
                    await Restart();
                }
            }
        }
        private bool NeedToHandleSocketIdleTimerTick()
        {
            // Example: after 3 restarts, a run is handled only if at least 3 + 5 = 8 seconds have
            // passed since the last restart.
            return ((_RestartTimerCount + _TimerIntervalInSecondsOriginal) <= (DateTime.Now - _TimerTickTime).TotalSeconds);
        }
        private async Task Restart()
        {
            // The time and count are recorded before any other check, so even the paths below that
            // only stop the streamer count as a restart.
            _TimerTickTime = DateTime.Now;
            ++_RestartTimerCount;

            if (Type == StreamerType.Market)
            {
                MarketRowInfo getMarketByAbrv = MarketsInfoService.Instance.GetMarketInfoByAbrv(MarketAbrv);
                // DJI and markets without real-time data are stopped rather than reconnected,
                // which also sets IsStopped and ends further watchdog runs.
                if (getMarketByAbrv != null && getMarketByAbrv.Abrv == "DJI")
                {
                    ServerLogger.Instance.LogInfoLocally("No restart needed for static streamers");
                    DisconnecMarketSilently();
                    return;
                }
                else if (getMarketByAbrv != null && getMarketByAbrv.HasRealTimeData == false)
                {
                    ServerLogger.Instance.LogInfoLocally(string.Format("No restart needed for market {0}", MarketAbrv));
                    DisconnecMarketSilently();
                    return;
                }
            }

            if (_RestartTimerCount >= _MaxNumberOfRestartTimes)
            {
                switch (Type)
                {
                    case StreamerType.Market:
                        ServerLogger.Instance.LogInfoLocally("No internet connection, switch to 15 mins mode.");
                        // The Market path does not set IsStopped, so later watchdog runs that pass
                        // the spacing check reach this branch again.
                        OnConnectionLost();
                        break;
                    case StreamerType.CYVIVEL:
                        ServerLogger.Instance.LogInfoLocally("Disconnecting ALNORA notification socket.");
                        DisconnectALNORANotificationStreamer();
                        break;
                    default:
                        ServerLogger.Instance.LogInfoLocally("Disconnecting streamer");
                        DisconnecMarketSilently();
                        break;
                }
            }
            else
            {
                if (Type == StreamerType.Market)
                {
                    OnMarketConnectionLog(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Connection failed... Retrying", 0));
                }

                // Below the limit, a Market streamer first reports the retry through the log hook,
                // then reconnects.
                await DoRestart();
            }
        }
        private async Task DoRestart()
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.TOPILE_streamerRestart);

            ServerLogger.Instance.LogInfoLocally(string.Format("Restarting streamer {0}", MarketAbrv));

            /////stop and start the streamer
            OnMarketRequestNewHostPortDomain();
            Stop(false);

            /////restart the streamer
            await Start();
            ResubscribeStocksList();

            // Success is judged by IsConnected after Start. Resetting the idle clock keeps the
            // next watchdog run from restarting at once on the old timestamp.
            if (IsConnected)
            {
                IsNotIdle();
                if (Type == StreamerType.CYVIVEL)
                {
                    CYVIVELService.Instance.HandleNotificationStreamerReconnected();
                }

                ServerLogger.Instance.LogAction(ServerLogMessageType.TOPILE_streamerRestartSucceed);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.TOPILE_streamerRestartFailed);
            }
        }
        /// <summary>
        /// Stops through ManualStop, which sets IsStopped, and swallows any exception it throws;
        /// the exception is logged except on Mac.
        /// </summary>
        private void DisconnecMarketSilently()
        {
            try
            {
                ManualStop();
            }
            catch (Exception ex)
            {
                if (!Common.GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        private void DisconnectALNORANotificationStreamer()
        {
            // The socket is stopped before the service is told that the notification streamer has
            // disconnected.
            DisconnecMarketSilently();
            CYVIVELService.Instance.HandleNotificationStreamerDisconnect();
        }
        #endregion Start/Restart/Stop

        #region Properties
        public bool IsConnected
        {
            get
            {
                // Returns false before any start has created a hub.
                if (_StreamHub != null)
                {
                    return _StreamHub.IsConnected;
                }
                return false;
            }
        }

        public string ConnectionGUID
        {
            get
            {
                return _StreamHub.GetConnectionGUID();
            }
        }
        #endregion Properties

        #region Event Handlings
        /// <summary>
        /// Every message, heartbeat included, marks its topic as received and refreshes the idle
        /// clock. Once the main form is disposed, dispatch is skipped but the idle clock is still
        /// refreshed.
        /// </summary>
        private void OnUpdate(string topic, JSONPayload data)
        {
            InactiveTopicsHandler.Instance.SnapShotReceived(topic);
            IsNotIdle();
            if (TcAppSharedMethods.MainForm.IsDisposed == false)
            {
                // A topic that only begins with the heartbeat prefix is still treated as a
                // heartbeat and never reaches OnMarketUpdate.
                if (topic.StartsWith(_HEARTBEAT_TOPIC))
                {
                    OnMarketHeartBeat();
                }
                else
                {
                    OnMarketUpdate(topic, data);
                }
            }
        }
        private void OnConnectionEstablished()
        {
            ServerLogger.Instance.LogInfoLocally("OnConnectionEstablished");
            OnMarketConnectionEstablished();
        }
        private void OnConnectionLost()
        {
            OnMarketConnectionLost();
        }
        private void IsNotIdle()
        {
            LastUpdateReceivedTime = DateTime.Now;
        }

        /// <summary>
        /// Stops the hub but leaves IsStopped unchanged.
        /// </summary>
        public void Dispose()
        {
            if (_StreamHub != null)
            {
                _StreamHub.Stop();
            }
        }
        #endregion Event Handlings

        #region Inherited Methods
        /// <summary>
        /// The hooks below do nothing by default; subclasses override the ones they need.
        /// </summary>
        protected virtual void OnMarketUpdate(string topic, JSONPayload data)
        {
        }
        protected virtual void OnMarketHeartBeat()
        {
        }
        protected virtual void OnMarketConnectionEstablished()
        {
        }
        protected virtual void OnMarketConnectionLost()
        {
        }
        protected virtual void OnMarketConnectionLog(string msg)
        {
        }
        /// <summary>
        /// By default it returns false and leaves the connection settings unchanged.
        /// </summary>
        protected virtual bool OnMarketRequestNewHostPortDomain()
        {
            return false;
        }

        protected virtual void ResubscribeStocksList()
        {
        }

        #endregion Inherited Methods
    }
}
