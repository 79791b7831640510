/*
 * Acts as the broker-side hub for one trading back end, holding the loader that performs each
 * request, the portfolios cache built on that loader, a keep-alive timer, a notifications
 * streamer, the order overlays drawn on charts and the open buy/sell screens. The OnThisThread
 * methods call the loader synchronously; AfterLogin takes a login response and, on success, marks
 * the session live and then, off the UI thread, refreshes portfolios, connects the streamer,
 * subscribes portfolio topics and posts the rest back to the main form. Responses come back as
 * CYVIVELResponse objects, which ValidateResponse turns into messages, a fresh login or
 * session-expiry handling. A session found expired by the keep-alive, by a response or by a
 * streamer disconnect is handled by OnSessionExpired. Logout and Dispose tear everything down and
 * clear the singleton, so the next Instance call builds a fresh service.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using FenvoVo.Forms.FloatMessage;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Trading.Common.Responses;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive_Properties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.DataStreaming.Streamers;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.Trading.CYVIVEL;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.Trading.CYVIVEL;
using ObtaRia;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    /// <summary>
    /// Lazy singleton with a private constructor. Dispose sets m_Instance to null, so the first
    /// Instance access after a Dispose builds a new loader, new portfolios, empty overlay and
    /// screen lists and a logged-out state.
    /// </summary>
    public class CYVIVELService : IBroker, IDisposable
    {
        #region IBroker Members

        public Trader Type
        {
            get { return Trader.CYVIVEL; }
        }

        /// <summary>
        /// Market abbreviation that IsCompanyIsAllowedToTrade compares against, case-insensitively.
        /// It is also the market passed to the authorization checks made when orders are edited,
        /// deleted or opened from charts.
        /// </summary>
        public string AuthorizedMarketAbrv
        {
            get { return "TDWL"; }
        }

        public string TradingContextMenuBuyItemText
        {
            get { return TcTextTranslation.ArabizingFormText("شراء", 293); }
        }

        public string TradingContextMenuSellItemText
        {
            get { return TcTextTranslation.ArabizingFormText("بيع", 292); }
        }

        public string TradingContextMenuStopItemText
        {
            get { return TcTextTranslation.ArabizingFormText("إيقاف", 294); }
        }

        #region Methods for General implementation
        /// <summary>
        /// Stores the symbol as given. Null or empty is accepted here and replaced by the fallback
        /// on the next GetDefaultSymbol call.
        /// </summary>
        public void SetDefaultSymbol(string symbol)
        {
            m_DefaultSymbol = symbol;
        }


        /// <summary>
        /// Falls back to "7010" when the stored symbol is null or empty and writes the fallback
        /// back to the field, so later calls return it directly.
        /// </summary>
        public string GetDefaultSymbol()
        {
            if (string.IsNullOrEmpty(m_DefaultSymbol))
            {
                m_DefaultSymbol = "7010";
            }

            return m_DefaultSymbol;
        }

        public string GetBrokerName()
        {
            return CYVIVELText.CYVIVEL;
        }

        #endregion

        #endregion

        #region Properties

        public static int AutoRefreshInterval;
        private string m_DefaultSymbol;
        /// <summary>
        /// True only after a successful AfterLogin. A failed login, LogoutFromServerOnThisThread
        /// and OnSessionExpired clear it. The keep-alive tick, ValidateResponse, LoginInternally
        /// and the Open* dialogs branch on it.
        /// </summary>
        bool m_LoggedIn;
        public bool IsLoggedIn()
        {
            return m_LoggedIn;
        }
        void SetIsLoggedIn(bool val)
        {
            m_LoggedIn = val;
        }

        /// <summary>
        /// Performs every broker request. IsIdle reads its LastRequestTimeStamp, and
        /// OTPResendTimeout and MobileNumber read straight from it.
        /// </summary>
        private CYVIVELLoader m_Loader;
        /// <summary>
        /// Built on the same loader in the constructor and set to null by Dispose. The wrapper
        /// getters further down return null or empty defaults while it is null, but methods that
        /// read its GBSCustomerCode directly need it to be set.
        /// </summary>
        CYVIVELPortfolios m_CYVIVELPortfolios;

        CYVIVELPortfolios GetCYVIVELPortfolios()
        {
            return m_CYVIVELPortfolios;
        }

        void SetCYVIVELPortfolios(CYVIVELPortfolios value)
        {
            m_CYVIVELPortfolios = value;
        }

        private static CYVIVELService m_Instance;
        /// <summary>
        /// A System.Windows.Forms timer, so its Tick runs on the UI thread. It is null whenever
        /// keep-alive is stopped.
        /// </summary>
        private Timer m_KeepAliveTimer;
        private bool m_IsTILAExpired;
        /// <summary>
        /// Chart overlays keyed by the chart's WindowGUID, with at most one per chart.
        /// RefreshOrdersOnAllCharts rebuilds the whole dictionary, and ChartRemoved drops a single
        /// entry.
        /// </summary>
        private Dictionary<string, PositionsAndOrdersOnChartControl> m_PositionsAndOrdersOnChartControls;
        /// <summary>
        /// Screens that want broker events. RegisterBuyAndSellScreen keeps the list free of
        /// duplicates, and every broadcast iterates over a copy of it.
        /// </summary>
        private List<INCBCBuyAndSellScreen> m_BuyAndSellScreens;
        private CYVIVELNotificationsStreamer m_CYVIVELNotificationsStreamer;
        /// <summary>
        /// Topics currently subscribed on the streamer, kept so that
        /// UpdateSubscribedPortfolioTopics can remove the old set before adding the new one.
        /// </summary>
        private List<string> m_SubscribedPortfolioTopics;
        /// <summary>
        /// Counts streamer reconnects since the last reset. HandleNotificationStreamerReconnected
        /// uses it to stop refreshing portfolios after the second reconnect within a reset period.
        /// </summary>
        private int m_NotificationStreamerDisconnectCounter;
        private Timer m_NotificationStreamerReconnectingResetTimer;

        /// <summary>
        /// Creates the service on first access. Start reads m_Instance directly, so Start can only
        /// run after this getter has created the instance.
        /// </summary>
        public static CYVIVELService Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new CYVIVELService();
                }
                return m_Instance;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Begins logged out, with "7010" as the default symbol, empty overlay and screen lists,
        /// and a portfolios object that shares this loader.
        /// </summary>
        private CYVIVELService()
        {
            m_DefaultSymbol = "7010";
            m_PositionsAndOrdersOnChartControls = new Dictionary<string, PositionsAndOrdersOnChartControl>();
            m_BuyAndSellScreens = new List<INCBCBuyAndSellScreen>();

            m_Loader = new CYVIVELLoader();

            SetCYVIVELPortfolios(new CYVIVELPortfolios(m_Loader));

            IsTILAExpired = true;

            m_SubscribedPortfolioTopics = new List<string>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Static entry point that restarts keep-alive on the current instance. RefreshPortfolios
        /// calls it on the UI thread once a refresh succeeds, so the timer is created there.
        /// </summary>
        public static void Start()
        {
            m_Instance.StartKeepAliveTimer();
        }

        /// <summary>
        /// Disposing any earlier timer first keeps only one keep-alive timer ticking. The tick runs
        /// every second, but KeepAliveTimer_Tick does nothing until IsIdle reports 30 idle seconds.
        /// </summary>
        private void StartKeepAliveTimer()
        {
            DisposeKeepAliveTimer();

            m_KeepAliveTimer = new Timer();
            m_KeepAliveTimer.Enabled = true;
            m_KeepAliveTimer.Interval = 1000;
            m_KeepAliveTimer.Tick += KeepAliveTimer_Tick;
        }

        /// <summary>
        /// Stops the timer and detaches the handler before dropping the reference, so a timer that
        /// is released but not collected cannot call KeepAliveTimer_Tick again.
        /// </summary>
        private void DisposeKeepAliveTimer()
        {
            if (m_KeepAliveTimer != null)
            {
                m_KeepAliveTimer.Enabled = false;
                m_KeepAliveTimer.Tick -= KeepAliveTimer_Tick;
                m_KeepAliveTimer = null;
            }
        }

        /// <summary>
        /// Idle means at least 30 whole seconds since the loader's last request. The cast
        /// truncates, so a gap of 29.9 s counts as 29 and is not idle, while 30.0 s is.
        /// </summary>
        private bool IsIdle()
        {
            TimeSpan span = DateTime.Now - m_Loader.LastRequestTimeStamp;
            return (int)span.TotalSeconds >= 30;
        }

        /// <summary>
        /// Runs each second and acts only when idle. It stops itself when broker connection is off
        /// or the user is logged out. Otherwise it sends a keep-alive off the UI thread and treats
        /// a session-expired error, or a keep-alive status other than 0, as a lost session.
        /// </summary>
        private void KeepAliveTimer_Tick(object sender, EventArgs e)
        {
            if (!IsIdle())
            {
                return;
            }

            if (!ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker)
            {
                // Posted rather than called directly, so the timer is stopped after this tick
                // handler returns.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                                                                              {
                                                                                  DisposeKeepAliveTimer();
                                                                              }));
            }
            else if (!IsLoggedIn())
            {
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                                                                              {
                                                                                  DisposeKeepAliveTimer();
                                                                              }));
            }
            else // maintain application and cyvivel logged in
            {
                // Delegate BeginInvoke runs the keep-alive request on a thread-pool thread,
                // keeping the blocking network call off the UI thread.
                new MethodInvoker(() =>
                                      {
                                          CYVIVELResponse serviceResponse = KeepAliveOnThisThread();
                                          // A null response, meaning no answer, is ignored and the
                                          // next idle tick tries again.
                                          if (serviceResponse == null)
                                          {
                                              return;
                                          }

                                          if (!serviceResponse.IsSuccess)
                                          {
                                              // Failures other than a session-expired
                                              // ErrorResponse leave the session alone. Only a
                                              // session-expired error falls through to the expiry
                                              // handling below.
                                              if (!(serviceResponse.ErrorCode == CYVIVELErrorCode.ErrorResponse && ((CYVIVELErrorInfo)serviceResponse.Result).IsSessionExpired))
                                              {
                                                  return;
                                              }
                                          }
                                          else
                                          {
                                              CYVIVELKeepAliveInfo keepAliveInfo = (CYVIVELKeepAliveInfo) serviceResponse.Result;
                                              // Status 0 means the session is still open. Any
                                              // other status value falls through and is treated as
                                              // expired.
                                              if (keepAliveInfo.Status == 0)
                                              {
                                                  //leave open
                                                  return;
                                              }
                                          }

                                          // Session expiry touches forms and timers, so it is
                                          // posted back to the main form's thread. Exceptions are
                                          // logged so that they do not escape the posted call.
                                          TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(()=>
                                                                                            {
                                                                                                try
                                                                                                {
                                                                                                    OnSessionExpired(false);
                                                                                                }
                                                                                                catch (Exception ex)
                                                                                                {
                                                                                                    ServerLogger.Instance.LogError(ex);
                                                                                                }
                                                                                            }));
                                      }).BeginInvoke(null, null);
            }
        }

        public decimal OTPResendTimeout
        {
            get
            {
                return m_Loader.OTPResendTimeout;
            }
        }

        public string MobileNumber
        {
            get
            {
                return m_Loader.MobileNumber;
            }
        }

        /// <summary>
        /// Domain the notifications streamer connects to, read from application configuration when
        /// StartCYVIVELStreamerAndSubscribePortfolios runs.
        /// </summary>
        public static string CYVIVELNotificationsStreamerDomain
        {
            get { return AppConfiguration.GetInstance.Links.CYVIVEL_NotificationStreamer_Domain; }
        }

        public bool IsTILAExpired
        {
            get { return m_IsTILAExpired; }
            set { m_IsTILAExpired = value; }
        }

        #endregion

        #region IBroker Members

        public string GetBrokerBaseUrl()
        {
            return AppConfiguration.GetInstance.Links.CYVIVEL_BaseURL;
        }

        public bool NeedMaintainRestCookiesOnDisconnect()
        {
            return true;
        }

        /// <summary>
        /// Reflects the persisted ConnectWithBroker setting, which AfterLogin sets and Logout
        /// clears, rather than m_LoggedIn.
        /// </summary>
        public bool IsConnectedWithBroker()
        {
            return ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker;
        }

        public bool IsBuySellTapeIsVisible()
        {
            return ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowBuySellFloatingToolbar;
        }

        /// <summary>
        /// Users on the package subscription who are offline get the application's own manual login
        /// dialog. Everyone else gets the broker login dialog, shown modally over the main form.
        /// </summary>
        public void Login()
        {
            if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage 
                && !ApplicationStateService.Instance.IsConnectedToInternet)
            {
                LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                return;
            }

            CYVIVELLoginDialog loginDialog = new CYVIVELLoginDialog();
            loginDialog.ShowDialog(TcAppSharedMethods.MainForm);
        }

        /// <summary>
        /// Must run on the UI thread because it updates menus, toolbars and dialogs. On success,
        /// portfolio loading and streaming continue on a pool thread only when this is a workspace
        /// refresh or the user is not on the package subscription. On failure the user is logged
        /// out and the error is shown only when showToUser is set.
        /// </summary>
        public void AfterLogin(CYVIVELResponse response, bool showToUser, bool onRefreshWorkSpace, CYVIVELResponse registerALNORAUserResponse)
        {
            if (response.IsSuccess)
            {
                SetIsLoggedIn(true);

                ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker = true;
                BrokersController.SetCurrentBroker();
                BrokersController.RefreshChartScreenDockedWindows();
                MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(true);

                // Opens the floating buy/sell toolbar only when the setting asks for it and no
                // instance is open, so logging in again does not stack a second copy.
                if (ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowBuySellFloatingToolbar && CYVIVELFloatingBuySellDialog.Instance == null)
                {
                    CYVIVELFloatingBuySellDialog.GetInstance.Show();
                }

                if (onRefreshWorkSpace || !CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage)
                {
                    ContinueAfterLoginDelegate callBack = ContinueAfterLogin;
                    // Delegate BeginInvoke runs ContinueAfterLogin on a thread-pool thread,
                    // because it makes blocking network calls and waits on the streamer
                    // connection.
                    callBack.BeginInvoke(showToUser,registerALNORAUserResponse, null, null);
                }
            }
            else
            {
                SetIsLoggedIn(false);

                if (showToUser)
                {
                    ShowErrorMessage(TcAppSharedMethods.MainForm, response);
                }
            }
        }

        /// <summary>
        /// Two delegate types with the same signature. One runs ContinueAfterLogin off the UI
        /// thread, and the other carries the callback into MainForm.BeginInvoke.
        /// </summary>
        private delegate void ContinueAfterLoginDelegate(bool showToUser, CYVIVELResponse registerALNORAUserResponse);
        private delegate void ContinueAfterLoginCallBackDelegate(bool showToUser, CYVIVELResponse registerALNORAUserResponse);
        /// <summary>
        /// Runs on a pool thread. Portfolios must be loaded before the streamer starts, because
        /// topic subscription reads the customer code and the portfolio list. UI work is then
        /// posted to the main form.
        /// </summary>
        private void ContinueAfterLogin(bool showToUser, CYVIVELResponse registerALNORAUserResponse)
        {
            RefreshPortfolios(true);
            StartCYVIVELStreamerAndSubscribePortfolios();
            ContinueAfterLoginCallBackDelegate callBack = ContinueAfterLoginCallBack;
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] {showToUser, registerALNORAUserResponse});
        }

        /// <summary>
        /// Runs on the UI thread. A successful registration response is shown first. If that
        /// response reports changed subscriptions, the application disconnects and shows its login
        /// dialog, and the broker logged-in popup is skipped.
        /// </summary>
        private void ContinueAfterLoginCallBack(bool showToUser, CYVIVELResponse registerALNORAUserResponse)
        {
            if (registerALNORAUserResponse != null && registerALNORAUserResponse.IsSuccess)
            {
                BrokerRegisterUserResponse result = (BrokerRegisterUserResponse)registerALNORAUserResponse.Result;

                BrokersController.ShowRegisterUserMessage(result);

                if (result.SubscriptionsChanged)
                {
                    LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectedByReconnectParams());
                    return;
                }
            }

            new PopupMessage(TcAppSharedMethods.MainForm
                           , ObtaRia.Main.CurrentTheme.MessageBox_SuccessImage
                           , CYVIVELText.BrokerLogedIn
                           , "").Show();
        }

        /// <summary>
        /// Calls the loader on the current thread and then posts the outcome to the UI thread. On a
        /// null or failed response it shows the session-expired message only if showToUser is set.
        /// On success it starts keep-alive.
        /// </summary>
        private void RefreshPortfolios(bool showToUser)
        {
            CYVIVELResponse serviceResponse = GetCYVIVELPortfolios().RefreshPortfolios();

            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                                                                          {
                                                                              if (serviceResponse == null
                                                                                  || !serviceResponse.IsSuccess)
                                                                              {
                                                                                  if (showToUser)
                                                                                  {
                                                                                      MessageBoxService
                                                                                          .ShowMessageBox(
                                                                                              new
                                                                                                  ErrorMessageBoxParams(
                                                                                                  TcTextTranslation
                                                                                                      .ArabizingFormText
                                                                                                      (
                                                                                                          "انتهت الجلسة!",
                                                                                                          0),
                                                                                                  "",
                                                                                                  CYVIVELText.
                                                                                                      YourSessionHasExpired),
                                                                                              TcAppSharedMethods.
                                                                                                  MainForm, false);
                                                                                  }
                                                                                  return;
                                                                              }

                                                                              Start();
                                                                          }));
        }

        /// <summary>
        /// Portfolio ids are collected before Dispose because Dispose nulls the portfolios, after
        /// which GetAllPortfolios returns an empty list. Each id is then announced to watchlist
        /// subscribers as deleted.
        /// </summary>
        public void Logout()
        {
            List<string> portfolios = new List<string>();
            foreach (CYVIVELPortfolioInfo portfolio in GetAllPortfolios())
            {
                portfolios.Add(portfolio.PortfolioId);
            }

            ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker = false;
            MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(false);

            foreach (string portfolio in portfolios)
            {
                WatchlistsService.Instance.NotifySubscribers_WatchlistDeleted(portfolio);
            }
            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();

            // Also logs out from the server asynchronously, closes the broker screens and clears
            // the singleton.
            Dispose();
        }

        /// <summary>
        /// Fire-and-forget. The server logout and the logged-out flag change happen later on a pool
        /// thread, so callers cannot rely on either having happened when this returns.
        /// </summary>
        public void LogoutFromServer()
        {
            new MethodInvoker(LogoutFromServerOnThisThread).BeginInvoke(null, null);
        }

        /// <summary>
        /// Blocking pass-through to the loader. The caller chooses the thread and checks the
        /// response.
        /// </summary>
        public CYVIVELResponse FetchOrderSearch(CYVIVELSearchForOrdersRequestParamsInfo searchParams)
        {
            return m_Loader.OrderSearchInquiry(searchParams);
        }

        public void OpenAccountBalance()
        {
            CYVIVELAccountBalanceScreenParams screenParams = new CYVIVELAccountBalanceScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        /// <summary>
        /// When logged out, this opens the login dialog instead, and the transfer dialog is not
        /// shown. The user has to reopen it after logging in.
        /// </summary>
        public void OpenCashTransferFromPortfolio()
        {
            if (!IsLoggedIn())
            {
                Login();
                return;
            }

            CYVIVELCashTransferFromPortfolioDialog cashTransfer = new CYVIVELCashTransferFromPortfolioDialog();
            cashTransfer.ShowDialog(TcAppSharedMethods.MainForm);
        }

        public void OpenCashTransferBetweenPortfolios()
        {
            if (!IsLoggedIn())
            {
                Login();
                return;
            }

            CYVIVELCashTransferBetweenPortfoliosDialog cashTransfer = new CYVIVELCashTransferBetweenPortfoliosDialog();
            cashTransfer.ShowDialog(TcAppSharedMethods.MainForm);
        }

        public void OpenCashTransferBetweenAccounts()
        {

        }

        public void OpenMyPortfolio()
        {
            CYVIVELMyPortfolioScreenParams screenParams = new CYVIVELMyPortfolioScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        public void OpenMyOrders()
        {
            CYVIVELMyOrdersScreenParams screenParams = new CYVIVELMyOrdersScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        /// <summary>
        /// Persists the visibility setting, marks the menu item checked through its images, and
        /// opens the floating dialog only if none is open.
        /// </summary>
        public void ShowBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowBuySellFloatingToolbar = true;
            MDI.Instance.MainMenu.mCYVIVEL_ShowBuySaleTape.ItemImage = Main.CurrentTheme.CYVIVEL_MainMenu_Checked;
            MDI.Instance.MainMenu.mCYVIVEL_ShowBuySaleTape.ItemHoverImage = Main.CurrentTheme.CYVIVEL_MainMenu_Checked_MouseEnter;

            if (CYVIVELFloatingBuySellDialog.Instance == null)
            {
                CYVIVELFloatingBuySellDialog.GetInstance.Show();
            }
        }

        /// <summary>
        /// Clearing both menu images removes the checked mark. An open floating dialog is closed.
        /// </summary>
        public void HideBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowBuySellFloatingToolbar = false;
            MDI.Instance.MainMenu.mCYVIVEL_ShowBuySaleTape.ItemImage = null;
            MDI.Instance.MainMenu.mCYVIVEL_ShowBuySaleTape.ItemHoverImage = null;

            if (CYVIVELFloatingBuySellDialog.Instance != null)
            {
                CYVIVELFloatingBuySellDialog.Instance.Close();
            }
        }

        public bool IsSettingsSupported()
        {
            return true;
        }

        /// <summary>
        /// Requires login first. Only ShowAddSmartOrderDialogAfterAddingAlert is copied from the
        /// dialog into the application properties. The properties are written to storage and then
        /// every registered buy/sell screen is told that settings changed.
        /// </summary>
        public void OpenSettings(Form parentForm, string currentTab = null)
        {
            if (!IsLoggedIn())
            {
                Login();
                return;
            }

            CYVIVELSettingsDialog dlg = new CYVIVELSettingsDialog();

            if (!string.IsNullOrEmpty(currentTab))
            {
                dlg.CurrentTab = currentTab;
            }

            if (dlg.ShowDialog(parentForm) == DialogResult.OK)
            {
                ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowAddSmartOrderDialogAfterAddingAlert = dlg.ShowAddSmartOrderDialogAfterAddingAlert;
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);

                HandleCYVIVELGeneralSettingsChanged();
            }
        }

        /// <summary>
        /// Iterates over a copy, so a screen may register or unregister while handling the call
        /// without disturbing the loop.
        /// </summary>
        public void HandleCYVIVELGeneralSettingsChanged()
        {
            foreach (INCBCBuyAndSellScreen screen in new List<INCBCBuyAndSellScreen>(m_BuyAndSellScreens))
            {
                screen.HandleCYVIVELGeneralSettingsChanged();
            }
        }

        /// <summary>
        /// When the active dock panel already shows a live broker buy/sell screen, that screen is
        /// switched to Buy with the given quantity instead of opening a new one. Otherwise a limit
        /// order with no portfolio is built and opened. An unknown symbol or missing dock panel
        /// ends it silently.
        /// </summary>
        public void OpenBuyScreen(Form parent, string symbol, string price, int quantity)
        {
            DockPanel activeDockPanel = GetActiveDockPanel(parent);
            if (activeDockPanel == null)
            {
                return;
            }

            if (activeDockPanel.ActiveContent is CYVIVELBuyAndSellScreen && !((CYVIVELBuyAndSellScreen)activeDockPanel.ActiveContent).IsDisposed)
            {
                CYVIVELBuyAndSellScreen screen = (CYVIVELBuyAndSellScreen)activeDockPanel.ActiveContent;
                screen.ChangeOrderType(CYVIVELOrderSign.Buy, quantity);
                return;
            }

            // Null when the symbol has no company info, in which case nothing opens.
            CYVIVELNewOrderRequestInfo orderInfo = CreateNewOrder(CYVIVELOrderSign.Buy, symbol, quantity);
            if (orderInfo == null)
            {
                return;
            }
            
            OpenBuySellScreen(parent, null,orderInfo, price);
        }

        /// <summary>
        /// Same flow as OpenBuyScreen with the Sell sign. The active screen is reused whenever it
        /// is a broker buy/sell screen.
        /// </summary>
        public void OpenSellScreen(Form parent, string symbol, string price, int quantity)
        {
            DockPanel activeDockPanel = GetActiveDockPanel(parent);
            if (activeDockPanel == null)
            {
                return;
            }

            if (activeDockPanel.ActiveContent is CYVIVELBuyAndSellScreen)
            {
                CYVIVELBuyAndSellScreen screen = (CYVIVELBuyAndSellScreen)activeDockPanel.ActiveContent;
                screen.ChangeOrderType(CYVIVELOrderSign.Sell, quantity);
                return;
            }

            CYVIVELNewOrderRequestInfo orderInfo = CreateNewOrder(CYVIVELOrderSign.Sell, symbol, quantity);
            if (orderInfo == null)
            {
                return;
            }
            
            OpenBuySellScreen(parent,null, orderInfo, price);
        }

        /// <summary>
        /// Opens the buy/sell screen floating on the dock panel that belongs to the parent's top
        /// form. securityAccountCode acts only as a flag here: when it is empty and the order is a
        /// buy, a portfolio is chosen for it.
        /// </summary>
        public void OpenBuySellScreen(Form parent, string securityAccountCode, CYVIVELNewOrderRequestInfo orderInfo, string price = null)
        {
            // Buy orders opened without an account take the portfolio saved for buying, or else
            // the first portfolio. Sell orders keep whatever PortfolioId they already carry.
            if (string.IsNullOrEmpty(securityAccountCode) && orderInfo != null && orderInfo.OrderSign == CYVIVELOrderSign.Buy)
            {
                string id = ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.SelectedPortfolioForBuy;
                if (string.IsNullOrEmpty(id))
                {
                    id = GetFirstPortfolioId();
                }
                orderInfo.PortfolioId = id;
            }

            CYVIVELBuyAndSellScreenParams buyAndSellScreenParams = new CYVIVELBuyAndSellScreenParams();
            buyAndSellScreenParams.OrderInfo = orderInfo;
            buyAndSellScreenParams.SuggestedPrice = price;
            buyAndSellScreenParams.AutoLink = AutoLinkColor.White;
            buyAndSellScreenParams.DockState = DockState.Float;
            buyAndSellScreenParams.DockPanel = GetActiveDockPanel(parent);
            buyAndSellScreenParams.ParentForm = LastParent(parent);
            // From the chart-center screen the new window is limited to floating, so it cannot be
            // docked into that screen's own panel.
            if (buyAndSellScreenParams.ParentForm is ChartCenterScreen)
            {
                buyAndSellScreenParams.DockAreas = DockAreas.Float;
            }
            DockableScreensService.Instance.OpenDockableWindow(buyAndSellScreenParams);
        }

        public bool IsSmartOrderSupported()
        {
            return true;
        }

        public bool NeedShowAddSmartOrderDialog()
        {
            return ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowAddSmartOrderDialogAfterAddingAlert;
        }

        /// <summary>
        /// Writes the properties to storage right away, unlike most setters here.
        /// </summary>
        public void SetNeedShowAddSmartOrderDialog(bool value)
        {
            ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowAddSmartOrderDialogAfterAddingAlert = value;
            clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
        }

        /// <summary>
        /// Places a smart order without any UI. It needs the portfolio and company to be known and
        /// enough available quantity (sell) or buying power (buy). It then validates and confirms
        /// the order with the broker. On failure it returns false and records the reason on
        /// smartOrder; on success orderId holds the broker order number.
        /// </summary>
        public bool ApplySmartOrder(clsAlertInfo alertInfo, ref clsSmartOrderInfo smartOrder, out string orderId)
        {
            orderId = null;
            CYVIVELPortfolioInfo portfolio = GetPortfolio(smartOrder.AccountId);
            if (portfolio == null)
            {
                smartOrder.FailedReasonType = SmartOrderFailedReasonType.ApplyingOrderFailesPortfoloioNotFound;
                return false;
            }

            // Only the alert's first symbol is used.
            string symbol = alertInfo.Symbols[0];
            double orderPrice = 0;
            // Price-type smart orders use their own price. The other types take a price from the
            // live snapshot: CurrentPrice for sells and ApproxAskIndicator for buys.
            if (smartOrder.OrderType == SmartOrderType.Price)
            {
                orderPrice = smartOrder.OrderPrice;
            }
            else
            {
                ConcurrentDictionary<string, FieldInfo> companySnapshot = QuotesTopicService.Instance.GetCompanySnapshot(symbol);
                if (smartOrder.OrderSide == SmartOrderSide.SELL)
                {
                    if (companySnapshot != null && companySnapshot.ContainsKey("CurrentPrice"))
                    {
                        orderPrice = companySnapshot["CurrentPrice"].DoubleValue;
                    }
                }
                else
                {
                    if (companySnapshot != null && companySnapshot.ContainsKey("ApproxAskIndicator"))
                    {
                        orderPrice = companySnapshot["ApproxAskIndicator"].DoubleValue;
                    }
                }

                // Falls back to LastPrice when the chosen field was missing, zero or NaN. If
                // LastPrice is missing as well, the price stays 0.
                if (Double.IsNaN(orderPrice) || orderPrice == 0)
                {
                    if (companySnapshot != null && companySnapshot.ContainsKey("LastPrice"))
                    {
                        orderPrice = companySnapshot["LastPrice"].DoubleValue;
                    }
                }
            }

            CYVIVELOrderSign orderSign = smartOrder.OrderSide != SmartOrderSide.SELL ? CYVIVELOrderSign.Buy : CYVIVELOrderSign.Sell;
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return false;
            }

            if (orderSign == CYVIVELOrderSign.Sell)
            {
                // A sell needs a position in the symbol with AvailableQuantity at least the order
                // quantity. For example, 80 available against an order of 100 fails with the
                // not-enough-positions reason.
                if (!portfolio.Positions.ContainsKey(companyInfo.Symbol) || portfolio.Positions[companyInfo.Symbol].AvailableQuantity < smartOrder.Quantity)
                {
                    smartOrder.FailedReasonType = SmartOrderFailedReasonType.ApplyingOrderFailesNotEnouphPositions;
                    return false;
                }
            }
            else
            {
                CYVIVELCashAccountBuyingPowerInfo cashAccountBuyingPowerInfo = GetPurchasePower(portfolio.PortfolioId);
                // The buy check compares price times quantity with buying power. At 25.5 and 100
                // shares, 2550 is needed, so buying power of 2000 fails with the not-enough-cash
                // reason.
                double totalBuyAmmount = orderPrice * smartOrder.Quantity;

                if (cashAccountBuyingPowerInfo.BuyingPower < totalBuyAmmount)
                {
                    smartOrder.FailedReasonType = SmartOrderFailedReasonType.ApplyingOrderFailesNotEnouphCash;

                    return false;
                }
            }
            // Non-price smart orders go out at market price, still carrying the snapshot price as
            // LimitPrice. The order is a DAY order dated now.
            CYVIVELNewOrderRequestInfo orderInfo = new CYVIVELNewOrderRequestInfo()
                {
                    GBSCustomerCode = portfolio.GBSCustomerCode,
                    PortfolioId = portfolio.PortfolioId,
                    SymbolWithoutAbrv = companyInfo.SymbolWithoutAbrv,
                    Symbol = companyInfo.Symbol,
                    OrderSign = smartOrder.OrderSide != SmartOrderSide.BUY ? CYVIVELOrderSign.Sell : CYVIVELOrderSign.Buy,
                    OrderPriceType = smartOrder.OrderType != SmartOrderType.Price ? CYVIVELOrderPriceType.AtMarketPrice : CYVIVELOrderPriceType.LimitedPrice,
                    LimitPrice = orderPrice,
                    Quantity = smartOrder.Quantity,
                    TimeParameterType = CYVIVELTimeParameterType.DAY,
                    GoodTillDate = DateTime.Now
                };

            CYVIVELResponse serviceResponse = ValidateNewOrderOnThisThread(portfolio, orderInfo);
            // Validation and confirmation are checked without feedback messages, so a failed
            // background order raises no dialogs or re-login.
            bool successed = ValidateResponse(serviceResponse, TcAppSharedMethods.MainForm, false);
            if (successed)
            {
                CYVIVELNewOrderValidationInfo newOrderValidationInfo = (CYVIVELNewOrderValidationInfo)serviceResponse.Result;
                // Confirmation needs the Referrer returned by validation; the two calls must run
                // in this order. The portfolio id is passed as the security account code.
                CYVIVELResponse newServiceResponse = ConfirmNewOrderOnThisThread(newOrderValidationInfo.Referrer, orderInfo.PortfolioId, portfolio.SecurityAccountBranchCode);
                successed = ValidateResponse(newServiceResponse, TcAppSharedMethods.MainForm, false);
                if (successed)
                {
                    CYVIVELNewOrderConfirmationInfo confirmatonInfo = ((CYVIVELNewOrderConfirmationInfo)newServiceResponse.Result);
                    orderId = ConversionUtils.ToString(confirmatonInfo.GBSOrderNumber);
                }
                else
                {
                    // A session-expired error is kept as its own reason. Any other failure stores
                    // the readable error text along with the general-error reason.
                    if (newServiceResponse.ErrorCode == CYVIVELErrorCode.ErrorResponse && ((CYVIVELErrorInfo)newServiceResponse.Result).IsSessionExpired)
                    {
                        smartOrder.FailedReasonType = SmartOrderFailedReasonType.ApplyingOrderFailesBrokerSessionExpired;
                    }
                    else
                    {
                        smartOrder.FailedReasonCustomMessage = GetErrorMessage(newServiceResponse);
                        smartOrder.FailedReasonType = SmartOrderFailedReasonType.ApplyingOrderFailesGeneralError;
                    }
                }
            }
            else
            {
                if (serviceResponse.ErrorCode == CYVIVELErrorCode.ErrorResponse && ((CYVIVELErrorInfo)serviceResponse.Result).IsSessionExpired)
                {
                    smartOrder.FailedReasonType = SmartOrderFailedReasonType.ApplyingOrderFailesBrokerSessionExpired;
                }
                else
                {
                    smartOrder.FailedReasonCustomMessage = GetErrorMessage(serviceResponse);
                    smartOrder.FailedReasonType = SmartOrderFailedReasonType.ApplyingOrderFailesGeneralError;
                }
            }
            return successed;
        }

        public DialogResult OpenSmartOrderScreen(Form parent, clsAlertInfo alertInfo)
        {
            CYVIVELSmartOrderDialog dialog = new CYVIVELSmartOrderDialog(alertInfo);
            return dialog.ShowDialog(parent);
        }

        public DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
        {
            CYVIVELSmartOrderWithAlertDialog dialog = new CYVIVELSmartOrderWithAlertDialog();
            dialog.Symbol = symbol;
            dialog.Price = price;
            return dialog.ShowDialog(parent);
        }

        public DialogResult EditSmartOrderWithAlert(Form parent, clsAlertInfo alertInfo)
        {
            CYVIVELSmartOrderWithAlertDialog dialog = new CYVIVELSmartOrderWithAlertDialog();
            dialog.AlertInfo = alertInfo;
            return dialog.ShowDialog(parent);
        }

        public bool IsAllowToAddStop(string symbol)
        {
            return false;
        }

        public bool IsAddStopSupported()
        {
            return false;
        }

        public void OpenAddStopScreen(Form parent, string symbol, string price)
        {
            // Stop orders are not offered: IsAddStopSupported and IsAllowToAddStop return false,
            // and this method throws.
            throw new NotSupportedException();
        }

        public decimal CalculateCommissionPct(string AccountID)
        {
            throw new NotSupportedException();
        }

        public bool ShowPositionsAndOrdersOnChart()
        {
            return true;
        }

        public bool ShowTransactionsOnChart()
        {
            return false;
        }

        public bool ShowBuyAndSellOnMarketWatchDetailedQuote()
        {
            return true;
        }

        public bool ShowSmartOrdersOnChart()
        {
            return true;
        }

        public string GetAccountBalanceMainMenuTitle()
        {
            return CYVIVELText.AccountBalance;
        }

        public bool IsAccountBalanceScreenSupported()
        {
            return true;
        }

        public bool IsCashTransferFromPortfolioSupported()
        {
            return true;
        }

        public bool IsCashTransferBetweenPortfoliosSupported()
        {
            // True only with two or more portfolios, since a transfer needs a source and a
            // different target.
            return GetCYVIVELPortfolios().Count > 1;
        }

        public bool IsCashTransferBetweenAccountsSupported()
        {
            return false;
        }

        public bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen()
        {
            return false;
        }

        public void OpenSmartOrderDetailsScreen(Form parent, clsSmartOrderInfo smartOrderInfo)
        {
            CYVIVELSmartOrderDetailsDialog dialog = new CYVIVELSmartOrderDetailsDialog(smartOrderInfo);
            dialog.ShowDialog(parent);
        }

        #endregion

        #region Custom methods

        /// <summary>
        /// Tradable means the company is known, is not an index and belongs to the authorized
        /// market.
        /// </summary>
        public bool IsCompanyIsAllowedToTrade(string symbol)
        {
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return false;
            }
            // An exact string comparison: only the value "true" marks an index, so "True" would
            // not match.
            if (companyInfo.IsIndex == "true")
            {
                return false;
            }
            return string.Equals(companyInfo.Market.Abrv, AuthorizedMarketAbrv, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Broker watchlists use portfolio ids as their ids, so an id counts as a broker watchlist
        /// when a portfolio name is found for it. Null or empty ids return false.
        /// </summary>
        public bool IsBrokerWatchlist(string watchListId)
        {
            if (string.IsNullOrEmpty(watchListId))
            {
                return false;
            }

            string portfolioId = watchListId;
            if (string.IsNullOrEmpty(portfolioId))
            {
                return false;
            }

            return GetPortfolioName(portfolioId) != null;
        }

        /// <summary>
        /// Package subscribers have ConnectWithBroker cleared at shutdown. Other users keep the
        /// setting as it was.
        /// </summary>
        public void OnClosingApplication()
        {
            if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage)
            {
                ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker = false;
            }
        }

        public ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
        {
            return new ChartCenterCYVIVELBuyAndSellScreen();
        }

        /// <summary>
        /// Builds a request that keeps the existing GBSOrderNumber, so the result describes a
        /// change to that order. A null LimitPrice becomes 0 and a null ExpiryDate becomes now. It
        /// returns null if the order's portfolio or symbol is unknown.
        /// </summary>
        public CYVIVELNewOrderRequestInfo CreateNewOrder(CYVIVELOrderInfo orderInfo)
        {
            CYVIVELPortfolioInfo portfolio = GetPortfolio(orderInfo.PortfolioId);
            if (portfolio == null)
            {
                return null;
            }
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(orderInfo.Symbol);
            if (companyInfo == null)
            {
                return null;
            }

            CYVIVELNewOrderRequestInfo newOrderInfo = new CYVIVELNewOrderRequestInfo()
            {
                GBSCustomerCode = portfolio.GBSCustomerCode,
                PortfolioId = orderInfo.PortfolioId,
                GBSOrderNumber = orderInfo.GBSOrderNumber,
                SymbolWithoutAbrv = companyInfo.SymbolWithoutAbrv,
                Symbol = companyInfo.Symbol,
                OrderSign = orderInfo.OrderSignType,
                OrderPriceType = orderInfo.PriceType,
                LimitPrice = orderInfo.LimitPrice == null ? 0 : (double)orderInfo.LimitPrice,
                Quantity = orderInfo.Quantity,
                DiscolsedQuantity = orderInfo.DisclosedQuantity,
                MinimumFillQuantity = orderInfo.MinimumQuantity,
                TimeParameterType = orderInfo.TimeParameter,
                GoodTillDateOrderType = CYVIVELGoodTillDateOrderType.Day,
                ExpiryDays = 0,
                GoodTillDate = orderInfo.ExpiryDate == null ? DateTime.Now : (DateTime) orderInfo.ExpiryDate,
                PriceCanBeModified = orderInfo.PriceCanBeModified,
                QuantityCanBeChanged = orderInfo.QuantityCanBeChanged,
                ExpiryDateCanBeModified = orderInfo.ExpiryDateCanBeModified
            };
            return newOrderInfo;
        }

        /// <summary>
        /// Builds a bare limit order with price 0, a DAY order dated now, and no portfolio or
        /// customer code. OpenBuySellScreen fills the portfolio for buys, and
        /// ValidateNewOrderOnThisThread fills the customer code.
        /// </summary>
        public CYVIVELNewOrderRequestInfo CreateNewOrder(CYVIVELOrderSign orderSign, string symbol, int quantity)
        {
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return null;
            }

            CYVIVELNewOrderRequestInfo newOrderInfo = new CYVIVELNewOrderRequestInfo()
            {
                OrderSign = orderSign,
                Symbol = companyInfo.Symbol,
                SymbolWithoutAbrv = companyInfo.SymbolWithoutAbrv,
                OrderPriceType = CYVIVELOrderPriceType.LimitedPrice,
                Quantity = quantity,
                LimitPrice = 0,
                TimeParameterType = CYVIVELTimeParameterType.DAY,
                GoodTillDate = DateTime.Now
            };
            return newOrderInfo;
        }

        /// <summary>
        /// Builds a limit sell for the position's full AvailableQuantity in its own portfolio.
        /// ClosePositionOnThisThread switches it to market price.
        /// </summary>
        public CYVIVELNewOrderRequestInfo CreateNewOrderFromPosition(CYVIVELPositionInfo position)
        {
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);
            if (companyInfo == null)
            {
                return null;
            }

           return new CYVIVELNewOrderRequestInfo()
            {
                OrderSign = CYVIVELOrderSign.Sell,
                Symbol = companyInfo.Symbol,
                SymbolWithoutAbrv = companyInfo.SymbolWithoutAbrv,
                OrderPriceType = CYVIVELOrderPriceType.LimitedPrice,
                Quantity = position.AvailableQuantity,
                TimeParameterType = CYVIVELTimeParameterType.DAY,
                GoodTillDate = DateTime.Now,
                PortfolioId = position.PortfolioId,
                GBSCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode
            };
        }

        /// <summary>
        /// Reloads alerts when the feature is authorized, and rebuilds every chart overlay. Each
        /// portfolio is then re-announced to watchlists as added and pushed to the registered
        /// buy/sell screens.
        /// </summary>
        public void RefreshCYVIVELRelatedScreens()
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.RefreshAlerts(true);
            }
            RefreshOrdersOnAllCharts();

            foreach (CYVIVELPortfolioInfo portfolio in GetAllPortfolios())
            {
                WatchlistsService.Instance.NotifySubscribers_WatchlistAdded(portfolio.PortfolioId);
                HandlePortfolioChangedBuyAndSellScreens(portfolio.PortfolioId);
            }

            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
        }

        /// <summary>
        /// Screens whose top form is the chart-center screen use its own dock panel. All others use
        /// the main form's dock panel.
        /// </summary>
        public DockPanel GetActiveDockPanel(Form parent)
        {
            if (LastParent(parent) is ChartCenterScreen)
            {
                return ChartCenterScreen.Instance.dcChartCenter;
            }
            return TcAppSharedMethods.MainForm_DockPanel;
        }

        /// <summary>
        /// A dock content returns the form that hosts its DockPanel. Any other form follows its
        /// Owner chain up to the topmost owner, and a form with no owner returns itself.
        /// </summary>
        public Form LastParent(Form parent)
        {
            Form newParent = parent;
            if (newParent is TCDockContent)
            {
                return ((TCDockContent)newParent).DockPanel.FindForm();
            }
            while (newParent.Owner != null)
            {
                newParent = newParent.Owner;
            }
            return newParent;
        }

        /// <summary>
        /// When already logged in, a successful portfolio refresh is followed by a streamer
        /// restart, and the method returns. Otherwise, including when the refresh fails, the login
        /// dialog is posted to the UI thread. The refresh blocks, so this should not run on the UI
        /// thread.
        /// </summary>
        public void LoginInternally()
        {
            if (IsLoggedIn())
            {
                CYVIVELResponse portfolioServiceResponse = GetCYVIVELPortfolios().RefreshPortfolios();
                if (portfolioServiceResponse != null && portfolioServiceResponse.IsSuccess)
                {
                    StartCYVIVELStreamerAndSubscribePortfolios();
                    return;
                }
            }
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(Login));

        }

        /// <summary>
        /// Fire-and-forget on a pool thread. Callers get no response and learn of the result only
        /// through whatever the portfolios object raises.
        /// </summary>
        public void RefreshMyPositions()
        {
            new MethodInvoker(() =>
                                  {
                                      GetCYVIVELPortfolios().RefreshPositions();
                                  }).BeginInvoke(null, null);
        }

        public void RefreshMyOrders(bool showToUser)
        {
            new MethodInvoker(() =>
                                  {
                                      GetCYVIVELPortfolios().RefreshOrders(showToUser);
                                  }).BeginInvoke(null, null);
        }

        /// <summary>
        /// A new chart rebuilds every overlay rather than adding one, because
        /// RefreshOrdersOnAllCharts always starts from an empty dictionary.
        /// </summary>
        public void NewChartOpened(ChartScreen chartScreen)
        {
            RefreshOrdersOnAllCharts();
        }

        /// <summary>
        /// Disposes and forgets the overlay of a closed chart. A chart without an overlay is
        /// ignored.
        /// </summary>
        public void ChartRemoved(ChartScreen chartScreen)
        {
            if (m_PositionsAndOrdersOnChartControls.ContainsKey(chartScreen.WindowGUID))
            {
                m_PositionsAndOrdersOnChartControls[chartScreen.WindowGUID].Dispose();
                m_PositionsAndOrdersOnChartControls[chartScreen.WindowGUID] = null;
                m_PositionsAndOrdersOnChartControls.Remove(chartScreen.WindowGUID);
            }
        }

        /// <summary>
        /// Disposes every overlay and then builds one per open chart, keyed by WindowGUID, and
        /// wires its change, close and double-click events to this service. Overlays are created
        /// only while portfolios exist and number at least one. Each chart is redrawn either way,
        /// which also clears drawings after a logout.
        /// </summary>
        public void RefreshOrdersOnAllCharts()
        {
            List<ChartScreen> charts = BrokersController.GetAllOpenedChart();

            DisposeOrdersOnChart();

            foreach (ChartScreen chartScreen in charts)
            {
                if (GetCYVIVELPortfolios() != null && GetCYVIVELPortfolios().Count > 0)
                {
                    PositionsAndOrdersOnChartControl ordersOnChartControl = new PositionsAndOrdersOnChartControl(chartScreen);
                    ordersOnChartControl.OrderChanged += OrderOnChartOnOrderChanged;
                    ordersOnChartControl.OrderClosed += OrderOnChartOnOrderClosed;
                    ordersOnChartControl.OrderDoubleClick += OrderOnChartOnOrderDoubleClick;
                    ordersOnChartControl.OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
                    m_PositionsAndOrdersOnChartControls.Add(chartScreen.WindowGUID, ordersOnChartControl);
                }
                chartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Copies the chart's current drawing settings to its overlay. Charts without an overlay
        /// are skipped.
        /// </summary>
        public void RefreshOrdersOnChart(ChartScreen chartScreen)
        {
            if (!m_PositionsAndOrdersOnChartControls.ContainsKey(chartScreen.WindowGUID))
            {
                return;
            }
            m_PositionsAndOrdersOnChartControls[chartScreen.WindowGUID].OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
        }

        /// <summary>
        /// Replaces the dictionary rather than clearing it. Keys are copied first because the loop
        /// writes into the same dictionary.
        /// </summary>
        private void DisposeOrdersOnChart()
        {
            foreach (string windowGuid in new List<string>(m_PositionsAndOrdersOnChartControls.Keys))
            {
                m_PositionsAndOrdersOnChartControls[windowGuid].Dispose();
                m_PositionsAndOrdersOnChartControls[windowGuid] = null;
            }
            m_PositionsAndOrdersOnChartControls = new Dictionary<string, PositionsAndOrdersOnChartControl>();
        }

        /// <summary>
        /// Raised when an order line is dragged to a new price. It requires edit-order
        /// authorization for the authorized market and a tag whose type is exactly
        /// CYVIVELOrderInfo. It then opens a modal order dialog with the dragged price as the limit
        /// price.
        /// </summary>
        private void OrderOnChartOnOrderChanged(ChartScreen chartScreen, object tag, ChartOrderType chartOrderType, double newPrice)
        {
            UnAuthorizedFeatureReason unauthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingEditOrders, AuthorizedMarketAbrv, out unauthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingEditOrders, chartScreen, unauthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            // Exact type match, so subclasses and position tags are ignored here.
            if (tag == null || tag.GetType() != typeof(CYVIVELOrderInfo))
            {
                return;
            }

            CYVIVELOrderInfo orderInfo = (CYVIVELOrderInfo)tag;
            CYVIVELNewOrderRequestInfo newOrderInfo = CreateNewOrder(orderInfo);
            if (newOrderInfo == null)
            {
                return;
            }

            newOrderInfo.LimitPrice = newPrice;
            CYVIVELBuyAndSellDialog buyAndSellScreen = new CYVIVELBuyAndSellDialog(newOrderInfo);
            // Anything but OK rebuilds all overlays so the charts are redrawn after the edit is
            // abandoned.
            if (buyAndSellScreen.ShowDialog(chartScreen) != DialogResult.OK)
            {
                RefreshOrdersOnAllCharts();
            }
        }

        /// <summary>
        /// Raised by a close action on a chart item, after delete authorization is checked. An
        /// order tag is confirmed with the user and then deleted through the multi-order delete
        /// dialog. Any other tag is taken to be a position and opens a sell screen for its full
        /// quantity.
        /// </summary>
        private void OrderOnChartOnOrderClosed(ChartScreen chartScreen, object tag)
        {
            UnAuthorizedFeatureReason unauthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingDeleteOrders, AuthorizedMarketAbrv, out unauthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingDeleteOrders, chartScreen, unauthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            if (tag == null)
            {
                return;
            }

            if (tag.GetType() == typeof(CYVIVELOrderInfo))
            {
                CYVIVELOrderInfo orderInfo = (CYVIVELOrderInfo)tag;

                // Deletion continues only on an explicit Yes. Any other answer leaves the order as
                // it is.
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("حذف الأوامر", 0), "",TcTextTranslation.ArabizingFormText("هل تريد حذف هذا الأمر",9)), chartScreen) != DialogResult.Yes)
                {
                    return;
                }
                List<CYVIVELOrderInfo> orders = new List<CYVIVELOrderInfo>();
                orders.Add(orderInfo);

                // A single-item list, so one order goes through the same delete path as several.
                new CYVIVELDeleteSeveralOrdersDialog(orders).ShowDialog();
            }
            else
            {
                // Every non-order tag is cast to a position, so overlays must tag chart items only
                // with these two types.
                CYVIVELPositionInfo position = (CYVIVELPositionInfo)tag;
                CYVIVELNewOrderRequestInfo newOrderInfo = Instance.CreateNewOrderFromPosition(position);
                if (newOrderInfo == null)
                {
                    return;
                }
                Instance.OpenBuySellScreen(chartScreen, newOrderInfo.PortfolioId, newOrderInfo, null);
            }
        }

        /// <summary>
        /// Double-clicking needs buy/sell authorization. An order opens its modal edit dialog and
        /// rebuilds the overlays unless the dialog returns OK. A position opens a sell screen for
        /// its full available quantity.
        /// </summary>
        private void OrderOnChartOnOrderDoubleClick(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag)
        {
            UnAuthorizedFeatureReason unauthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, AuthorizedMarketAbrv, out unauthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, chartScreen, unauthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            if (tag == null)
            {
                return;
            }

            if (tag.GetType() == typeof(CYVIVELOrderInfo))
            {
                CYVIVELOrderInfo orderInfo = (CYVIVELOrderInfo)tag;
                CYVIVELNewOrderRequestInfo newOrderInfo = CreateNewOrder(orderInfo);
                if (newOrderInfo == null)
                {
                    return;
                }

                CYVIVELBuyAndSellDialog buyAndSellScreen = new CYVIVELBuyAndSellDialog(newOrderInfo);
                if (buyAndSellScreen.ShowDialog(chartScreen) != DialogResult.OK)
                {
                    RefreshOrdersOnAllCharts();
                }
            }
            else
            {
                CYVIVELPositionInfo position = (CYVIVELPositionInfo)tag;
                CYVIVELNewOrderRequestInfo newOrderInfo = CreateNewOrderFromPosition(position);
                if (newOrderInfo == null)
                {
                    return;
                }

                OpenBuySellScreen(chartScreen, newOrderInfo.PortfolioId, newOrderInfo, null);
            }
        }

        /// <summary>
        /// Adding the same screen twice has no effect, so each screen receives each broadcast once.
        /// </summary>
        public void RegisterBuyAndSellScreen(INCBCBuyAndSellScreen subscriber)
        {
            if (!m_BuyAndSellScreens.Contains(subscriber))
            {
                m_BuyAndSellScreens.Add(subscriber);
            }
        }

        public void UnRegisterBuyAndSellScreen(INCBCBuyAndSellScreen subscriber)
        {
            if (m_BuyAndSellScreens.Contains(subscriber))
            {
                m_BuyAndSellScreens.Remove(subscriber);
            }
        }

        /// <summary>
        /// Closes over a copy of the list, so screens that unregister while closing do not break
        /// the loop.
        /// </summary>
        private void CloseAllBuyAndSellScreens()
        {
            foreach (INCBCBuyAndSellScreen screen in new List<INCBCBuyAndSellScreen>(m_BuyAndSellScreens))
            {
                screen.CloseScreen();
            }
        }

        private void HandlePortfolioChangedBuyAndSellScreens(string portfolioNumber)
        {
            foreach (INCBCBuyAndSellScreen screen in new List<INCBCBuyAndSellScreen>(m_BuyAndSellScreens))
            {
                screen.AfterPortfolioChanged(portfolioNumber);
            }
        }

        public void HandleCashAccountUpdatedBuyAndSellScreens(string portfolioNumber)
        {
            foreach (INCBCBuyAndSellScreen screen in new List<INCBCBuyAndSellScreen>(m_BuyAndSellScreens))
            {
                screen.AfterCashAccountUpdated(portfolioNumber);
            }
        }

        /// <summary>
        /// Closes every broker screen and the floating toolbar. The overlay rebuild is done inside
        /// this method, so it draws nothing when Dispose has already nulled the portfolios.
        /// </summary>
        private void CloseCYVIVELOpenedScreens()
        {
            CloseAllBuyAndSellScreens();
            RefreshOrdersOnAllCharts();
            if (CYVIVELFloatingBuySellDialog.Instance != null)
            { 
                CYVIVELFloatingBuySellDialog.Instance.Close();
            }

            if (CYVIVELMyPortfolioScreen._Instance != null)
            {
                CYVIVELMyPortfolioScreen._Instance.Close();
            }

            if (CYVIVELMyOrdersScreen._Instance != null)
            {
                CYVIVELMyOrdersScreen._Instance.Close();
            }

            if (CYVIVELAccountBalanceScreen._Instance != null)
            {
                CYVIVELAccountBalanceScreen._Instance.Close();
            }
        }

        /// <summary>
        /// Tear-down order: chart overlays, smart orders, alerts refresh, keep-alive timer, then
        /// the portfolios object, which is disposed and set to null. After that come the streamer,
        /// the asynchronous server logout and screen closing. Last, the singleton is cleared, so
        /// any later Instance call builds a new service.
        /// </summary>
        public void Dispose()
        {
            DisposeOrdersOnChart();
            SmartOrdersService.Instance.Dispose();
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.RefreshAlerts(true);
            }

            DisposeKeepAliveTimer();
            GetCYVIVELPortfolios().Dispose();
            SetCYVIVELPortfolios(null);
            StopCYVIVELStreamer();
            // Runs on a pool thread with this instance's loader, so it can still complete after
            // m_Instance is cleared.
            LogoutFromServer();
            CloseCYVIVELOpenedScreens();
            m_Instance = null;
        }

        /// <summary>
        /// Checks run in order: internet connection, ConnectWithBroker setting, null response,
        /// failed response. The first check that fails returns false. With showFeedBackMessage
        /// false, each check fails silently, which suits background order placement. True is
        /// returned only for a successful response.
        /// </summary>
        public bool ValidateResponse(CYVIVELResponse serviceResponse, IWin32Window form, bool showFeedBackMessage = true)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                if (showFeedBackMessage)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(CYVIVELText.ErrorTitle, 0), "", CYVIVELText.NeedToConnect), form);
                }
                return false;   
            }


            if (!ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker)
            {
                if (showFeedBackMessage)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ!", 0), "", CYVIVELText.NeedToStartCYVIVEL), form);
                }
                return false;
            }

            if (serviceResponse == null)
            {
                if (showFeedBackMessage)
                {
                    // A null response while logged out starts LoginInternally on a pool thread.
                    // Because the user is not logged in, that ends in the login dialog being
                    // posted to the UI thread.
                    if (!IsLoggedIn())
                    {
                        new MethodInvoker(() =>
                        {
                            LoginInternally();
                        }).BeginInvoke(null, null);
                    }
                    else
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(CYVIVELText.ErrorTitle, 0), "", CYVIVELText.ErrorProcessingTheResponse), form);
                    }
                }
                return false;
            }

            // Failed responses get the same login path when logged out. When logged in, a
            // session-expired error hands off to OnSessionExpired with no error box, and any other
            // error shows its message.
            if (!serviceResponse.IsSuccess)
            {
                if (showFeedBackMessage)
                {
                    if (!IsLoggedIn())
                    {
                        new MethodInvoker(() =>
                        {
                            LoginInternally();
                        }).BeginInvoke(null, null);    
                    }
                    else
                    {
                        if (serviceResponse.ErrorCode == CYVIVELErrorCode.ErrorResponse &&
                            ((CYVIVELErrorInfo) serviceResponse.Result).IsSessionExpired)
                        {
                            try
                            {
                                OnSessionExpired(false);
                            }
                            catch (Exception ex)
                            {
                                ServerLogger.Instance.LogError(ex);
                            }
                            return false;
                        }
                        ShowErrorMessage(form, serviceResponse);    
                    }
                    
                }
                return false;
            }
            return true;
        }

        /// <summary>The same checks for a response named by its type (any CYVIVELResponse).</summary>
        public bool ValidateResponse<TResponse>(TResponse serviceResponse, IWin32Window form, bool showFeedBackMessage = true) where TResponse : CYVIVELResponse
        {
            return ValidateResponse((CYVIVELResponse)serviceResponse, form, showFeedBackMessage);
        }

        /// <summary>
        /// Shows nothing when GetErrorMessage yields null or empty text, as it does for error codes
        /// it does not map.
        /// </summary>
        public void ShowErrorMessage(IWin32Window form, CYVIVELResponse response)
        {
            string error = GetErrorMessage(response);
            if (string.IsNullOrEmpty(error))
            {
                return;
            }
            
            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(CYVIVELText.ErrorTitle, 0), "", error), form);
        }

        /// <summary>
        /// Maps each error code to user text. Server error messages are HTML-decoded before being
        /// placed into the template. The registration error uses the message from its
        /// BrokerRegisterUserResponse. Unmapped codes return null.
        /// </summary>
        private string GetErrorMessage(CYVIVELResponse response)
        {
            switch (response.ErrorCode)
            {
                case CYVIVELErrorCode.GeneralError:
                    return CYVIVELText.NeedToConnect;
                case CYVIVELErrorCode.ErrorResponse:
                    CYVIVELErrorInfo errorInfo = (CYVIVELErrorInfo)response.Result;
                    if (errorInfo.IsSessionExpired)
                    {
                        return CYVIVELText.YourSessionHasExpired;
                    }
                    return string.Format(CYVIVELText.ErrorOccudedInTheServer, HttpUtility.HtmlDecode(errorInfo.ErrorMessage));
                case CYVIVELErrorCode.InvalidResponse:
                    CYVIVELInvalidResponse invalidResponse = (CYVIVELInvalidResponse)response.Result;
                    return string.Format(CYVIVELText.ErrorOccudedInTheServer, invalidResponse.MessageDescription);
                case CYVIVELErrorCode.EmptyResult:
                    return CYVIVELText.ErrorEmptyResult;
                case CYVIVELErrorCode.AuthenticationError:
                    return CYVIVELText.AuthenticationError;
                case CYVIVELErrorCode.RegisterALNORAUserError:
                    return ConversionUtils.ToString(((BrokerRegisterUserResponse)response.Result).Message);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each portfolio becomes a watchlist with the portfolio id as its ID. The list is empty
        /// when broker connection is off, even if portfolios are still loaded.
        /// </summary>
        public List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
        {
            List<UserWatchlistInfo> watchlists = new List<UserWatchlistInfo>();

            if (ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker)
            {
                foreach (CYVIVELPortfolioInfo portfolio in GetAllPortfolios())
                {
                    UserWatchlistInfo watchlist = new UserWatchlistInfo();
                    watchlist.ID = portfolio.PortfolioId;
                    watchlist.Name = GetPortfolioName(portfolio.PortfolioId);
                    watchlist.Symbols = GetPortfolioSymbols(portfolio.PortfolioId);

                    watchlists.Add(watchlist);
                }
            }

            return watchlists;
        }

        /// <summary>
        /// The wrappers below delegate to the portfolios object and return a default when it is
        /// null. Some return null (name, ids, portfolio, positions, order, purchase power) and
        /// others an empty list, so callers must check null where the default is null.
        /// </summary>
        public int GetPortfoliosCount()
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return 0;
            }

            return GetCYVIVELPortfolios().Count;
        }

        public string GetPortfolioName(string portfolioId)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }
            return GetCYVIVELPortfolios().GetPortfolioName(portfolioId);
        }

        public string GetPortfolioIdByCashAccountCode(string portfolioId)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return GetCYVIVELPortfolios().GetPortfolioIdByCashAccountCode(portfolioId);
        }

        public CYVIVELPortfolioInfo GetPortfolio(string portfolioId)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }
            return GetCYVIVELPortfolios().GetPortfolio(portfolioId);
        }

        public List<CYVIVELPortfolioInfo> GetAllPortfolios()
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return new List<CYVIVELPortfolioInfo>();
            }
            return GetCYVIVELPortfolios().GetAllPortfolios();
        }

        /// <summary>
        /// Also returns an empty list when broker connection is off, matching
        /// GetPortfoliosAsWatchlistInfo.
        /// </summary>
        public List<string> GetPortfolioSymbols(string portfolioId)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return new List<string>();
            }
            if (!ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker)
            {
                return new List<string>();
            }
            return GetCYVIVELPortfolios().GetPortfolioSymbols(portfolioId);
        }

        public string GetFirstPortfolioId()
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return GetCYVIVELPortfolios().GetFirstPortfolioId();
        }

        public string GetFirstPortfolioThatContainSymbol(string symbol)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return GetCYVIVELPortfolios().GetFirstPortfolioThatContainSymbol(symbol);
        }

        /// <summary>
        /// Without portfolios, the id is returned unchanged.
        /// </summary>
        public string InvalidatePortfolioId(string portfolioId)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return portfolioId;
            }

            return GetCYVIVELPortfolios().InvalidatePortfolioId(portfolioId);
        }

        public List<CYVIVELPositionInfo> GetPositions(string portfolioId)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return GetCYVIVELPortfolios().GetPositions(portfolioId);
        }

        public List<CYVIVELPositionInfo> GetAllPositions()
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return GetCYVIVELPortfolios().GetAllPositions();
        }

        public CYVIVELPositionInfo GetPositionInfo(string portfolioId, string symbol)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return GetCYVIVELPortfolios().GetPositionInfo(portfolioId, symbol);
        }

        public CYVIVELOrderInfo GetOrderInfo(string gbsOrderNumber)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return GetCYVIVELPortfolios().GetOrderInfo(gbsOrderNumber);
        }

        public List<CYVIVELPositionInfo> GetSortedPositionsForSymbol(string symbol)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return new List<CYVIVELPositionInfo>();
            }

            return GetCYVIVELPortfolios().GetSortedPositionsForSymbol(symbol);
        }

        public List<CYVIVELOrderInfo> GetSortedActiveOrders(string symbol)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return new List<CYVIVELOrderInfo>();
            }

            return GetCYVIVELPortfolios().GetSortedActiveOrders(symbol);
        }

        public List<CYVIVELOrderInfo> GetOpenOrders()
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return new  List<CYVIVELOrderInfo>();
            }
            return GetCYVIVELPortfolios().GetOpenOrders();
        }

        /// <summary>
        /// IsOpen takes precedence over the status. Filled, partially filled, executed,
        /// pending-confirmation and completed statuses count as Executed, and canceled or expired
        /// as Canceled. Other statuses, and any exception such as a null order, are logged and
        /// reported as Open.
        /// </summary>
        public MyOrderStatus ConvertOrderStatusToMyOrderStatus(CYVIVELOrderInfo orderInfo)
        {
            try
            {
                if (orderInfo.IsOpen)
                {
                    return MyOrderStatus.Open;
                }
                if (orderInfo.OrderStatus == CYVIVELOrderStatus.PartiallyFilled ||
                           orderInfo.OrderStatus == CYVIVELOrderStatus.Filled ||
                           orderInfo.OrderStatus == CYVIVELOrderStatus.Executed ||
                           orderInfo.OrderStatus == CYVIVELOrderStatus.FilledPendingTranscationConfirmation ||
                           orderInfo.OrderStatus == CYVIVELOrderStatus.Completed)
                {
                    return MyOrderStatus.Executed;
                }
                if (orderInfo.OrderStatus == CYVIVELOrderStatus.Canceled ||
                           orderInfo.OrderStatus == CYVIVELOrderStatus.Expired)
                {
                    return MyOrderStatus.Canceled;
                }
                throw new Exception("Unhandled order status, CYVIVELOrderStatus." + orderInfo.OrderStatus);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return MyOrderStatus.Open;

        }

        /// <summary>
        /// Returns true only when the user explicitly confirms. Closing the box counts as a
        /// refusal.
        /// </summary>
        public bool ShowFastOrderWarningMessage(IWin32Window parent)
        {
            DialogResult result = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("أمر سريع", 0), "", CYVIVELText.fastOrderWarningMessage, CYVIVELText.Continue, CYVIVELText.Cancel, false, false), parent);
            if (result != DialogResult.Yes)
            {
                return false;
            }
            return true;
        }

        public CYVIVELCashAccountBuyingPowerInfo GetPurchasePower(string portfolioId)
        {
            if (GetCYVIVELPortfolios() == null)
            {
                return null;
            }

            return  GetCYVIVELPortfolios().GetPurchasePower(portfolioId);
        }

        #region Translation


        /// <summary>
        /// Statuses without a case fall back to the Received text.
        /// </summary>
        public static string TranslateOrderStatus(CYVIVELOrderStatus orderStatus)
        {
            switch (orderStatus)
            {
                case CYVIVELOrderStatus.Received:
                    return CYVIVELText.Received;
                case CYVIVELOrderStatus.PartiallyFilled:
                    return CYVIVELText.PartiallyFilled;
                case CYVIVELOrderStatus.ChangePending:
                    return CYVIVELText.ChangePending;
                case CYVIVELOrderStatus.Open:
                    return CYVIVELText.Open;
                case CYVIVELOrderStatus.Filled:
                    return CYVIVELText.Filled;
                case CYVIVELOrderStatus.NotFound:
                    return CYVIVELText.NotFound;
                case CYVIVELOrderStatus.CancelPending:
                    return CYVIVELText.CancelPending;
                case CYVIVELOrderStatus.Executed:
                    return CYVIVELText.Executed;
                case CYVIVELOrderStatus.Pending:
                    return CYVIVELText.PendingProcessing;
                case CYVIVELOrderStatus.Canceled:
                    return CYVIVELText.Cancelled;
                case CYVIVELOrderStatus.Expired:
                    return CYVIVELText.Expired;
                case CYVIVELOrderStatus.Completed:
                    return CYVIVELText.Done;
                case CYVIVELOrderStatus.FilledPendingTranscationConfirmation:
                    return CYVIVELText.FilledPendingTranscationConfirmation;
                default:
                    return CYVIVELText.Received;
            }
        }

        /// <summary>
        /// Every sign other than Sell is shown as Buy.
        /// </summary>
        public static string TranslateOrderSignType(CYVIVELOrderSign orderSign)
        {
            if (orderSign == CYVIVELOrderSign.Sell)
            {
                return CYVIVELText.Sell;
            }
            return CYVIVELText.Buy;
        }

        /// <summary>
        /// Unlike TranslateOrderSignType, values that are neither Buy nor Sell get their own text.
        /// </summary>
        public static string TranslateSearchInquiryOrderSignType(SearchInquiryOrderSignType orderSign)
        {
            if (orderSign == SearchInquiryOrderSignType.Sell)
            {
                return CYVIVELText.Sell;
            }
            if (orderSign == SearchInquiryOrderSignType.Buy)
            {
                return CYVIVELText.Buy;
            }
            return CYVIVELText.NotSpecified;
        }

        public static string TranslateOrderPriceType(CYVIVELOrderPriceType orderLimitPriceType)
        {
            if (orderLimitPriceType == CYVIVELOrderPriceType.LimitedPrice)
            {
                return CYVIVELText.LimitedPrice;
            }
            return CYVIVELText.AtMarket;
        }

        /// <summary>
        /// Unmapped time parameters fall back to the Day text, matching the DAY default used when
        /// orders are built.
        /// </summary>
        public static string TranslateTimeParameterType(CYVIVELTimeParameterType timeParameterType)
        {
            switch (timeParameterType)
            {
                case CYVIVELTimeParameterType.DAY:
                    return CYVIVELText.Day;
                case CYVIVELTimeParameterType.GOODTILLCANCELED:
                    return CYVIVELText.GoodTillCanceled;
                case CYVIVELTimeParameterType.GOODTILLDATE:
                    return CYVIVELText.GoodTillDate;
                case CYVIVELTimeParameterType.OPEN:
                    return CYVIVELText.Opening;
                case CYVIVELTimeParameterType.CLOSE:
                    return CYVIVELText.Closing;
                case CYVIVELTimeParameterType.AUCTION:
                    return CYVIVELText.Auction;
                case CYVIVELTimeParameterType.FillOrKill:
                    return CYVIVELText.FillOrKill;
                case CYVIVELTimeParameterType.IMMDIATE_OR_CANCEL:
                    return CYVIVELText.ImmediateOrCancel;
                default:
                    return CYVIVELText.Day;
            }
        }

        public static string TranslateExecutionStatusType(SingleExecutionStatusType singleExecutionStatusType)
        {
            switch (singleExecutionStatusType)
            {
                case SingleExecutionStatusType.NoExecution:
                    return CYVIVELText.NoExecution;
                case SingleExecutionStatusType.PartialExecution:
                    return CYVIVELText.PartialExecution;
                case SingleExecutionStatusType.FullExecution:
                    return CYVIVELText.FullExecution;
                default:
                    return CYVIVELText.NoExecution;
            }
        }

        public static string TranslateSearchInquiryOrderStatus(SearchInquiryOrderStatus orderStatusGroup)
        {
            switch (orderStatusGroup)
            {
                case SearchInquiryOrderStatus.Executed:
                    return CYVIVELText.Executed;
                case SearchInquiryOrderStatus.Open:
                    return CYVIVELText.Open;
                case SearchInquiryOrderStatus.PartiallyExecuted:
                    return CYVIVELText.PartiallyExecuted;
                case SearchInquiryOrderStatus.Pending:
                    return CYVIVELText.PendingProcessing;
                case SearchInquiryOrderStatus.Rejected:
                    return CYVIVELText.Rejected;
                case SearchInquiryOrderStatus.Expired:
                    return CYVIVELText.Expired;
                case SearchInquiryOrderStatus.Completed:
                    return CYVIVELText.Done;
                case SearchInquiryOrderStatus.All:
                    return CYVIVELText.All;
                default:
                    return CYVIVELText.All;
            }
        }

        public static string TranslateMyOrderStatus(MyOrderStatus myOrderStatus)
        {
            switch (myOrderStatus)
            {
                case MyOrderStatus.Open:
                    return CYVIVELText.Active;
                case MyOrderStatus.Executed:
                    return CYVIVELText.Executed;
                case MyOrderStatus.Canceled:
                    return CYVIVELText.Cancelled;
                case MyOrderStatus.Unknown:
                    return CYVIVELText.All;
                default:
                    return CYVIVELText.All;
            }
        }

        #endregion

        #region Data Synchronous methods

        /// <summary>
        /// The OnThisThread methods block until the loader answers, so they belong on a worker
        /// thread. They return the loader's response for ValidateResponse to judge.
        /// </summary>
        public CYVIVELResponse GetEncryptionKeyOnThisThread()
        {
            return m_Loader.GetEncryptionKey();
        }

        public CYVIVELResponse LoginOnThisThread(string username, string password)
        {
            return m_Loader.Login(username, password);
        }

        public CYVIVELResponse VerifyOnThisThread(string username, string password, string verifyCode)
        {
            return m_Loader.Verify(username, password, verifyCode);
        }

        /// <summary>
        /// Resending the code means fetching the encryption key again and then repeating the login.
        /// A null or failed key response is returned as is, and the login is not attempted.
        /// </summary>
        public CYVIVELResponse ResendVerificationCodeOnThisThread(string username, string password)
        {
            CYVIVELResponse serviceResponse = m_Loader.GetEncryptionKey();
            if (serviceResponse == null || !serviceResponse.IsSuccess)
            {
                return serviceResponse;
            }

            return m_Loader.Login(username, password);
        }

        /// <summary>
        /// Blocks on the server logout and only then marks the service logged out.
        /// </summary>
        public void LogoutFromServerOnThisThread()
        {
            m_Loader.Logout();
            SetIsLoggedIn(false);
        }

        /// <summary>
        /// For package subscribers, unless the application itself is disconnecting, the whole
        /// application is disconnected and its login dialog shown. Otherwise the broker session is
        /// cleared locally, with the portfolios object kept, and other users are then offered the
        /// broker login again.
        /// </summary>
        public void OnSessionExpired(bool onApplicationDissconnect)
        {
            if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage
                && !onApplicationDissconnect)
            {
                LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectReasonParams(DisconnectReason.CYVIVELSessionExpired));
            }
            else
            {
                // Ids are captured before the portfolios object handles expiry, so watchlist
                // subscribers can be told about each portfolio afterwards.
                List<string> portfolios = new List<string>();
                foreach (CYVIVELPortfolioInfo portfolio in GetAllPortfolios())
                {
                    portfolios.Add(portfolio.PortfolioId);
                }

                SetIsLoggedIn(false);
                DisposeKeepAliveTimer();

                GetCYVIVELPortfolios().HandleSessionExpired();

                foreach (string portfolio in portfolios)
                {
                    WatchlistsService.Instance.NotifySubscribers_WatchlistUpdated(portfolio);
                }

                if (CYVIVELMyOrdersScreen._Instance != null)
                {
                    CYVIVELMyOrdersScreen._Instance.HandleSessionExpired();
                }

                if (CYVIVELMyPortfolioScreen._Instance != null)
                {
                    CYVIVELMyPortfolioScreen._Instance.HandleSessionExpired();
                }

                if (CYVIVELAccountBalanceScreen._Instance != null)
                {
                    CYVIVELAccountBalanceScreen._Instance.HandleSessionExpired();
                }

                DisposeOrdersOnChart();
                SmartOrdersService.Instance.Dispose();

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
                {
                    AlertsService.Instance.RefreshAlerts(true);
                }

                // Broker re-login is offered only to users outside the package and only when the
                // application is not itself disconnecting.
                if (!CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage
                    && !onApplicationDissconnect)
                {
                    Login();
                }
            }
        }

        public CYVIVELResponse GetOrderDetailsOnThisThread(CYVIVELPortfolioInfo portfolio, CYVIVELOrderInfo orderInfo)
        {
            string gbsCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            return m_Loader.GetOrderDetails(gbsCustomerCode, portfolio, orderInfo);
        }

        /// <summary>
        /// Overwrites the request's customer code with the one held by the portfolios object, so
        /// callers need not set it. The portfolios object must therefore exist.
        /// </summary>
        public CYVIVELResponse ValidateNewOrderOnThisThread(CYVIVELPortfolioInfo portfolio, CYVIVELNewOrderRequestInfo newOrderRequestInfo)
        {
            newOrderRequestInfo.GBSCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            return m_Loader.ValidateNewOrder(portfolio, newOrderRequestInfo);
        }

        /// <summary>
        /// On success, position and cash-balance updates for the account are fed to the portfolios
        /// object immediately, the same way streamed notifications are. Callers here pass a
        /// portfolio id as securityAccountCode.
        /// </summary>
        public CYVIVELResponse ConfirmNewOrderOnThisThread(string referrer, string securityAccountCode,
                                                  string securityAccountBranchCode)
        {
            string gbsCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            CYVIVELResponse serviceResponse = m_Loader.ConfirmNewOrder(referrer, gbsCustomerCode, securityAccountCode,
                                                                    securityAccountBranchCode);

            if (serviceResponse != null && serviceResponse.IsSuccess)
            {
                CYVIVELNotificationUpdateInfo positionUpdateInfo = new CYVIVELNotificationUpdateInfo(securityAccountCode, CYVIVELNotificationUpdateType.Positions);

                CYVIVELNotificationUpdateInfo cashAccountUpdateInfo = new CYVIVELNotificationUpdateInfo(securityAccountCode, CYVIVELNotificationUpdateType.CashBalance);

                HandlePortfolioNotificationsRecieved(positionUpdateInfo);
                HandlePortfolioNotificationsRecieved(cashAccountUpdateInfo);
            }

            return serviceResponse;
        }

        public CYVIVELResponse EvaluatingMaximumQuantityOnThisThread(CYVIVELEvaluatingMaximumQuantityRequestInfo evaluationMaximumQuantityRequestInfo)
        {
            evaluationMaximumQuantityRequestInfo.GBSCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            return m_Loader.EvaluatingMaximumQuantity(evaluationMaximumQuantityRequestInfo);
        }

        public CYVIVELResponse GetOrderToModifyInfoOnThisThread(string securityAccountCode, string securityAccountBranchCode, string gbsOrderNumber)
        {
            string gbsCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            return m_Loader.GetOrderToModifyInfo(gbsCustomerCode, securityAccountCode, securityAccountBranchCode, gbsOrderNumber);
        }

        /// <summary>
        /// Success triggers the same local position and cash-balance updates for the order's
        /// portfolio as a confirmed new order.
        /// </summary>
        public CYVIVELResponse ModifyOrderOnThisThread(CYVIVELModifyOrderRequestInfo modifyOrderRequestInfo)
        {
            CYVIVELResponse serviceResponse = m_Loader.ModifyOrder(modifyOrderRequestInfo);
            if (serviceResponse != null && serviceResponse.IsSuccess)
            {
                CYVIVELNotificationUpdateInfo positionUpdateInfo = new CYVIVELNotificationUpdateInfo(modifyOrderRequestInfo.PortfolioId, CYVIVELNotificationUpdateType.Positions);
                CYVIVELNotificationUpdateInfo cashAccountUpdateInfo = new CYVIVELNotificationUpdateInfo(modifyOrderRequestInfo.PortfolioId, CYVIVELNotificationUpdateType.CashBalance);

                HandlePortfolioNotificationsRecieved(positionUpdateInfo);
                HandlePortfolioNotificationsRecieved(cashAccountUpdateInfo);
            }

            return serviceResponse;
        }

        /// <summary>
        /// A confirmed cancel likewise pushes position and cash-balance updates for the portfolio.
        /// </summary>
        public CYVIVELResponse CancelOrderConfirmationOnThisThread(CYVIVELPortfolioInfo portfolioInfo, CYVIVELOrderInfo orderInfo)
        {
            string encGBSCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            CYVIVELResponse serviceResponse = m_Loader.CancelOrderConfirmation(encGBSCustomerCode, portfolioInfo, orderInfo);

            if (serviceResponse != null && serviceResponse.IsSuccess)
            {
                CYVIVELNotificationUpdateInfo positionUpdateInfo = new CYVIVELNotificationUpdateInfo(portfolioInfo.PortfolioId, CYVIVELNotificationUpdateType.Positions);
                CYVIVELNotificationUpdateInfo cashAccountUpdateInfo = new CYVIVELNotificationUpdateInfo(portfolioInfo.PortfolioId, CYVIVELNotificationUpdateType.CashBalance);

                HandlePortfolioNotificationsRecieved(positionUpdateInfo);
                HandlePortfolioNotificationsRecieved(cashAccountUpdateInfo);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Needs the portfolios object for the customer code. The tick only sends this while the
        /// keep-alive timer exists, and Dispose stops the timer before nulling the portfolios.
        /// </summary>
        public CYVIVELResponse KeepAliveOnThisThread()
        {
            string encGBSCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            return m_Loader.KeepAlive(encGBSCustomerCode);
        }

        /// <summary>
        /// Closes a position with a market sell for its full available quantity, using the same
        /// validate-then-confirm steps as ApplySmartOrder and no feedback dialogs. It returns the
        /// validation response when validation fails.
        /// </summary>
        public CYVIVELResponse ClosePositionOnThisThread(CYVIVELPositionInfo positionInfo)
        {
            CYVIVELNewOrderRequestInfo orderInfo = CreateNewOrderFromPosition(positionInfo);
            if (orderInfo != null)
            {
                orderInfo.OrderPriceType = CYVIVELOrderPriceType.AtMarketPrice;
                CYVIVELPortfolioInfo portfolio = GetPortfolio(positionInfo.PortfolioId);
                if (portfolio != null)
                {
                    CYVIVELResponse responseValidate = ValidateNewOrderOnThisThread(portfolio, orderInfo);
                    if (ValidateResponse(responseValidate, TcAppSharedMethods.MainForm, false))
                    {
                        CYVIVELNewOrderValidationInfo data =
                            (CYVIVELNewOrderValidationInfo)responseValidate.Result;
                        return ConfirmNewOrderOnThisThread(data.Referrer, orderInfo.PortfolioId, portfolio.SecurityAccountBranchCode);
                    }
                    return responseValidate;
                }
            }
            // Returned when the company or portfolio cannot be resolved, so callers always get a
            // response object, never null.
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.GeneralError);
        }

        /// <summary>
        /// Unlike order confirmation, the transfer methods push no local notifications and only
        /// pass the loader's response back.
        /// </summary>
        public CYVIVELResponse CashTransferFromPortfolio(CYVIVELPortfolioInfo portfolioInfo, double valueToTranser)
        {
            string encGBSCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            return m_Loader.CashTransferFromPortfolio(encGBSCustomerCode, portfolioInfo, valueToTranser);
        }

        public CYVIVELResponse CashTransferBetweenPortfolios(CYVIVELPortfolioInfo fromPortfolio, CYVIVELPortfolioInfo toPortfolio, double valueToTranser)
        {
            string encGBSCustomerCode = GetCYVIVELPortfolios().GBSCustomerCode;
            return m_Loader.CashTransferBetweenPortfolios(encGBSCustomerCode, fromPortfolio, toPortfolio, valueToTranser);
        }

        public CYVIVELResponse RegisterALNORACapitalUser(string username)
        {
            return m_Loader.RegisterFentaFenUser(username);
        }

        #endregion

        #region Notifications Streamer

        /// <summary>
        /// Restarts the notifications streamer, waits for it to connect and subscribes the static
        /// topics and then the portfolio topics. The portfolio timers are started on the UI thread
        /// after that. A failed connection shows a message and returns before any subscription or
        /// timer. Exceptions are logged, not rethrown.
        /// </summary>
        private void StartCYVIVELStreamerAndSubscribePortfolios()
        {
            try
            {
                if (m_CYVIVELNotificationsStreamer != null)
                {
                    StopCYVIVELStreamer();
                }


                m_CYVIVELNotificationsStreamer = new CYVIVELNotificationsStreamer("cyvivel stream", OnStreamHubStatusChanged,
                                                                            OnStreamHubConnectionLog, OnStreamHubHeartBeat);

                // Only the configured domain is set; host and port are left empty.
                m_CYVIVELNotificationsStreamer.Host = "";
                m_CYVIVELNotificationsStreamer.Port = "";
                m_CYVIVELNotificationsStreamer.Domain = CYVIVELNotificationsStreamerDomain;

                // Wait blocks the calling thread until the connect attempt finishes, which is why
                // ContinueAfterLogin calls this from a pool thread.
                m_CYVIVELNotificationsStreamer.ManualStart().Wait();

                if (m_CYVIVELNotificationsStreamer.IsConnected)
                {
                    m_CYVIVELNotificationsStreamer.SubscribeStaticTopics();
                }
                else
                {
                    ServerLogger.Instance.LogInfoLocally("Could not connect to StreamHub");
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("عذرا", 0), "", CYVIVELText.StreamHubConnectionFailed), TcAppSharedMethods.MainForm, false);
                    return;
                }

                ServerLogger.Instance.LogAction(ServerLogMessageType.InvokeStreamingProxyConnectionSucceed, m_CYVIVELNotificationsStreamer.MarketAbrv, m_CYVIVELNotificationsStreamer.ConnectionGUID);
                // Must follow a successful connect, because it adds subscriptions on this
                // streamer.
                UpdateSubscribedPortfolioTopics();

                // The portfolio timers are started on the UI thread.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    GetCYVIVELPortfolios().StartPortfolioNotificationsTimer();
                    GetCYVIVELPortfolios().StartAutoRefreshTimer();
                }));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// These callbacks are handed to the streamer and take no action.
        /// </summary>
        public void OnStreamHubHeartBeat()
        {
            //do nothing
        }
        public void OnStreamHubStatusChanged(bool action)
        {
            return;
        }

        public void OnStreamHubConnectionLog(string Message)
        {
            return;
        }

        /// <summary>
        /// Exceptions while stopping are logged so that tear-down continues. The streamer reference
        /// is not cleared here.
        /// </summary>
        private void StopCYVIVELStreamer()
        {
            try
            {
                if (m_CYVIVELNotificationsStreamer != null)
                {
                    m_CYVIVELNotificationsStreamer.ManualStop();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces the previous subscription set with one GC and one SC topic built from the
        /// customer code, plus one CA topic per portfolio cash account. For example, customer code
        /// 123 gives GC123 and SC123, and cash account 55 at branch 1 gives CA55-1. The streamer
        /// must already exist.
        /// </summary>
        public void UpdateSubscribedPortfolioTopics()
        {
            if (m_SubscribedPortfolioTopics.Count > 0)
            {
                m_CYVIVELNotificationsStreamer.RemoveSubscription(m_SubscribedPortfolioTopics);
                m_SubscribedPortfolioTopics.Clear();
            }


            string gbsCustomerCodeTopicIdentifier = string.Format("GC{0}", GetCYVIVELPortfolios().GBSCustomerCode);
            string securityAccountCodeTopicIdentifier = string.Format("SC{0}", GetCYVIVELPortfolios().GBSCustomerCode);

            ALNORAServerLogger.Instance.LogInfoLocally("===========================");
            ALNORAServerLogger.Instance.LogInfoLocally("Adding subscription on:");
            ALNORAServerLogger.Instance.LogInfoLocally("Type SC: " + securityAccountCodeTopicIdentifier);
            ALNORAServerLogger.Instance.LogInfoLocally("Type GC: " + gbsCustomerCodeTopicIdentifier);

            // types SC, GC
            m_SubscribedPortfolioTopics.Add(gbsCustomerCodeTopicIdentifier);
            m_SubscribedPortfolioTopics.Add(securityAccountCodeTopicIdentifier);

            foreach (CYVIVELPortfolioInfo portfolio in GetCYVIVELPortfolios().GetAllPortfolios())
            {
                // Two portfolios with the same cash account code and branch would produce the same
                // topic, and Dictionary.Add below throws on a duplicate key, so these topics must
                // be unique.
                string cashAccountTopic = string.Format("CA{0}-{1}", portfolio.CashAccountCode, portfolio.CashAccountBranchCode);
                ALNORAServerLogger.Instance.LogInfoLocally(" Indivisual topics on the above types: " + cashAccountTopic);

                // type CA
                m_SubscribedPortfolioTopics.Add(cashAccountTopic);
            }

            // Topics are subscribed with no topic service attached to each key.
            Dictionary<string, ITopicService> topics = new Dictionary<string, ITopicService>();
            foreach (string topic in m_SubscribedPortfolioTopics)
            {
                topics.Add(topic, null);
            }

            if (topics.Count > 0)
            {
                m_CYVIVELNotificationsStreamer.AddSubscription(topics);
            }

        }

        /// <summary>
        /// Shared entry point for streamed notifications and for the local updates sent after order
        /// confirm, modify and cancel. It needs the portfolios object to exist.
        /// </summary>
        public void HandlePortfolioNotificationsRecieved(CYVIVELNotificationUpdateInfo notificationUpdateInfo)
        {
            ALNORAServerLogger.Instance.LogInfoLocally("Handle Notification received");
            GetCYVIVELPortfolios().PortfolioNotificationsRecieved(notificationUpdateInfo);
        }

        /// <summary>
        /// Copies only the cash fields whose Update flag is set, on the calling thread, into the
        /// portfolio's buying-power object. Screens are then refreshed on the UI thread.
        /// Notifications for unknown portfolios are dropped.
        /// </summary>
        public void HandleCashAccountNotification(CYVIVELCashBalanceNotificationInfo cashBalanceNotificationInfo)
        {
            CYVIVELPortfolioInfo portfolio = GetPortfolio(cashBalanceNotificationInfo.PortfolioId);
            if (portfolio == null)
            {
                return;
            }

            if (cashBalanceNotificationInfo.UpdateBuyingPower)
            {
                portfolio.CashAccountBuyingPower.BuyingPower = cashBalanceNotificationInfo.BuyingPower;
            }

            if (cashBalanceNotificationInfo.UpdateCashBalance)
            {
                portfolio.CashAccountBuyingPower.CashBalance = cashBalanceNotificationInfo.CashBalance;
            }

            if (cashBalanceNotificationInfo.UpdateBookedAmount)
            {
                portfolio.CashAccountBuyingPower.BookedAmount = cashBalanceNotificationInfo.BookedAmount;
            }

            if (cashBalanceNotificationInfo.UpdateBlockedAmount)
            {
                portfolio.CashAccountBuyingPower.BlockedAmount = cashBalanceNotificationInfo.BlockedAmount;
            }

            if (cashBalanceNotificationInfo.UpdateUnderSettlement)
            {
                portfolio.CashAccountBuyingPower.UnderSettlement = cashBalanceNotificationInfo.UnderSettlement;
            }

            if (cashBalanceNotificationInfo.UpdateAvailableForCashOut)
            {
                portfolio.CashAccountBuyingPower.AvailableForCashOut = cashBalanceNotificationInfo.AvailableForCashOut;
            }

            // Screen updates are posted to the main form, so the balance screen and buy/sell
            // screens read the new values on their own thread.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
            {
                if (CYVIVELAccountBalanceScreen._Instance != null)
                {
                    CYVIVELAccountBalanceScreen._Instance.AfterCashAccountAndBuyingPowerUpdated(portfolio.PortfolioId);
                }
                HandleCashAccountUpdatedBuyAndSellScreens(portfolio.PortfolioId);
            }));
        }

        /// <summary>
        /// The error box is shown before expiry runs and, being modal, blocks the caller until
        /// dismissed. OnSessionExpired is then posted to the UI thread, with exceptions logged.
        /// </summary>
        public void HandleNotificationStreamerDisconnect()
        {
            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", CYVIVELText.StreamHubDissconnected), TcAppSharedMethods.MainForm, false);
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
                                                                      {
                                                                          try
                                                                          {
                                                                              OnSessionExpired(false);
                                                                          }
                                                                          catch (Exception ex)
                                                                          {
                                                                              ServerLogger.Instance.LogError(ex);
                                                                          }
                                                                      }));
        }

        /// <summary>
        /// Created once; the null check skips later calls. It resets the reconnect counter every
        /// five minutes while it runs.
        /// </summary>
        private void StartStreamerReconnectingResetTimer()
        {
            if (m_NotificationStreamerReconnectingResetTimer != null)
            {
                return;
            }

            m_NotificationStreamerReconnectingResetTimer = new Timer();
            m_NotificationStreamerReconnectingResetTimer.Interval = 300000; //5 minutes
            m_NotificationStreamerReconnectingResetTimer.Tick += StreamerReconnectingResetTimer_Tick;
            m_NotificationStreamerReconnectingResetTimer.Start();
        }

        private void StreamerReconnectingResetTimer_Tick(object sender, EventArgs e)
        {
            m_NotificationStreamerDisconnectCounter = 0;
        }

        /// <summary>
        /// Counts each reconnect and refreshes portfolios on a pool thread for the first two within
        /// a reset period. For example, reconnects one and two refresh, reconnect three only logs,
        /// and after the next reset tick the count starts again from zero.
        /// </summary>
        public void HandleNotificationStreamerReconnected()
        {
            ALNORAServerLogger.Instance.LogInfoLocally("StreamHub:: Reconnected");

            StartStreamerReconnectingResetTimer();

            m_NotificationStreamerDisconnectCounter++;

            if (m_NotificationStreamerDisconnectCounter > 2)
            {
                ALNORAServerLogger.Instance.LogInfoLocally("StreamHub:: Disconnect repeate > 2 ");
                return;
            }
            ALNORAServerLogger.Instance.LogInfoLocally("StreamHub:: Updating portfolios");
            new MethodInvoker(() => { GetCYVIVELPortfolios().RefreshPortfolios(); }).BeginInvoke(null, null);
        }

        #endregion

        #region ActiveBuyAndSellTape
        /// <summary>
        /// Forwards the active screen to the floating buy/sell toolbar when it is open; otherwise
        /// the call does nothing.
        /// </summary>
        public void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen)
        {
            if(CYVIVELFloatingBuySellDialog.Instance!=null)
                CYVIVELFloatingBuySellDialog.Instance.SetActiveWindow(curScreen);
        }
        #endregion ActiveBuyAndSellTape

        #endregion
    }
}
