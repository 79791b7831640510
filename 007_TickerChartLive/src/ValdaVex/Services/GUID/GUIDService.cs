/*
 * Keeps a session identifier (a device-code prefix followed by a new Guid) and reports it to the
 * server through GUIDLoader, once at login and then on every timer tick. If the server answers
 * with success and a disconnect flag, the code switches to the main form's thread and logs the
 * user out, showing the login dialog. Sends run on pool threads through delegate BeginInvoke,
 * while the Windows Forms timer is switched on through MainForm.Invoke. InitSendingGUID must run
 * before StartGUIDTimer or StopGUIDTimer. SetGUIDTimerInterval only matters if it is called before
 * InitSendingGUID, because the interval is copied into the timer there.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders.GUID;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Login;

namespace TickerChartLive.Services.GUID
{
    public class GUIDService
    {
        private delegate void SendGUIDDelegate(string sCurrentAction);
        private delegate void DisconnectThisClientDelegate(string message);

        /// <summary>
        /// Created on first read of Instance and reused for the rest of the process.
        /// </summary>
        private static GUIDService sm_Instance = null;
        private GUIDLoader m_GUIDLoader = null;
        private Timer m_GUIDTimer = null;
        /// <summary>
        /// Milliseconds (120000 is two minutes). It is cast to int when InitSendingGUID copies it
        /// into the timer.
        /// </summary>
        private long m_GUIDTimerInterval = 120000;
        /// <summary>
        /// Sent with every request. The constructor sets a startup-prefixed value, and each
        /// StartGUIDTimer call replaces it.
        /// </summary>
        private string m_sGUID = null;

        public static GUIDService Instance
        {
            get
            {
                if (sm_Instance == null) sm_Instance = new GUIDService();
                return sm_Instance;
            }
        }

        private GUIDService()
        {
            //Default Values....
            m_sGUID = GUIDStrings.GUID_Device_Code_Startup + ConversionUtils.ToString(System.Guid.NewGuid());

            //Loader....
            m_GUIDLoader = new GUIDLoader();
        }

        public void SetGUIDTimerInterval(long interval)
        {
            m_GUIDTimerInterval = interval;
        }

        public void InitSendingGUID()
        {
            m_GUIDTimer = new Timer();
            m_GUIDTimer.Tick += new EventHandler(SendingGUIDTimer_Tick);
            m_GUIDTimer.Enabled = false;
            // The timer is created disabled and only starts ticking once StartGUIDTimer enables
            // it.
            m_GUIDTimer.Interval = (int)m_GUIDTimerInterval;
        }

        public void StartGUIDTimer()
        {
            // TrendPlus is checked before Quant, so if both flags are set the TrendAdvisor prefix
            // wins; with neither set the main prefix stays.
            m_sGUID = GUIDStrings.GUID_Device_Code_Main;
            if (GlobalFlags.IsTrendPlus) m_sGUID = GUIDStrings.GUID_Device_Code_TrendAdvisor;
            else if (GlobalFlags.IsQuant) m_sGUID = GUIDStrings.GUID_Device_Code_Quant;

            // A fresh Guid is drawn on every start, so each login reports a new identifier.
            m_sGUID = m_sGUID + ConversionUtils.ToString(System.Guid.NewGuid());

            SendGUIDDelegate startThread = new SendGUIDDelegate(SendGUID);
            // The login report goes out asynchronously, so the caller does not wait on the network
            // round trip.
            startThread.BeginInvoke(GUIDStrings.GUID_CurrentAction_LogIn, null, null);

            // Invoke blocks until the main form's thread has enabled the timer, because a Windows
            // Forms timer ticks on the thread that runs the message loop.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(StartGUIDTimerMainThread));
        }

        public void StopGUIDTimer()
        {
            // Only disables ticking; the identifier is kept and a later StartGUIDTimer replaces
            // it.
            m_GUIDTimer.Enabled = false;
        }

        /// <summary>
        /// Runs on the UI thread, so the send is handed to a pool thread to keep the form
        /// responsive.
        /// </summary>
        private void SendingGUIDTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                SendGUIDDelegate startThread = new SendGUIDDelegate(SendGUID);
                startThread.BeginInvoke(GUIDStrings.GUID_CurrentAction_Timer, null, null);
            }
            catch (Exception classException)
            {
                ServerLogger.Instance.LogError(classException);
            }
        }

        /// <summary>
        /// Runs on a pool thread. Failures are logged rather than thrown, so one failed send does
        /// not stop later ticks.
        /// </summary>
        private void SendGUID(string sCurrentAction)
        {
            try
            {
                GUIDResponse oResponse = m_GUIDLoader.SendGUID(sCurrentAction, m_sGUID);

                // A disconnect happens only when the call succeeded and the server asked for it;
                // any other reply is ignored.
                if (oResponse.IsSuccess && oResponse.NeedDisconnect)
                {
                    // Logging out touches UI, so it is marshalled to the main form's thread,
                    // carrying the server's message.
                    TcAppSharedMethods.MainForm.Invoke(new DisconnectThisClientDelegate(DisconnectThisClient), oResponse.Message);
                }
            }
            catch (Exception classException)
            {
                ServerLogger.Instance.LogError(classException);
            }
        }

        private void DisconnectThisClient(string message)
        {
            LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectedByGUIDParams(message));
        }

        private void StartGUIDTimerMainThread()
        {
            m_GUIDTimer.Enabled = true;
        }
    }
}
