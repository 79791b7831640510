/*
 * Connects the application to the LorriLix broker and keeps it in step with the user's session.
 * Login goes through the dialog; AfterLogin then marks the session live, starts a UI timer that
 * polls the server session, and finishes the portfolio load and user registration on a worker
 * thread before posting back to the UI. The portfolio cache built on the shared loader feeds chart
 * order lines, watchlists and the buy/sell screens, and chart events turn into edit, cancel or
 * sell actions. Logout and Dispose tear the cache down and clear the singleton, so the next
 * Instance access builds a fresh service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.Forms.FloatMessage;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using TickerChartDocking.Docking;
using TickerChartLive;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Loaders.Trading.Common.Responses;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.Trading.LorriLix;
using TickerChartLive.Views.Dialogs.Trading.LorriLix;
using TickerChartLive.Views.Screens;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.Trading.LorriLix;
using TickerChartLive_Properties;
using MiveDex;
using ObtaRia;

namespace TickerChartLive.Services.Trading.LorriLix
{
    /// <summary>
    /// Broker adapter for LorriLix: tracks the login state, owns the loader and the portfolio
    /// cache, draws orders and positions on charts, and opens the trading screens. All screen work
    /// is expected on the UI thread; methods named OnThisThread block on the loader and are meant
    /// for background threads.
    /// </summary>
    public class LorriLixService : IBroker, IDisposable
    {
        #region Singletone

        /// <summary>
        /// Public and static, so it is shared by every instance Instance creates and any caller can
        /// change it; the session timer takes its interval from the loader's RefreshRate, not from
        /// this field.
        /// </summary>
        public static int AutoRefreshIntervalInSeconds = 5;

        /// <summary>
        /// Value returned by GetDefaultSymbol; the constructor sets it to a fixed symbol and
        /// SetDefaultSymbol replaces it.
        /// </summary>
        private string _defaultSymbol;
        /// <summary>
        /// Customer details replaced after a successful login or OTP check; its CustomerNumber
        /// feeds the session refresh and its CustomerID the user registration.
        /// </summary>
        private LorriLixUserInfo _LorriLixUserInfo;
        /// <summary>
        /// Login flag read by IsLoggedIn; set true only by a successful AfterLogin, and cleared by
        /// a failed AfterLogin, LogoutFromServerOnThisThread and OnSessionExpired.
        /// </summary>
        private bool _isLoggedIn;
        /// <summary>
        /// One loader for the whole service; the portfolio cache is built on the same object, so
        /// cache refreshes and the direct calls below go through the same loader.
        /// </summary>
        private LorriLixLoader _LorriLixLoader;
        /// <summary>
        /// Portfolio, position and order cache. Dispose sets it to null, after which the portfolio
        /// getters below return their empty defaults (null, 0 or an empty list) instead of touching
        /// it.
        /// </summary>
        private LorriLixPortfolios _LorriLixPortfolios;
        /// <summary>
        /// Created lazily by Instance and reset to null by Dispose, so the first Instance access
        /// after Logout constructs a new service with a new loader and cache.
        /// </summary>
        private static LorriLixService _instance = null;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread; StartRefreshSessionTimer
        /// creates it and DisposeRefreshSessionTimer detaches it.
        /// </summary>
        private System.Windows.Forms.Timer m_refreshSessionTimer;

        public TickerChartLive_Properties.Trader Type
        {
            get { return TickerChartLive_Properties.Trader.LorriLix; }
        }

        /// <summary>
        /// Market abbreviation passed to every authorization check in this class and compared,
        /// ignoring case, with a company's market in IsCompanyIsAllowedToTrade.
        /// </summary>
        public string AuthorizedMarketAbrv
        {
            get { return "TDWL"; }
        }

        /// <summary>
        /// The caption is computed on each read rather than stored.
        /// </summary>
        public string TradingContextMenuBuyItemText
        {
            get { return TcTextTranslation.ArabizingFormText("Open New Buy Order", 293); }
        }

        public string TradingContextMenuSellItemText
        {
            get { return TcTextTranslation.ArabizingFormText("Open New Sell Order", 292); }
        }

        public string TradingContextMenuStopItemText
        {
            get { return TcTextTranslation.ArabizingFormText("Add Stop/Limit Sell Order", 294); }
        }

        public void SetDefaultSymbol(string symbol)
        {
            _defaultSymbol = symbol;
        }

        /// <summary>
        /// Falls back to a fixed symbol only when the stored value is null or empty, for example
        /// after SetDefaultSymbol(null); the fallback is stored, so later calls return it directly.
        /// </summary>
        public string GetDefaultSymbol()
        {
            if (string.IsNullOrEmpty(_defaultSymbol))
            {
                _defaultSymbol = "PIF";
            }
            return _defaultSymbol;
        }

        public string GetBrokerName()
        {
            return "LorriLix".ArabizingFormText(0);
        }

        public LorriLixUserInfo LorriLixUserInfo
        {
            get { return _LorriLixUserInfo; }
            private set
            {
                _LorriLixUserInfo = value;
            }
        }

        /// <summary>
        /// Every write to the login flag in this class goes through this private property.
        /// </summary>
        private bool IsLoggedInInternaly_Internal
        {
            get { return _isLoggedIn; }
            set { _isLoggedIn = value; }
        }

        /// <summary>
        /// Builds the service on first access. Because Dispose clears _instance, a reference taken
        /// before Logout keeps pointing at the old object while Instance returns a new one.
        /// </summary>
        public static LorriLixService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LorriLixService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to build the service. The portfolio cache receives
        /// the loader created just before it, so these two steps must stay in this order.
        /// </summary>
        private LorriLixService()
        {
            // Iitialize
            _defaultSymbol = "BTC_USD";

            _LorriLixLoader = new LorriLixLoader();
            _LorriLixPortfolios = new LorriLixPortfolios(_LorriLixLoader);

            LorriLixUserInfo = new LorriLixUserInfo();
        }

        /// <summary>
        /// Lets the first invalid-session answer after each timer start pass once;
        /// StartRefreshSessionTimer resets it to true.
        /// </summary>
        private bool _refreshSessionTimerFirstTime = true;

        /// <summary>
        /// Drops any running timer first, so repeated calls, such as one per successful AfterLogin,
        /// leave a single timer. The interval is seconds times 1000: a RefreshRate of 30 gives
        /// 30000 ms between ticks.
        /// </summary>
        public void StartRefreshSessionTimer()
        {
            DisposeRefreshSessionTimer();

            _refreshSessionTimerFirstTime = true;
            m_refreshSessionTimer = new System.Windows.Forms.Timer();
            m_refreshSessionTimer.Enabled = true;
            m_refreshSessionTimer.Interval = 1000 * _LorriLixLoader.RefreshRate;
            m_refreshSessionTimer.Tick += RefreshSessionTimer_Tick;
        }

        /// <summary>
        /// Disables the timer and detaches the handler so no further ticks reach
        /// RefreshSessionTimer_Tick; does nothing when no timer exists.
        /// </summary>
        private void DisposeRefreshSessionTimer()
        {
            if (m_refreshSessionTimer != null)
            {
                m_refreshSessionTimer.Enabled = false;
                m_refreshSessionTimer.Tick -= RefreshSessionTimer_Tick;
                m_refreshSessionTimer = null;
            }
        }

        /// <summary>
        /// Runs on the UI thread on each interval. When the user is no longer connected or logged
        /// in, stopping the timer is posted as a separate UI call. Otherwise the session check runs
        /// on a thread-pool thread so the network call does not hold the UI.
        /// </summary>
        private void RefreshSessionTimer_Tick(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker)
            {
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    DisposeRefreshSessionTimer();
                }));
                return;
            }

            if (!IsLoggedIn())
            {
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    DisposeRefreshSessionTimer();
                }));
                return;
            }

            // BeginInvoke on the delegate queues the body on a thread-pool thread, and the tick
            // handler returns at once.
            new MethodInvoker(delegate
           {
               var response = _LorriLixLoader.RefreshSession(LorriLixUserInfo.CustomerNumber);
               // A missing or failed response is ignored, so a network error never ends the
               // session; only a successful answer that reports the session as not valid goes
               // further.
               if (response == null)
                   return;

               if (!response.IsSuccess)
                   return;

               if (((RefreshSessionInfo)response.Result).IsVaildSession)
                   return;

               // Trace after a start: tick 1 reports an invalid session, the flag flips to false
               // and nothing else happens; tick 2 reports invalid again and the expiry handling
               // runs. A valid answer between them does not reset the flag.
               if (_refreshSessionTimerFirstTime)
               {
                   _refreshSessionTimerFirstTime = false;
                   return;
               }

               #region Session Expired handlers

               // Expiry handling updates screens and opens the login dialog, so it is posted back
               // to the UI thread, and any exception it throws is logged there.
               TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
               {
                   try
                   {
                       OnSessionExpired();
                   }
                   catch (Exception ex)
                   {
                       Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                   }
               }));
               #endregion
           }).BeginInvoke(null, null);


        }

        /// <summary>
        /// Reflects only the local flag; no server call is made.
        /// </summary>
        public bool IsLoggedIn()
        {
            return IsLoggedInInternaly_Internal;
        }

        #endregion
        //LorriLix_BaseURL
        public string GetBrokerBaseUrl()
        {
            return AppConfiguration.GetInstance.Links.LorriLix_BaseURL;
        }

        public bool NeedMaintainRestCookiesOnDisconnect()
        {
            return true;
        }

        /// <summary>
        /// Reads the persisted setting, not the live session; IsLoggedIn reports the session.
        /// </summary>
        public bool IsConnectedWithBroker()
        {
            return ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker;
        }

        public bool IsBuySellTapeIsVisible()
        {
            return ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ShowBuySellFloatingToolbar;
        }

        /// <summary>
        /// Modal on the main form, so the caller blocks until the dialog closes.
        /// </summary>
        public void Login()
        {
            Form loginDialog = new LorriLixLoginDialog();

            loginDialog.ShowDialog(TcAppSharedMethods.MainForm);
        }

        /// <summary>
        /// Called after a login attempt. On success the login flag and ConnectWithBroker are set
        /// before the broker controller, docked chart windows and toolbar are refreshed; then the
        /// session timer starts and the rest of the work moves to a worker thread. On failure only
        /// the flag is cleared, and an error is shown when showToUser is true.
        /// </summary>
        public void AfterLogin(LorriLixResponse response, bool showToUser, bool needToRegisterUser)
        {
            if (response.IsSuccess)
            {
                IsLoggedInInternaly_Internal = true;

                ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker = true;

                BrokersController.SetCurrentBroker();

                BrokersController.RefreshChartScreenDockedWindows();

                MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(true);

                if (ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ShowBuySellFloatingToolbar)
                {
                    // Opens the floating buy/sell toolbar only when the setting asks for it and no
                    // instance is open yet.
                    if (LorriLixFloatingBuySellDialog.Instance == null)
                    {
                        LorriLixFloatingBuySellDialog.GetInstance.Show();
                    }
                }

                StartRefreshSessionTimer();

                // Portfolio refresh and user registration block on the loader, so they run on a
                // pool thread; ContinueAfterLogin posts its own result back to the UI.
                new DelegateContinueAfterLogin(ContinueAfterLogin).BeginInvoke(needToRegisterUser, null, null);
            }
            else
            {
                IsLoggedInInternaly_Internal = false;

                if (showToUser)
                {
                    ShowErrorMessage(TcAppSharedMethods.MainForm, response);
                }
            }
        }


        private delegate void DelegateContinueAfterLogin(bool needToRegisterUser);
        /// <summary>
        /// Runs on a pool thread. Portfolios are refreshed first with errors shown to the user;
        /// registration is called only when requested, and otherwise a null response is passed on,
        /// which the callback treats as nothing to report.
        /// </summary>
        private void ContinueAfterLogin(bool needToRegisterUser)
        {
            RefreshPortfolios(true);

            LorriLixResponse registerLorriLixUserResponse = null;
            if (needToRegisterUser)
            {
                registerLorriLixUserResponse = _LorriLixLoader.RegisterLorriLixUser(LorriLixUserInfo.CustomerID);
            }
            DelegateContinueAfterLoginCallBack continueAfterLoginCallBack = new DelegateContinueAfterLoginCallBack(ContinueAfterLoginCallBack);
            // Control.BeginInvoke queues the callback, with its argument, onto the UI thread that
            // owns the main form.
            TcAppSharedMethods.MainForm.BeginInvoke(continueAfterLoginCallBack, registerLorriLixUserResponse);
        }
        private delegate void DelegateContinueAfterLoginCallBack(LorriLixResponse registerLorriLixUserResponse);
        /// <summary>
        /// A successful registration result is shown to the user; when subscriptions changed, the
        /// app disconnects, shows the login dialog and skips the success popup. A failed or absent
        /// registration still ends with the success popup.
        /// </summary>
        private void ContinueAfterLoginCallBack(LorriLixResponse registerLorriLixUserResponse)
        {
            if (registerLorriLixUserResponse != null)
            {
                if (registerLorriLixUserResponse.IsSuccess)
                {
                    BrokerRegisterUserResponse userRegisterResponse = (BrokerRegisterUserResponse)registerLorriLixUserResponse.Result;

                    BrokersController.ShowRegisterUserMessage(userRegisterResponse);

                    if (userRegisterResponse.SubscriptionsChanged)
                    {
                        LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectedByReconnectParams());
                        return;
                    }
                }
            }

            new PopupMessage(TcAppSharedMethods.MainForm, Main.CurrentTheme.MessageBox_SuccessImage, "Success".ArabizingFormText(0), "Connected successfully".ArabizingFormText(2)).Show();
        }

        /// <summary>
        /// Blocks the calling thread on the cache refresh, then posts a check to the UI thread;
        /// when the response is null or failed and showToUser is set, ValidateResponse shows the
        /// matching message.
        /// </summary>
        private void RefreshPortfolios(bool showToUser)
        {
            var refreshPortfoliosResponse = _LorriLixPortfolios.RefreshPortfolios();
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
            {
                // Send refresh portfolio response and show if it has an error and userwants to
                if (refreshPortfoliosResponse == null || !refreshPortfoliosResponse.IsSuccess)
                {
                    if (showToUser)
                    {
                        ValidateResponse(refreshPortfoliosResponse, TcAppSharedMethods.MainForm, true);
                    }
                }
            }));
        }

        /// <summary>
        /// Synchronous overload with no UI feedback; TransferCashOnNewThread calls it on its worker
        /// thread.
        /// </summary>
        public LorriLixResponse RefreshPortfolios()
        {
            return _LorriLixPortfolios.RefreshPortfolios();
        }

        /// <summary>
        /// Portfolio numbers are copied before Dispose, which nulls the cache; afterwards
        /// GetAllPortfolios returns an empty list and the watchlist deletions at the end would have
        /// no ids. ConnectWithBroker is cleared first, so ValidateResponse fails from this point
        /// on.
        /// </summary>
        public void Logout()
        {
            List<string> portfolios = new List<string>();

            foreach (LorriLixPortfolioInfo portfolioInfo in GetAllPortfolios())
            {
                portfolios.Add(portfolioInfo.PortfolioNumber);
            }

            ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker = false;

            // From here Instance refers to a new object, while the remaining calls still run on
            // this one.
            Dispose();

            MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(false);

            // The server logout runs on a pool thread and clears this instance's login flag when
            // it completes.
            LogoutFromServer();

            // Runs after Dispose, so its chart refresh finds no cache and only redraws the charts
            // without order lines.
            CloseLorriLixOpenedScreens();

            foreach (var portfolioId in portfolios)
            {
                WatchlistsService.Instance.NotifySubscribers_WatchlistDeleted(portfolioId);
            }

            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
        }

        public void LogoutFromServer()
        {
            new MethodInvoker(LogoutFromServerOnThisThread).BeginInvoke(null, null);
        }

        /// <summary>
        /// Needs a session; otherwise the login dialog is shown and the screen is not opened
        /// afterwards.
        /// </summary>
        public void OpenAccountBalance()
        {
            if (!IsLoggedIn())
            {
                Login();
                return;
            }

            DockableScreensService.Instance.OpenDockableWindow(new LorriLixAccountBalanceScreenParams());
        }

        /// <summary>
        /// Unlike OpenAccountBalance, no login check is made before opening.
        /// </summary>
        public void OpenMyPortfolio()
        {
            DockableScreensService.Instance.OpenDockableWindow(new LorriLixMyPortfolioScreenParams());
        }

        public void OpenMyOrders()
        {

            DockableScreensService.Instance.OpenDockableWindow(new LorriLixMyOrdersScreenParams());
        }

        /// <summary>
        /// Persists the setting, marks the main menu item with the theme's checked images and opens
        /// the toolbar if it is not open yet; HideBuySellTape undoes each of these steps.
        /// </summary>
        public void ShowBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ShowBuySellFloatingToolbar = true;

            GenericMenuItem mainMenuItem = MDI.Instance.MainMenu._ShowHideLorriLixBuySellFloatingToolbarMenuItem;

            mainMenuItem.ItemImage = Main.CurrentTheme.LorriLix_MainMenu_Checked;

            mainMenuItem.ItemHoverImage = Main.CurrentTheme.LorriLix_MainMenu_Checked_MouseEnter;

            if (LorriLixFloatingBuySellDialog.Instance == null)
            {
                LorriLixFloatingBuySellDialog.GetInstance.Show();
            }
        }

        public void HideBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ShowBuySellFloatingToolbar = false;

            GenericMenuItem mainMenuItem = MDI.Instance.MainMenu._ShowHideLorriLixBuySellFloatingToolbarMenuItem;

            mainMenuItem.ItemImage = null;

            mainMenuItem.ItemHoverImage = null;

            if (LorriLixFloatingBuySellDialog.Instance != null)
            {
                LorriLixFloatingBuySellDialog.Instance.Close();
            }
        }

        /// <summary>
        /// Reported as unsupported; OpenSettings throws NotImplementedException when called.
        /// </summary>
        public bool IsSettingsSupported()
        {
            return false;
        }

        public void OpenSettings(Form parentForm, string currentTab = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// When the active content of the chosen dock panel is a live buy/sell screen, that screen
        /// is switched to BUY with the given quantity and no new screen opens; symbol and price are
        /// not passed to it. Otherwise a fresh LIMIT/DAY order is built and opened with the price
        /// as the suggestion.
        /// </summary>
        public void OpenBuyScreen(Form parent, string symbol, string price, int quantity)
        {
            DockPanel currentDockPanel = GetActiveDockPanel(parent);

            if (currentDockPanel == null)
            {
                return;
            }

            if (currentDockPanel.ActiveContent is LorriLixBuyAndSellScreen && !((LorriLixBuyAndSellScreen)currentDockPanel.ActiveContent).IsDisposed)
            {
                ((LorriLixBuyAndSellScreen)currentDockPanel.ActiveContent).ChangeOrderSide(LorriLixOrderSide.BUY, quantity);
            }
            else
            {
                // CreateNewOrder returns null for an unknown symbol; OpenBuySellScreen then opens
                // the screen with no order info.
                LorriLixOrderRequestInfo newOrderRequestInfo = CreateNewOrder(LorriLixOrderSide.BUY, symbol, quantity);

                OpenBuySellScreen(parent, null, newOrderRequestInfo, price);
            }
        }

        /// <summary>
        /// Same flow as OpenBuyScreen with the SELL side.
        /// </summary>
        public void OpenSellScreen(Form parent, string symbol, string price, int quantity)
        {
            DockPanel currentDockPanel = GetActiveDockPanel(parent);

            if (currentDockPanel == null)
            {
                return;
            }

            if (currentDockPanel.ActiveContent is LorriLixBuyAndSellScreen)
            {
                ((LorriLixBuyAndSellScreen)currentDockPanel.ActiveContent).ChangeOrderSide(LorriLixOrderSide.SELL, quantity);
            }
            else
            {
                LorriLixOrderRequestInfo newOrderRequestInfo = CreateNewOrder(LorriLixOrderSide.SELL, symbol, quantity);

                OpenBuySellScreen(parent, null, newOrderRequestInfo, price);

            }
        }

        /// <summary>
        /// Needs a session, otherwise shows the login dialog and stops. securityAccountCode is read
        /// only to decide whether a BUY order needs a portfolio: when it is empty, the saved buy
        /// portfolio is used, or the first cached portfolio when none is saved. SELL orders keep
        /// whatever portfolio they already carry.
        /// </summary>
        public void OpenBuySellScreen(Form parent, string securityAccountCode, LorriLixOrderRequestInfo orderInfo, string price)
        {
            if (!IsLoggedIn())
            {
                Login();
                return;
            }

            if (string.IsNullOrEmpty(securityAccountCode))
            {
                if (orderInfo != null)
                {
                    if (orderInfo.Side == LorriLixOrderSide.BUY)
                    {
                        // use the default portfolio for buy screen
                        string portfolioID = ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.SelectedPortfolioForBuy;
                        if (string.IsNullOrEmpty(portfolioID))
                        {
                            portfolioID = GetFirstPortfolioId();
                        }
                        orderInfo.PortfolioNumber = portfolioID;
                    }
                }
            }

            // Open buy and sell screen
            LorriLixBuyAndSellScreenParams lorriLixBuyAndSellScreenParams = new LorriLixBuyAndSellScreenParams();
            lorriLixBuyAndSellScreenParams.OrderInfo = orderInfo;
            lorriLixBuyAndSellScreenParams.SuggestedPrice = price;
            lorriLixBuyAndSellScreenParams.AutoLink = AutoLinkColor.None;
            // Docks at the bottom of the panel chosen from the parent, with no auto-link colour;
            // inside the chart center the screen may only dock as a tab.
            lorriLixBuyAndSellScreenParams.DockState = DockState.DockBottom;
            lorriLixBuyAndSellScreenParams.DockPanel = GetActiveDockPanel(parent);
            lorriLixBuyAndSellScreenParams.ParentForm = LastParent(parent);
            if (lorriLixBuyAndSellScreenParams.ParentForm is ChartCenterScreen)
            {
                lorriLixBuyAndSellScreenParams.DockAreas = DockAreas.Tabbed;
            }

            DockableScreensService.Instance.OpenDockableWindow(lorriLixBuyAndSellScreenParams);
        }

        /// <summary>
        /// Smart orders and stops are reported as unsupported here, and the members serving those
        /// features throw NotImplementedException when called.
        /// </summary>
        public bool IsSmartOrderSupported()
        {
            return false;
        }

        public bool NeedShowAddSmartOrderDialog()
        {
            return false;
        }

        public void SetNeedShowAddSmartOrderDialog(bool value)
        {
            throw new NotImplementedException();
        }

        public bool ApplySmartOrder(clsAlertInfo alertInfo, ref clsSmartOrderInfo smartOrder, out string orderId)
        {
            throw new NotImplementedException();
        }

        public DialogResult OpenSmartOrderScreen(Form parent, clsAlertInfo alertInfo)
        {
            throw new NotImplementedException();
        }

        public DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
        {
            throw new NotImplementedException();
        }

        public DialogResult EditSmartOrderWithAlert(Form parent, clsAlertInfo alertInfo)
        {
            throw new NotImplementedException();
        }

        public bool IsAllowToAddStop(string symbol)
        {
            return false;
        }

        public bool IsAddStopSupported()
        {
            return false;
        }

        /// <summary>
        /// Enables the order and position lines built by RefreshOrdersOnAllCharts.
        /// </summary>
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
            return false;
        }

        public string GetAccountBalanceMainMenuTitle()
        {
            return "Account Balance".ArabizingFormText(0);
        }

        public bool IsAccountBalanceScreenSupported()
        {
            return true;
        }

        public bool IsCashTransferFromPortfolioSupported()
        {
            return false;
        }

        public bool IsCashTransferBetweenPortfoliosSupported()
        {
            return false;
        }

        /// <summary>
        /// Between-accounts transfer is the only transfer reported as supported, and
        /// OpenCashTransferBetweenAccounts is the only transfer opener here that does not throw.
        /// </summary>
        public bool IsCashTransferBetweenAccountsSupported()
        {
            return true;
        }

        public bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen()
        {
            return false;
        }

        public void OpenSmartOrderDetailsScreen(Form parent, clsSmartOrderInfo smartOrderInfo)
        {
        }

        public void OpenAddStopScreen(Form parent, string symbol, string price)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Allowed only when the symbol is known, is not an index and is listed on the TDWL market.
        /// IsIndex is compared with the exact string "true"; the market comparison ignores case, so
        /// "tdwl" passes.
        /// </summary>
        public bool IsCompanyIsAllowedToTrade(string symbol)
        {
            CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyRow == null)
            {
                return false;
            }

            if (companyRow.IsIndex == "true")
            {
                return false;
            }

            if (!string.Equals(companyRow.Market.Abrv, AuthorizedMarketAbrv, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the id matches a cached portfolio number, since GetPortfolioName returns null
        /// for unknown ids and after Dispose; null or empty ids return false at once.
        /// </summary>
        public bool IsBrokerWatchlist(string watchListId)
        {
            if (string.IsNullOrEmpty(watchListId))
            {
                return false;
            }

            string _watchListId = watchListId;

            if (string.IsNullOrEmpty(_watchListId))
            {
                return false;
            }

            return GetPortfolioName(_watchListId) != null;
        }

        public void OnClosingApplication()
        {

        }

        /// <summary>
        /// Returns a new screen on every call.
        /// </summary>
        public ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
        {
            return new ChartCenterLorriLixBuyAndSellScreen();
        }

        #region Orders
        /// <summary>
        /// Builds an edit request from an existing order. Returns null when the order's portfolio
        /// is not cached (including after Dispose) or its symbol is unknown. The symbol is taken
        /// from the market data row, MaxFloor becomes DisclosedQuantity and OrderClordId is copied
        /// across.
        /// </summary>
        public LorriLixOrderRequestInfo CreateNewOrder(LorriLixOrderInfo orderInfo)
        {
            if (GetPortfolio(orderInfo.PortfolioNumber) == null)
            {
                return null;
            }

            CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(orderInfo.Symbol);

            if (companyRow == null)
            {
                return null;
            }

            // An unset expiry, default(DateTime) or DateTime.MinValue, is replaced with the
            // current local time; any other value is copied.
            DateTime expiryDate = DateTime.Now;
            if (orderInfo.ExpiredDate != default(DateTime))
            {
                expiryDate = orderInfo.ExpiredDate;
            }

            LorriLixOrderRequestInfo lorriLixOrderRequestInfo = new LorriLixOrderRequestInfo();
            lorriLixOrderRequestInfo.PortfolioNumber = orderInfo.PortfolioNumber;
            lorriLixOrderRequestInfo.Side = orderInfo.Side;
            lorriLixOrderRequestInfo.Symbol = companyRow.Symbol;
            lorriLixOrderRequestInfo.PriceType = orderInfo.PriceType;
            lorriLixOrderRequestInfo.Price = orderInfo.Price;
            lorriLixOrderRequestInfo.Quantity = orderInfo.Quantity;
            lorriLixOrderRequestInfo.DisclosedQuantity = orderInfo.MaxFloor;
            lorriLixOrderRequestInfo.TimeParameterType = orderInfo.TimeParameterType;
            lorriLixOrderRequestInfo.ExpiryDate = expiryDate;
            lorriLixOrderRequestInfo.OrderClordId = orderInfo.OrderClordId;

            return lorriLixOrderRequestInfo;
        }

        /// <summary>
        /// New-order template: LIMIT at price 0 for the DAY with no portfolio; OpenBuySellScreen
        /// fills the portfolio for BUY orders.
        /// </summary>
        public LorriLixOrderRequestInfo CreateNewOrder(LorriLixOrderSide orderSide, string symbol, int quantity)
        {
            CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyRow == null)
            {
                return null;
            }

            LorriLixOrderRequestInfo lorriLixOrderRequestInfo = new LorriLixOrderRequestInfo();
            lorriLixOrderRequestInfo.Side = orderSide;
            lorriLixOrderRequestInfo.Symbol = companyRow.Symbol;
            lorriLixOrderRequestInfo.PriceType = LorriLixOrderPriceType.LIMIT;
            lorriLixOrderRequestInfo.Quantity = quantity;
            lorriLixOrderRequestInfo.Price = 0;
            lorriLixOrderRequestInfo.TimeParameterType = LorriLixTimeParameterType.DAY;

            return lorriLixOrderRequestInfo;
        }

        /// <summary>
        /// Closing template for a position: a SELL LIMIT DAY order for the whole available quantity
        /// in the position's portfolio, so 150 available shares give a 150-share sell. Price keeps
        /// its default.
        /// </summary>
        public LorriLixOrderRequestInfo CreateNewOrderFromPosition(LorriLixPositionInfo position)
        {
            CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);

            if (companyRow == null)
            {
                return null;
            }

            LorriLixOrderRequestInfo lorriLixOrderRequestInfo = new LorriLixOrderRequestInfo();
            lorriLixOrderRequestInfo.Side = LorriLixOrderSide.SELL;
            lorriLixOrderRequestInfo.Symbol = companyRow.Symbol;
            lorriLixOrderRequestInfo.PriceType = LorriLixOrderPriceType.LIMIT;
            lorriLixOrderRequestInfo.Quantity = position.AvailableQuantity;
            lorriLixOrderRequestInfo.TimeParameterType = LorriLixTimeParameterType.DAY;
            lorriLixOrderRequestInfo.PortfolioNumber = position.PortfolioNumber;

            return lorriLixOrderRequestInfo;
        }
        #endregion



        #region Buy And Sell Single Instance

        /// <summary>
        /// Refreshes every consumer of broker data: alerts only when order alerts are authorized,
        /// then the chart lines, then one watchlist-added notice and one buy/sell screen update per
        /// cached portfolio, and finally a single toolbar notification.
        /// </summary>
        public void RefreshLorriLixRelatedScreens()
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.DX_ORDER_ALERTS))
            {
                AlertsService.Instance.RefreshAlerts(true);
            }

            RefreshOrdersOnAllCharts();

            foreach (LorriLixPortfolioInfo portfolio in GetAllPortfolios())
            {
                WatchlistsService.Instance.NotifySubscribers_WatchlistAdded(portfolio.PortfolioNumber);

                HandlePortfolioChangedBuyAndSellScreens(portfolio.PortfolioNumber);
            }

            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
        }

        /// <summary>
        /// Forms inside the chart center dock into the chart center's own panel; every other parent
        /// uses the main form's panel.
        /// </summary>
        public DockPanel GetActiveDockPanel(Form parent)
        {
            if (LastParent(parent) is ChartCenterScreen)
            {
                return ChartCenterScreen.Instance.ccMyDockPanel;
            }
            else
            {
                return TcAppSharedMethods.MainForm_DockPanel;
            }
        }

        /// <summary>
        /// Dock content resolves to the form hosting its dock panel. Any other form is walked up
        /// its Owner chain, so a dialog owned by a chart owned by the main form resolves to the
        /// main form. parent must not be null, since the loop reads its Owner.
        /// </summary>
        public Form LastParent(Form parent)
        {
            Form lastParent = parent;

            if (lastParent is TCDockContent)
            {
                return ((TCDockContent)lastParent).DockPanel.FindForm();
            }

            while (lastParent.Owner != null)
            {
                lastParent = lastParent.Owner;
            }

            return lastParent;
        }

        /// <summary>
        /// Checks the session on a pool thread: when the flag says logged in and a portfolio
        /// refresh succeeds, nothing else happens; a null or failed refresh, or no login, opens the
        /// login dialog on the UI thread.
        /// </summary>
        public void LoginInternally()
        {
            new MethodInvoker(delegate
            {
                if (IsLoggedIn())
                {
                    LorriLixResponse refreshPortfoliosResponse = _LorriLixPortfolios.RefreshPortfolios();
                    if (refreshPortfoliosResponse != null)
                    {
                        if (refreshPortfoliosResponse.IsSuccess)
                        {
                            return;
                        }
                    }
                }

                // login rejected ---> Ask on new trading credintials

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(Login));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Fire-and-forget refresh on a pool thread; results land only in the cache and nothing is
        /// reported to the caller.
        /// </summary>
        public void RefreshMyPositions()
        {
            new MethodInvoker(delegate
            {
                _LorriLixPortfolios.RefreshPositions();

            }).BeginInvoke(null, null);
        }


        public void RefreshMyOrders()
        {
            new MethodInvoker(delegate
            {
                _LorriLixPortfolios.RefreshOrders();

            }).BeginInvoke(null, null);
        }

        // Positions and Orders On Chart
        Dictionary<string, PositionsAndOrdersOnChartControl> dicChartIDToPositionsAndOrdersOnChartControl = new Dictionary<string, PositionsAndOrdersOnChartControl>();

        /// <summary>
        /// Rebuilds lines for every opened chart, which includes the new one.
        /// </summary>
        public void NewChartOpened(ChartScreen chartScreen)
        {
            RefreshOrdersOnAllCharts();
        }

        /// <summary>
        /// Disposes the chart's control and removes its entry; charts without an entry are ignored.
        /// </summary>
        public void ChartRemoved(ChartScreen chartScreen)
        {
            if (dicChartIDToPositionsAndOrdersOnChartControl.ContainsKey(chartScreen.WindowGUID))
            {
                dicChartIDToPositionsAndOrdersOnChartControl[chartScreen.WindowGUID].Dispose();
                dicChartIDToPositionsAndOrdersOnChartControl[chartScreen.WindowGUID] = null;
                dicChartIDToPositionsAndOrdersOnChartControl.Remove(chartScreen.WindowGUID);
            }
        }

        /// <summary>
        /// Disposes every existing control and starts a new map, then creates one control per
        /// opened chart only while the cache holds at least one portfolio. Every chart is redrawn
        /// either way, so after Dispose the charts repaint without order lines. Add throws if two
        /// opened charts share a WindowGUID.
        /// </summary>
        public void RefreshOrdersOnAllCharts()
        {
            List<ChartScreen> openedCharts = BrokersController.GetAllOpenedChart();

            DisposeOrdersOnChart();

            foreach (ChartScreen chartScreen in openedCharts)
            {
                if (_LorriLixPortfolios != null && _LorriLixPortfolios.Count > 0)
                {
                    PositionsAndOrdersOnChartControl positionsAndOrdersOnChartControl = new PositionsAndOrdersOnChartControl(chartScreen);
                    positionsAndOrdersOnChartControl.OrderChanged += OrderOnChartOnOrderChanged;
                    positionsAndOrdersOnChartControl.OrderClosed += OrderOnChartOnOrderClosed;
                    positionsAndOrdersOnChartControl.OrderDoubleClick += OrderOnChartOnOrderDoubleClick;
                    positionsAndOrdersOnChartControl.OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
                    dicChartIDToPositionsAndOrdersOnChartControl.Add(chartScreen.WindowGUID, positionsAndOrdersOnChartControl);
                }

                chartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Only pushes the chart's current drawing settings into an existing control; it never
        /// creates one.
        /// </summary>
        public void RefreshOrdersOnChart(ChartScreen chartScreen)
        {
            if (!dicChartIDToPositionsAndOrdersOnChartControl.ContainsKey(chartScreen.WindowGUID))
            {
                return;
            }

            dicChartIDToPositionsAndOrdersOnChartControl[chartScreen.WindowGUID].OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
        }
        /// <summary>
        /// Keys are copied because writing through the indexer while enumerating the live key
        /// collection would invalidate the enumerator. The map is then replaced, which also drops
        /// the null entries the loop left.
        /// </summary>
        private void DisposeOrdersOnChart()
        {
            foreach (var key in (new List<string>(dicChartIDToPositionsAndOrdersOnChartControl.Keys)))
            {
                dicChartIDToPositionsAndOrdersOnChartControl[key].Dispose();
                dicChartIDToPositionsAndOrdersOnChartControl[key] = null;
            }
            dicChartIDToPositionsAndOrdersOnChartControl = new Dictionary<string, PositionsAndOrdersOnChartControl>();
        }

        /// <summary>
        /// Fires when an order line is dragged to a new price. Only LorriLixOrderInfo tags are
        /// handled; the edit dialog opens with the new price, and when it is not confirmed all
        /// charts are redrawn so the line snaps back.
        /// </summary>
        private void OrderOnChartOnOrderChanged(ChartScreen chartScreen, object tag, ChartOrderType chartOrderType, double newPrice)
        {
            // Dragging needs authorization for the TDWL market; without it an explanation is shown
            // and the drag is not turned into an edit.
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DRAG_AND_DROP_LORRILIX_ORDERS, AuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.DRAG_AND_DROP_LORRILIX_ORDERS, chartScreen, reason, AuthorizedMarketAbrv);
                return;
            }

            if (tag == null)
            {
                return;
            }

            // The exact type is compared, so subclasses of LorriLixOrderInfo are ignored here.
            if (tag.GetType() != typeof(LorriLixOrderInfo))
            {
                return;
            }

            LorriLixOrderInfo toEditLorriLixOrderInfo = (LorriLixOrderInfo)tag;

            // CreateNewOrder returns null when the order's portfolio is gone or its symbol is
            // unknown, and the drag then ends without a dialog.
            LorriLixOrderRequestInfo lorriLixOrderRequestInfo = CreateNewOrder(toEditLorriLixOrderInfo);

            if (lorriLixOrderRequestInfo == null)
            {
                return;
            }

            // Only the price differs from the dragged order; every other field comes from it.
            lorriLixOrderRequestInfo.Price = newPrice;

            LorriLixBuyAndSellDialog buyAndSell = new LorriLixBuyAndSellDialog(lorriLixOrderRequestInfo);
            DialogResult dialogResult = buyAndSell.ShowDialog(chartScreen);

            if (dialogResult != DialogResult.OK)
            {
                RefreshOrdersOnAllCharts();
                return;
            }
        }

        /// <summary>
        /// Handles the close button on a chart line. For an order, the user confirms, the cancel
        /// runs on a pool thread with a cache refresh, and the result is shown on the UI thread.
        /// Any other tag is cast to a position, which throws InvalidCastException for other types,
        /// and a sell screen opens for it.
        /// </summary>
        private void OrderOnChartOnOrderClosed(ChartScreen chartScreen, object tag)
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DELETE_ORDER_FROM_CHART, AuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.DELETE_ORDER_FROM_CHART, chartScreen, reason, AuthorizedMarketAbrv);
                return;
            }

            if (tag == null)
            {
                return;
            }

            if (tag.GetType() == typeof(LorriLixOrderInfo))
            {
                LorriLixOrderInfo orderInfo = (LorriLixOrderInfo)tag;

                var dialogResult = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("Order Cancellation".ArabizingFormText(0), "", "Are you sure to cancel the order drag?".ArabizingFormText(9)), chartScreen, false);

                // Any answer other than Yes stops here.
                if (dialogResult != DialogResult.Yes)
                {
                    return;
                }

                new MethodInvoker(delegate
                {
                    // Runs the blocking cancel off the UI thread; forceCallAutoRefresh is true, so
                    // the cache refreshes after a successful cancel.
                    LorriLixResponse cancelOrderResponse = CancelOrderOnThisThread(orderInfo, true);

                    TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                    {
                        // The chart may close while the cancel runs, so results are shown only on
                        // a chart that still has a handle and is not disposed.
                        if (chartScreen.IsHandleCreated && !chartScreen.IsDisposed)
                        {
                            if (!ValidateResponse(cancelOrderResponse, chartScreen, true))
                            {
                                return;
                            }

                            // The single-order cancel response is shown in the status dialog used
                            // for several orders.
                            var cancelOrderStatusDialog = new LorriLixCancelSeveralOrdersStatusDialog(cancelOrderResponse);

                            cancelOrderStatusDialog.ShowDialog(chartScreen);
                        }
                    }));

                }).BeginInvoke(null, null);
            }
            else
            {
                LorriLixPositionInfo position = (LorriLixPositionInfo)tag;

                LorriLixOrderRequestInfo lorriLixOrderRequestInfo = Instance.CreateNewOrderFromPosition(position);

                if (lorriLixOrderRequestInfo == null)
                {
                    return;
                }

                // The position's portfolio number is passed as securityAccountCode and the
                // suggested price is null.
                Instance.OpenBuySellScreen(chartScreen, lorriLixOrderRequestInfo.PortfolioNumber, lorriLixOrderRequestInfo, null);
            }
        }

        /// <summary>
        /// A double-click opens an editor: an order opens the modal edit dialog prefilled from the
        /// order, and a position opens a sell screen for its available quantity. A cancelled edit
        /// dialog redraws all charts.
        /// </summary>
        private void OrderOnChartOnOrderDoubleClick(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag)
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OPEN_LORRILIX_EDIT_SCREEN_FROM_CHART, AuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OPEN_LORRILIX_EDIT_SCREEN_FROM_CHART, chartScreen, reason, AuthorizedMarketAbrv);
                return;
            }

            if (tag == null)
            {
                return;
            }

            if (tag.GetType() == typeof(LorriLixOrderInfo))
            {
                LorriLixOrderInfo toEditLorriLixOrderInfo = (LorriLixOrderInfo)tag;

                LorriLixOrderRequestInfo lorriLixOrderRequestInfo = CreateNewOrder(toEditLorriLixOrderInfo);

                if (lorriLixOrderRequestInfo == null)
                {
                    return;
                }

                LorriLixBuyAndSellDialog buyAndSell = new LorriLixBuyAndSellDialog(lorriLixOrderRequestInfo);
                DialogResult dialogResult = buyAndSell.ShowDialog(chartScreen);

                if (dialogResult != DialogResult.OK)
                {
                    RefreshOrdersOnAllCharts();
                    return;
                }
            }
            else
            {
                LorriLixPositionInfo position = (LorriLixPositionInfo)tag;

                LorriLixOrderRequestInfo lorriLixOrderRequestInfo = CreateNewOrderFromPosition(position);

                if (lorriLixOrderRequestInfo == null)
                {
                    return;
                }

                Instance.OpenBuySellScreen(chartScreen, lorriLixOrderRequestInfo.PortfolioNumber, lorriLixOrderRequestInfo, null);
            }
        }

        /// <summary>
        /// Open buy/sell screens that receive portfolio changes and are closed on logout;
        /// RegisterBuyAndSellScreen keeps it free of duplicates.
        /// </summary>
        private List<ILorriLixBuyAndSellScreen> _refreshableBuyAndSellScreens = new List<ILorriLixBuyAndSellScreen>();
        /// <summary>
        /// Registering the same screen twice has no effect, and UnRegisterBuyAndSellScreen ignores
        /// screens that were never registered.
        /// </summary>
        public void RegisterBuyAndSellScreen(ILorriLixBuyAndSellScreen subscriber)
        {
            if (!_refreshableBuyAndSellScreens.Contains(subscriber))
            {
                _refreshableBuyAndSellScreens.Add(subscriber);
            }
        }

        public void UnRegisterBuyAndSellScreen(ILorriLixBuyAndSellScreen subscriber)
        {
            if (_refreshableBuyAndSellScreens.Contains(subscriber))
            {
                _refreshableBuyAndSellScreens.Remove(subscriber);
            }
        }

        /// <summary>
        /// Iterates a copy, so a screen that registers or unregisters during CloseScreen does not
        /// break the loop.
        /// </summary>
        private void CloseAllBuyAndSellScreens()
        {
            foreach (ILorriLixBuyAndSellScreen buyAndSell in new List<ILorriLixBuyAndSellScreen>(_refreshableBuyAndSellScreens))
            {
                buyAndSell.CloseScreen();
            }
        }

        /// <summary>
        /// Uses the same copy as CloseAllBuyAndSellScreens; each registered screen is told which
        /// portfolio changed.
        /// </summary>
        private void HandlePortfolioChangedBuyAndSellScreens(string portfolioNumber)
        {
            foreach (ILorriLixBuyAndSellScreen buyAndSell in new List<ILorriLixBuyAndSellScreen>(_refreshableBuyAndSellScreens))
            {
                buyAndSell.AfterPortfolioChanged(portfolioNumber);
            }
        }
        #endregion



        /// <summary>
        /// Closes the trading screens after logout: registered buy/sell screens first, then the
        /// chart lines are rebuilt, which yields none once the cache is gone, then the floating
        /// toolbar and the single-instance portfolio, orders and balance screens when they are
        /// open.
        /// </summary>
        private void CloseLorriLixOpenedScreens()
        {
            #region Close All Buy And Sell Screens
            CloseAllBuyAndSellScreens();
            #endregion

            #region Refresh Positions and Buy and sell toolbar
            RefreshOrdersOnAllCharts();

            if (LorriLixFloatingBuySellDialog.Instance != null)
            {
                LorriLixFloatingBuySellDialog.Instance.Close();
            }
            #endregion

            if (LorriLixMyPortfolioScreen._Instance != null)
            {
                LorriLixMyPortfolioScreen._Instance.Close();
            }

            if (LorriLixMyOrdersScreen._Instance != null)
            {
                LorriLixMyOrdersScreen._Instance.Close();
            }

            if (LorriLixAccountBalanceScreen._Instance != null)
            {
                LorriLixAccountBalanceScreen._Instance.Close();
            }
        }

        /// <summary>
        /// Releases the chart controls and the portfolio cache and clears the singleton. The
        /// session timer and the server session are left alone; Logout follows with
        /// LogoutFromServer, and the timer stops itself on its next tick once ConnectWithBroker is
        /// false.
        /// </summary>
        public void Dispose()
        {
            DisposeOrdersOnChart();

            _LorriLixPortfolios.Dispose();
            _LorriLixPortfolios = null;

            _instance = null;
        }

        #region Loader
        /// <summary>
        /// Checks run in a fixed order and the first failure wins: no internet, not connected with
        /// the broker, null response, failed response. Each returns false, and showFeedBackMessage
        /// only decides whether the user is told. When the local flag says logged out, a session
        /// check and login replace the message; a SessionExpired code runs the full expiry
        /// handling.
        /// </summary>
        public bool ValidateResponse(LorriLixResponse serviceResponse, IWin32Window form, bool showFeedBackMessage = true)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                if (showFeedBackMessage)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connect to internet", 0), "", 
                        "Please check your internet connection!".ArabizingFormText(7)), form, false);
                }
                return false;
            }

            if (!ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker)
            {
                if (showFeedBackMessage)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Connect with Broker", 0), "", "You are not connected with LorriLix".ArabizingFormText(8)), form, false);
                }
                return false;
            }

            if (serviceResponse == null)
            {
                if (showFeedBackMessage)
                {
                    if (!IsLoggedIn())
                    {
                        LoginInternally();
                    }
                    else
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Unknown Error", 0), "", "Error occurred while communicating with LorriLix".ArabizingFormText(6)), form, false);
                    }
                }
                return false;
            }

            if (!serviceResponse.IsSuccess)
            {
                if (showFeedBackMessage)
                {
                    if (!IsLoggedIn())
                    {
                        LoginInternally();
                    }
                    else
                    {
                        if (serviceResponse.ErrorCode == LorriLixErrorCode.SessionExpired)
                        {
                            OnSessionExpired();
                        }
                        else
                        {
                            ShowErrorMessage(form, serviceResponse);
                        }
                    }
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows nothing when GetErrorMessage gives null or empty text.
        /// </summary>
        public void ShowErrorMessage(IWin32Window form, LorriLixResponse response)
        {
            string errorMessage = GetErrorMessage(response);
            if (string.IsNullOrEmpty(errorMessage))
            {
                return;
            }
            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Error!".ArabizingFormText(0), "", errorMessage), form, false);
        }

        /// <summary>
        /// Maps error codes to translated text; response must not be null. Codes without their own
        /// case, including SessionExpired and NONE, yield null, so ShowErrorMessage shows nothing.
        /// </summary>
        private string GetErrorMessage(LorriLixResponse response)
        {
            switch (response.ErrorCode)
            {
                case LorriLixErrorCode.TRADING_SERVICE_UNAVAILABLE:
                    return "LorriLix Service Unavailable".ArabizingFormText(7);
                case LorriLixErrorCode.LorriLix_ERROR:
                    // For this code the response Result is expected to hold a LorriLixErrorInfo.
                    LorriLixErrorInfo errorInfo = (LorriLixErrorInfo)response.Result;
                    return string.Format("LorriLix Error Message : {0}".ArabizingFormText(3), errorInfo.ErrorMessage);
                case LorriLixErrorCode.INVALID_SESSION:
                    return "Session is expired. Please log in.".ArabizingFormText(2);
                case LorriLixErrorCode.SessionExpired:
                case LorriLixErrorCode.NONE:
                default:
                    return null;
            }
        }

        /// <summary>
        /// Exposes each portfolio as a watchlist whose ID and Name are both the portfolio number,
        /// since GetPortfolioName returns that number; the list is empty when not connected with
        /// the broker.
        /// </summary>
        public List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
        {
            List<UserWatchlistInfo> brokerPortfolios = new List<UserWatchlistInfo>();

            if (ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker)
            {
                foreach (LorriLixPortfolioInfo portfolio in GetAllPortfolios())
                {
                    UserWatchlistInfo watchlistInfo = new UserWatchlistInfo();
                    watchlistInfo.ID = portfolio.PortfolioNumber;
                    watchlistInfo.Name = GetPortfolioName(portfolio.PortfolioNumber);
                    watchlistInfo.Symbols = GetPortfolioSymbols(portfolio.PortfolioNumber);
                    brokerPortfolios.Add(watchlistInfo);
                }
            }

            return brokerPortfolios;
        }

        #endregion
        #region Portfolios
        /// <summary>
        /// 0 after Dispose.
        /// </summary>
        public int GetPortfoliosCount()
        {
            if (_LorriLixPortfolios == null)
                return 0;

            return _LorriLixPortfolios.Count;
        }

        #region Portfolio
        /// <summary>
        /// Returns the portfolio number itself when the portfolio is cached and null otherwise;
        /// IsBrokerWatchlist relies on the null case.
        /// </summary>
        public string GetPortfolioName(string portfolioNumber)
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }

            LorriLixPortfolioInfo portfolioInfo = _LorriLixPortfolios.GetPortfolio(portfolioNumber);

            if (portfolioInfo == null)
            {
                return null;
            }

            return portfolioInfo.PortfolioNumber;
        }

        public LorriLixPortfolioInfo GetPortfolio(string portfolioNumber)
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }

            return _LorriLixPortfolios.GetPortfolio(portfolioNumber);
        }

        /// <summary>
        /// Null when the cache is gone or holds no portfolios; otherwise the cache answers for the
        /// given number.
        /// </summary>
        public LorriLixPurchasePowerInfo GetPurchasePower(string portfolioNumber)
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }

            if (_LorriLixPortfolios.Count < 1)
            {
                return null;
            }

            return _LorriLixPortfolios.GetPurchasePower(portfolioNumber);
        }

        /// <summary>
        /// An empty list rather than null after Dispose, so callers such as Logout can enumerate
        /// without a check.
        /// </summary>
        public List<LorriLixPortfolioInfo> GetAllPortfolios()
        {
            if (_LorriLixPortfolios == null)
            {
                return new List<LorriLixPortfolioInfo>();
            }

            return _LorriLixPortfolios.GetAllPortfolios();
        }

        /// <summary>
        /// Empty when the cache is gone or the user is not connected with the broker, even if
        /// cached data remains.
        /// </summary>
        public List<string> GetPortfolioSymbols(string portfolioNumber)
        {
            if (_LorriLixPortfolios == null)
            {
                return new List<string>();
            }

            if (!ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker)
            {
                return new List<string>();
            }

            return _LorriLixPortfolios.GetPortfolioSymbols(portfolioNumber);
        }

        /// <summary>
        /// Null after Dispose; OpenBuySellScreen falls back to it when no buy portfolio is saved.
        /// </summary>
        public string GetFirstPortfolioId()
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }
            return _LorriLixPortfolios.GetFirstPortfolioId();
        }


        public string GetFirstPortfolioIdThatContainSymbol(string symbol)
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }
            return _LorriLixPortfolios.GetFirstPortfolioIdThatContainSymbol(symbol);
        }

        /// <summary>
        /// Without a cache the id is returned unchanged.
        /// </summary>
        public string InvalidatePortfolioId(string portfolioId)
        {
            if (_LorriLixPortfolios == null)
            {
                return portfolioId;
            }
            return _LorriLixPortfolios.InvalidatePortfolioId(portfolioId);
        }
        #endregion

        #region Positions
        /// <summary>
        /// This and GetAllPositions return null after Dispose, while GetSortedPositionsForSymbol
        /// returns an empty list, so callers must handle both.
        /// </summary>
        public List<LorriLixPositionInfo> GetPositions(string portfolioNumber)
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }

            return _LorriLixPortfolios.GetPositions(portfolioNumber);
        }

        public List<LorriLixPositionInfo> GetAllPositions()
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }

            return _LorriLixPortfolios.GetAllPositions();
        }

        public LorriLixPositionInfo GetPositionInfo(string portfolioNumber, string symbol)
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }

            return _LorriLixPortfolios.GetPositionInfo(portfolioNumber, symbol);
        }

        public List<LorriLixPositionInfo> GetSortedPositionsForSymbol(string symbol)
        {
            if (_LorriLixPortfolios == null)
            {
                return new List<LorriLixPositionInfo>();
            }
            return _LorriLixPortfolios.GetSortedPositionsForSymbol(symbol);
        }
        #endregion

        #region Orders
        /// <summary>
        /// An empty list after Dispose.
        /// </summary>
        public List<LorriLixOrderInfo> GetSortedActiveOrders(string symbol)
        {
            if (_LorriLixPortfolios == null)
            {
                return new List<LorriLixOrderInfo>();
            }
            return _LorriLixPortfolios.GetSortedActiveOrders(symbol);
        }

        public List<LorriLixOrderInfo> GetAllOpenOrders()
        {
            if (_LorriLixPortfolios == null)
            {
                return new List<LorriLixOrderInfo>();
            }

            return _LorriLixPortfolios.GetAllOpenOrders();
        }

        public List<LorriLixOrderInfo> GetOpenOrders(string portfolioNumber)
        {
            if (_LorriLixPortfolios == null)
            {
                return new List<LorriLixOrderInfo>();
            }

            return _LorriLixPortfolios.GetOpenOrders(portfolioNumber);
        }

        /// <summary>
        /// Looks the order up by reference number in the cache; null after Dispose.
        /// </summary>
        public LorriLixOrderInfo GetOpenInfo(string orderRefrenceNumber)
        {
            if (_LorriLixPortfolios == null)
            {
                return null;
            }
            return _LorriLixPortfolios.GetOrderInfo(orderRefrenceNumber);
        }

        /// <summary>
        /// Collapses broker statuses into the simplified set: CANCELLED to Cancelled, PendingNew to
        /// Unknown, the rejected, expired and quote-unavailable statuses to REJECTED, and every
        /// other value, including unlisted ones, to NEW.
        /// </summary>
        public LorriLixMyOrderStatus ConvertOrderStatusToMyOrderStatus(LorriLixOrderInfo orderInfo)
        {
            switch (orderInfo.Status)
            {
                case LorriLixOrderStatus.CANCELLED:
                    return LorriLixMyOrderStatus.Cancelled;
                case LorriLixOrderStatus.TraderSuspended:
                case LorriLixOrderStatus.PendingReplace:
                case LorriLixOrderStatus.EXECUTED:
                case LorriLixOrderStatus.INVALID:
                    return LorriLixMyOrderStatus.NEW;
                case LorriLixOrderStatus.PendingNew:
                    return LorriLixMyOrderStatus.Unknown;
                case LorriLixOrderStatus.New:
                    return LorriLixMyOrderStatus.NEW;
                case LorriLixOrderStatus.Rejected:
                case LorriLixOrderStatus.Expired:
                case LorriLixOrderStatus.QUOTE_NOT_AVAILABLE:
                case LorriLixOrderStatus.RE_REJECTED:
                    return LorriLixMyOrderStatus.REJECTED;


                default:
                    return LorriLixMyOrderStatus.NEW;
            }
        }
        #endregion


        /// <summary>
        /// Returns true only when the user answers Yes.
        /// </summary>
        public bool ShowFastOrderWarningMessage(IWin32Window parent)
        {
            var fastOrderConfirmationDialogResult = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("New Buy and Sell".ArabizingFormText(0), "",
                "Are you sure you want to submit?".ArabizingFormText(5), 
                "Yes".ArabizingFormText(6),
                "No".ArabizingFormText(7), false, false), parent, false);

            if(fastOrderConfirmationDialogResult != DialogResult.Yes)
            {
                return false;
            }

            return true;
        }





        /// <summary>
        /// Static, so it needs no service instance; unlisted statuses get the Unknown text.
        /// </summary>
        public static string TranslateOrderStatus(LorriLixOrderStatus orderStatus)
        {
            switch (orderStatus)
            {
                case LorriLixOrderStatus.CANCELLED:
                    return "CANCELLED".ArabizingFormText(44);
                case LorriLixOrderStatus.PendingNew:
                    return "PENDING NEW".ArabizingFormText(28);
                case LorriLixOrderStatus.New:
                    return "NEW".ArabizingFormText(26);
                case LorriLixOrderStatus.Rejected:
                    return "REJECTED".ArabizingFormText(27);
                case LorriLixOrderStatus.TraderSuspended:
                    return "SUSPENDED".ArabizingFormText(57);
                case LorriLixOrderStatus.PendingReplace:
                    return "PENDING REPLACE".ArabizingFormText(58);
                case LorriLixOrderStatus.Expired:
                    return "EXPIRED".ArabizingFormText(33);
                case LorriLixOrderStatus.QUOTE_NOT_AVAILABLE:
                    return "QUOTE NOT AVAILABLE".ArabizingFormText(59);
                case LorriLixOrderStatus.EXECUTED:
                    return "EXECUTED".ArabizingFormText(60);
                case LorriLixOrderStatus.RE_REJECTED:
                    return "RE REJECTED".ArabizingFormText(31);

                case LorriLixOrderStatus.INVALID:
                    return "INVALID".ArabizingFormText(61);
                default:
                    return "Unknown".ArabizingFormText(25);
            }
        }

        /// <summary>
        /// Any side other than SELL or BUY gets the Unknown text.
        /// </summary>
        public static string TranslateOrderSide(LorriLixOrderSide orderSide)
        {
            if (orderSide == LorriLixOrderSide.SELL)
            {
                return "SELL".ArabizingFormText(4);
            }
            else if (orderSide == LorriLixOrderSide.BUY)
            {
                return "BUY".ArabizingFormText(5);
            }
            else
            {
                return "Unknown".ArabizingFormText(25);
            }
        }

        /// <summary>
        /// Every value other than LIMIT is shown as MARKET.
        /// </summary>
        public static string TranslateOrderPriceType(LorriLixOrderPriceType orderLimitPriceType)
        {
            if (orderLimitPriceType == LorriLixOrderPriceType.LIMIT)
            {
                return "LIMIT".ArabizingFormText(6);
            }
            else
            {
                return "MARKET".ArabizingFormText(7);
            }
        }

        /// <summary>
        /// RETAIL and unlisted values are shown as DAY.
        /// </summary>
        public static string TranslateTimeParameterType(LorriLixTimeParameterType timeParameterType)
        {
            switch (timeParameterType)
            {
                case LorriLixTimeParameterType.DAY:
                    return "DAY".ArabizingFormText(8);
                case LorriLixTimeParameterType.GOOD_TILL_CANCEL:
                    return "GOOD TILL CANCEL".ArabizingFormText(11);
                case LorriLixTimeParameterType.GOOD_TILL_DATE:
                    return "GOOD TILL DATE".ArabizingFormText(10);
                case LorriLixTimeParameterType.IMMEDIATE_EXECUTE_OR_CANCEL:
                    return "IMMEDIATE EXECUTE OR CANCEL".ArabizingFormText(55);
                case LorriLixTimeParameterType.FLOOR_OR_CANCEL:
                    return "FLOOR OR CANCEL".ArabizingFormText(56);
                case LorriLixTimeParameterType.MINIMUM_EXECUTE_OR_CANCEL:
                    return "MINIMUM EXECUTE OR CANCEL".ArabizingFormText(9);
                case LorriLixTimeParameterType.RETAIL:
                default:
                    return "DAY".ArabizingFormText(8);
            }
        }

        /// <summary>
        /// Maps the simplified statuses from ConvertOrderStatusToMyOrderStatus to display text;
        /// statuses without their own case get the Unknown text.
        /// </summary>
        public static string TranslateMyOrderStatus(LorriLixMyOrderStatus myOrderStatus)
        {
            switch (myOrderStatus)
            {
                case LorriLixMyOrderStatus.NEW:
                    return "NEW".ArabizingFormText(49);
                case LorriLixMyOrderStatus.Cancelled:
                    return "CANCELLED".ArabizingFormText(50);
                case LorriLixMyOrderStatus.Suspended:
                    return "SUSPENDED".ArabizingFormText(51);


                case LorriLixMyOrderStatus.REJECTED:

                default:
                    return "Unknown".ArabizingFormText(25);
            }
        }

        /// <summary>
        /// Blocking login. Customer info is fetched only when the login succeeded and no OTP is
        /// required; with OTP, VerifyOtpOnThisThread fetches it later. A failed customer-info call
        /// is returned in place of the login response, so the caller sees the failure. The login
        /// flag is not set here; AfterLogin sets it.
        /// </summary>
        public LorriLixResponse LoginOnThisThread(string username, string password)
        {
            LorriLixResponse loginResponse = _LorriLixLoader.Login(username, password);

            if ((loginResponse.IsSuccess) && (!((LorriLixLoginInfo)loginResponse.Result).IsOTPRequired))
            {
                LorriLixResponse customerInfoResponse = _LorriLixLoader.GetCustomerInfo(username);

                if (!customerInfoResponse.IsSuccess)
                {
                    return customerInfoResponse;
                }

                LorriLixUserInfo = (LorriLixUserInfo)customerInfoResponse.Result;
            }

            return loginResponse;
        }

        /// <summary>
        /// Second login step: after a valid code the customer info is loaded and stored the same
        /// way as in LoginOnThisThread.
        /// </summary>
        public LorriLixResponse VerifyOtpOnThisThread(string username, string verifyCode)
        {
            LorriLixResponse otpResponse = _LorriLixLoader.VerifyOtp(username, verifyCode);

            if (otpResponse.IsSuccess)
            {
                LorriLixResponse customerInfoResponse = _LorriLixLoader.GetCustomerInfo(username);

                if (!customerInfoResponse.IsSuccess)
                {
                    return customerInfoResponse;
                }

                LorriLixUserInfo = (LorriLixUserInfo)customerInfoResponse.Result;
            }

            return otpResponse;
        }

        public LorriLixResponse ResendOTPOnThisThread(string username)
        {
            return _LorriLixLoader.ResendOTP(username);
        }

        /// <summary>
        /// Blocks on the server logout and only then clears the login flag.
        /// </summary>
        public void LogoutFromServerOnThisThread()
        {
            _LorriLixLoader.Logout();

            IsLoggedInInternaly_Internal = false;
        }

        public LorriLixResponse SearchOrderOnThisThread(LorriLixSearchOrdersRequestInfo requestInfo)
        {
            return _LorriLixLoader.SearchOrders(requestInfo);
        }






        /// <summary>
        /// Called from the session timer's UI callback and from ValidateResponse. Portfolio numbers
        /// are captured before the cache handles the expiry, the flag is cleared, and each
        /// portfolio's watchlist gets an update notice rather than a deletion. Open orders,
        /// portfolio and balance screens are told, chart lines are dropped, the server logout
        /// starts on a pool thread and the login dialog opens modally, so this call returns only
        /// when that dialog closes.
        /// </summary>
        public void OnSessionExpired()
        {
            #region Collect Portfolios
            List<string> portfoliosToDispose = new List<string>();
            foreach (LorriLixPortfolioInfo portfolioInfo in GetAllPortfolios())
            {
                portfoliosToDispose.Add(portfolioInfo.PortfolioNumber);
            }
            #endregion

            IsLoggedInInternaly_Internal = false;

            _LorriLixPortfolios.HandleSessionExpired();

            #region Notify Portfolio Watchlists
            foreach (string portfolioId in portfoliosToDispose)
            {
                WatchlistsService.Instance.NotifySubscribers_WatchlistUpdated(portfolioId);
            }
            #endregion
            #region Notify LorriLix Screens: [Orders Screen]
            if (LorriLixMyOrdersScreen._Instance != null)
            {
                LorriLixMyOrdersScreen._Instance.HandleSessionExpired();
            }
            #endregion
            #region Notify LorriLix Screens: [Positions Screen]
            if (LorriLixMyPortfolioScreen._Instance != null)
            {
                LorriLixMyPortfolioScreen._Instance.HandleSessionExpired();
            }
            #endregion
            #region Notify LorriLix Screens: [Account Balance]
            if (LorriLixAccountBalanceScreen._Instance != null)
            {
                LorriLixAccountBalanceScreen._Instance.HandleSessionExpired();
            }
            #endregion
            #region Orders on charts
            // Drops the controls without the redraw RefreshOrdersOnAllCharts would add.
            DisposeOrdersOnChart();
            #endregion
            #region old
            LogoutFromServer();
            Login();
            #endregion
        }

        /// <summary>
        /// Looks the details up by the order's Account and client order id.
        /// </summary>
        public LorriLixResponse GetOrderDetailsOnThisThread(LorriLixOrderInfo orderInfo)
        {
            return _LorriLixLoader.GetOrderDetails(orderInfo.Account, orderInfo.OrderClordId);
        }

        /// <summary>
        /// The cache auto-refresh is forced only when requested and the order was accepted; a null
        /// or failed response is returned as it came.
        /// </summary>
        public LorriLixResponse PlaceOrderOnThisThread(LorriLixOrderRequestInfo orderInfo, bool forceCallAutoRefresh = true)
        {
            LorriLixResponse response = _LorriLixLoader.PlaceOrder(orderInfo);

            if ((forceCallAutoRefresh) && (response != null) && (response.IsSuccess))
            {
                _LorriLixPortfolios.ForceCallingAutoRefresh();
            }

            return response;
        }

        /// <summary>
        /// Unlike place and cancel, a successful edit always forces the refresh, with no flag to
        /// skip it.
        /// </summary>
        public LorriLixResponse EditOrderOnThisThread(LorriLixOrderRequestInfo editOrderEquestInfo)
        {
            LorriLixResponse response = _LorriLixLoader.EditOrder(editOrderEquestInfo);

            if ((response != null) && (response.IsSuccess))
            {
                _LorriLixPortfolios.ForceCallingAutoRefresh();
            }

            return response;
        }

        /// <summary>
        /// Cancels by portfolio number and client order id.
        /// </summary>
        public LorriLixResponse CancelOrderOnThisThread(LorriLixOrderInfo orderInfo, bool forceCallAutoRefresh = true)
        {
            LorriLixResponse response = _LorriLixLoader.CancelOrder(orderInfo.PortfolioNumber, orderInfo.OrderClordId);

            if ((forceCallAutoRefresh) && (response != null) && (response.IsSuccess))
            {
                _LorriLixPortfolios.ForceCallingAutoRefresh();
            }

            return response;
        }

        /// <summary>
        /// orders must be non-empty, since orders[0] is read. Its portfolio number is sent for
        /// every id, so the list is expected to hold orders of one portfolio: three orders of one
        /// portfolio give one call with three ids.
        /// </summary>
        public LorriLixResponse CancelMultipleOrdersOnThisThread(List<LorriLixOrderInfo> orders, bool forceCallAutoRefresh = true)
        {
            List<string> orderRefrenceNumbers = orders.Select(orderInfo => orderInfo.OrderClordId).ToList();

            LorriLixResponse response = _LorriLixLoader.CancelMultipleOrders(orders[0].PortfolioNumber, orderRefrenceNumbers);

            if ((forceCallAutoRefresh) && (response != null) && (response.IsSuccess))
            {
                _LorriLixPortfolios.ForceCallingAutoRefresh();
            }

            return response;
        }

        public LorriLixResponse GetOrderCommissionOnThisThread(LorriLixOrderRequestInfo order)
        {
            return _LorriLixLoader.GetOrderCommission(order);
        }

        public LorriLixResponse GetGetMaximiumQuantityOnThisThread(string portfolioNumber, string symbol, double price)
        {
            return _LorriLixLoader.GetMaximumQuantity(portfolioNumber, symbol, price);
        }

        /// <summary>
        /// The callback receives the loader response on the UI thread.
        /// </summary>
        public delegate void DelegateFillAccountsCallBack(LorriLixResponse response);


        /// <summary>
        /// Returns at once; the loader call runs on a pool thread with the current customer info.
        /// </summary>
        public void GetTransferedAccounts(DelegateFillAccountsCallBack callBack)
        {
            new DelegateFillAccounts(GetTransferedAccountsOnNewThread).BeginInvoke(callBack, null, null);
        }

        private delegate void DelegateFillAccounts(DelegateFillAccountsCallBack callBack);
        private void GetTransferedAccountsOnNewThread(DelegateFillAccountsCallBack callBack)
        {
            LorriLixResponse response = _LorriLixLoader.GetTransferedAccounts(LorriLixUserInfo);

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        public delegate void DelegatTransferCashCallBack(LorriLixResponse response);
        /// <summary>
        /// Returns at once. On success the portfolios are refreshed on the worker thread before the
        /// callback is posted, so the callback runs against the refreshed cache.
        /// </summary>
        public void TransferCash(LorriLixTransferCashRequestInfo transferRequest, DelegatTransferCashCallBack callBack)
        {
            new DelegatTransferCash(TransferCashOnNewThread).BeginInvoke(transferRequest, callBack, null, null);
        }

        private delegate void DelegatTransferCash(LorriLixTransferCashRequestInfo transferRequest, DelegatTransferCashCallBack callBack);
        private void TransferCashOnNewThread(LorriLixTransferCashRequestInfo transferRequest, DelegatTransferCashCallBack callBack)
        {
            LorriLixResponse response = _LorriLixLoader.TransferCash(transferRequest);

            if (response.IsSuccess)
            {
                RefreshPortfolios();
            }

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }


        /// <summary>
        /// BUY starts from the ask and SELL from the bid; any other side keeps "ERR", which is not
        /// numeric. A non-numeric or zero price falls back to the last trade: a buy with ask "0"
        /// and last trade "12.5" gives 12.5. Null inputs give 0.
        /// </summary>
        public double GetOrderDefaultPrice(LorriLixOrderRequestInfo orderInfo, TradingRealTimeData realTime)
        {
            if (orderInfo == null || realTime == null)
                return 0;

            string price = "ERR";

            switch (orderInfo.Side)
            {
                case LorriLixOrderSide.BUY:
                    price = realTime.AskPrice;
                    break;
                case LorriLixOrderSide.SELL:
                    price = realTime.BidPrice;
                    break;
            }

            if (!price.IsNumeric() || price.ToDouble() == 0)
                price = realTime.LastTradePrice;

            return price.ToDouble_WithHandlingSpecificValues();
        }

        /// <summary>
        /// Forwards the active screen to the floating toolbar only while the toolbar is open.
        /// </summary>
        public void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen)
        {
            if (LorriLixFloatingBuySellDialog.Instance != null)
            {
                LorriLixFloatingBuySellDialog.Instance.SetActiveWindow(curScreen);
            }
        }

        public void OpenCashTransferFromPortfolio()
        {
            throw new NotImplementedException();
        }
        public void OpenCashTransferBetweenPortfolios()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Authorization is checked before the session, so an unauthorized user sees the
        /// explanation even when logged out; a logged-out but authorized user gets the login dialog
        /// instead of the transfer.
        /// </summary>
        public void OpenCashTransferBetweenAccounts()
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CASH_TRANSFER_BETWEEN_ACCOUNTS, AuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CASH_TRANSFER_BETWEEN_ACCOUNTS, TcAppSharedMethods.MainForm, reason, AuthorizedMarketAbrv);
                return;
            }

            if (!IsLoggedIn())
            {
                Login();
                return;
            }

            Form cashTransferDialog = new LorriLixCashTransferBetweenAccountsDialog();

            cashTransferDialog.ShowDialog(TcAppSharedMethods.MainForm);
        }

        public decimal CalculateCommissionPct(string AccountID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reopens an earlier order as a new one: the client order id is cleared on the passed
        /// request itself, which is changed in place, and its current price becomes the suggested
        /// price.
        /// </summary>
        public void OpenBuySellScreenResubmitMode(Form parent, string portfolioId, LorriLixOrderRequestInfo newOrderRequestInfo)
        {
            newOrderRequestInfo.OrderClordId = null;
            // Send Price as string, so that it does not change anything
            string price = ConversionUtils.ToString(newOrderRequestInfo.Price);
            OpenBuySellScreen(parent, portfolioId, newOrderRequestInfo, price);
        }

        #endregion
    }
}
