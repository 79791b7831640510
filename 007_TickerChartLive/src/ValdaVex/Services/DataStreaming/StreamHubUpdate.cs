/*
 * Connects the live streaming connection to the application's state and status bar. StartService
 * creates the LiveConnectionManager with three callbacks. On a status change, the global connected
 * flag is set, the status strip is refreshed and the status is passed to
 * TcAppSharedMethods.AmiBrokerOnDemand when that feature is authorized. Connection log messages
 * appear as an error state on the status bar. Heartbeats are marshalled to the main form's thread,
 * where they blink the heartbeat indicator at most once every 500 ms. LiveConnectionManager stays
 * null until StartService succeeds.
 */
using System;
using Common;
using ChartControl4;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Views.Screens.ChartCenter;
using Common.ServerLogger;

namespace TickerChartLive.Services.DataStreaming
{
    public class StreamHubUpdate
    {
        #region  Events

        public delegate void DelRefreshCharts();

        private delegate void DelChangeConnectionImage();

        #endregion

        #region "   Variables   "

        private LiveConnectionManager _LiveConnectionManager;

        /// <summary>
        /// Holds the most recently constructed instance, which the constructor overwrites.
        /// </summary>
        public static StreamHubUpdate Instance;

        private DelChangeConnectionImage _ChangeConnectionImageDelegate;
        /// <summary>
        /// Starts false and flips after each accepted beat, so the status bar receives false, then
        /// true, then false, and so on.
        /// </summary>
        private bool _BeaterState;
        /// <summary>
        /// Starts at construction time, so any beat arriving within 500 ms of construction is
        /// ignored.
        /// </summary>
        private DateTime _LastBeat;

        #endregion

        #region "   Properties  "

        public LiveConnectionManager LiveConnectionManager
        {
            get { return _LiveConnectionManager; }
        }

        #endregion

        #region "   Functions   "

        public StreamHubUpdate()
        {
            _LastBeat = DateTime.Now;
            Instance = this;
            _ChangeConnectionImageDelegate = ChangeConnectionImage;
        }

        public void StartService()
        {
            try
            {
                // If construction throws, the error is only logged and LiveConnectionManager keeps
                // its previous value, which is null on the first call.
                _LiveConnectionManager = new LiveConnectionManager(OnStreamHubStatusChanged, OnStreamHubConnectionLog, OnStreamHubHeartBeat);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void OnStreamHubStatusChanged(bool action)
        {
            try
            {
                ApplicationStateService.Instance.IsConnectedToInternet = action;

                // RefreshStatusStrip clears any message shown by OnStreamHubConnectionLog, so each
                // status change resets the error text.
                RefreshStatusStrip();

                if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.AmiBroker))
                {
                    if (TcAppSharedMethods.AmiBrokerOnDemand != null)
                    {
                        TcAppSharedMethods.AmiBrokerOnDemand.StreamingServerStatus = action;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void OnStreamHubConnectionLog(string message)
        {
            try
            {
                TcAppSharedMethods.MainForm_StatusBar.UpdateConnectionErrorState(true, message);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void OnStreamHubHeartBeat()
        {
            // BeginInvoke queues the update on the main form's thread and returns without waiting
            // for it to run.
            TcAppSharedMethods.MainForm.BeginInvoke(_ChangeConnectionImageDelegate);
        }

        private void ChangeConnectionImage()
        {
            try
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                    return;

                // Worked example: with the last accepted beat at 0 ms, a beat at 200 ms gives a
                // diff of 200 and is skipped. A beat at 600 ms is accepted and becomes the new
                // reference point.
                var diff = DateTime.Now - _LastBeat;
                if (diff.TotalMilliseconds < 500)
                    return;

                _LastBeat = DateTime.Now;
                TcAppSharedMethods.MainForm_StatusBar.HeartBeatStateChanged(_BeaterState);
                _BeaterState = !_BeaterState;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void RefreshStatusStrip()
        {
            try
            {
                TcAppSharedMethods.MainForm_StatusBar.UpdateAccountTypeText();
                TcAppSharedMethods.MainForm_StatusBar.UpdateConnectionButtonState();
                TcAppSharedMethods.MainForm_StatusBar.UpdateConnectionErrorState(false, "");

                if (GlobalFlags.IsTrendPlus)
                {
                    ChartCenterScreen.Instance.RefreshConnectToolBarItem();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
    }
}
