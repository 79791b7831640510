/*
 * Connects the charting application to a stock broker for US-market trading. It logs in, keeps a
 * cached set of accounts, balances, positions, orders and exchanges in Accounts, and pushes each
 * refresh to open buy/sell screens, broker watchlists and chart overlays. RefreshAccounts runs a
 * fixed chain of server requests through TradeStationDataLoader that stops at the first failed
 * response; a successful run (re)starts a WinForms timer that repeats the refresh in the
 * background every RefreshIntervalInSeconds. Server work runs on delegate BeginInvoke threads,
 * while UI changes are marshalled back through MainForm.Invoke or BeginInvoke. Chart overlays live
 * in _OrdersOnChart keyed by chart window GUID and are rebuilt wholesale, unless one is being
 * dragged or edited. Logout and Dispose clear the singleton, so the next Instance access builds a
 * fresh service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Common.Market;
using Common.ServerLogger;
using System.Windows.Forms;
using FenvoVo.Forms.FloatMessage;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Trading.Common;
using TickerChartLive.Loaders.Trading.Common.Responses;
using TickerChartLive.Loaders.Trading.TradeStation;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.Trading.TradeStation.CustomControl;
using TickerChartLive.Views.Dialogs.Trading.TradeStation;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.Trading.TradeStation;
using TickerChartLive_Properties;
using ObtaRia;
using FenvoVo.Menu;

namespace TickerChartLive.Services.Trading.TradeStation
{
	/// <summary>
	/// IBroker implementation for one broker, reached through the lazily built Instance. Methods
	/// that only report capabilities return constants, and the unsupported cash-transfer and
	/// smart-order operations throw NotSupportedException. Callers are expected to check the
	/// matching Is...Supported method first.
	/// </summary>
	public class TradeStationService : IBroker, IDisposable
	{
		#region Variables

	    /// <summary>
	    /// Static backing store for TradeStationInfoUrl. It is only read and written through that
	    /// property in this class.
	    /// </summary>
	    private static string _TradeStationInfoUrl;

	    /// <summary>
	    /// Symbol returned by GetDefaultSymbol. The constructor seeds it, so the watchlist lookup
	    /// in GetDefaultSymbol runs only after SetDefaultSymbol has stored a null or empty value.
	    /// </summary>
	    private string lastDefaultSymbol;

        /// <summary>
        /// Performs every server call made by this service. It is created once per service instance
        /// and receives RequestReLogin as the callback it can use to ask for a new login.
        /// </summary>
        private TradeStationDataLoader BrokerDataLoader;
        /// <summary>
        /// Local cache of accounts and their balances, positions, orders and exchanges. Dispose
        /// sets it to null, which is why several methods check it for null before using it.
        /// </summary>
        public TradeStationAccounts Accounts;
        /// <summary>
        /// Singleton storage. Dispose resets it to null, so Instance creates a new service on the
        /// next access.
        /// </summary>
        private static TradeStationService _Instance;

	    /// <summary>
	    /// Account names last announced to the watchlist toolbar.
	    /// ReflectAccountRefreshToTradingScreens compares each new list against it, and Logout
	    /// empties it so the next login announces the names again.
	    /// </summary>
	    private List<string> lastSortedListAccountNames;

        /// <summary>
        /// WinForms timer, so its Tick runs on the thread that created it. StartAutoRefresh creates
        /// it through MainForm.Invoke, which puts it on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer _AutoRefreshTimer;
        /// <summary>
        /// Read only when StartAutoRefresh builds the timer. For example, 5 gives an interval of
        /// 5000 ms. A new value takes effect at the next successful RefreshAccounts, which rebuilds
        /// the timer.
        /// </summary>
        public static int RefreshIntervalInSeconds = 5;

        /// <summary>
        /// Lazily built by GetCurrentCurrency and then reused for the lifetime of this service
        /// instance.
        /// </summary>
        private cls_CurrencyInfo currentCurrency;

        /// <summary>
        /// Order and position overlays, one per open chart, keyed by ChartScreen.WindowGUID.
        /// RefreshOrdersOnAllCharts rebuilds the whole map, and ChartRemoved deletes single
        /// entries.
        /// </summary>
        private Dictionary<string, PositionsAndOrdersOnChartControl> _OrdersOnChart;
        /// <summary>
        /// Buy/sell screens that registered for account, exchange, confirmation and property
        /// notifications. Broadcasts iterate over a copy of this list, so a screen can unregister
        /// while a notification is running.
        /// </summary>
        private List<ITradeStationBuyAndSellScreen> _TradeStationBuyAndSellScreensOpened;

		#endregion

        #region Properties

        /// <summary>
        /// Identifies this broker to code that works through IBroker.
        /// </summary>
        public Trader Type
        {
            get { return Trader.TradeStation; }
        }

        /// <summary>
        /// Market abbreviation passed to every AuthorizationService check and unauthorized-feature
        /// message in this class.
        /// </summary>
        public string AuthorizedMarketAbrv
        {
            get { return "US"; }
        }

        #endregion

        public static string TradeStationInfoUrl
        {
            get { return _TradeStationInfoUrl; }
            set { _TradeStationInfoUrl = value; }
        }

        /// <summary>
        /// Context-menu caption, looked up through the translation service with its numeric text
        /// id.
        /// </summary>
        public string TradingContextMenuBuyItemText
        {
            get { return TcTextTranslation.ArabizingFormText("Buy", 293); }
        }

        public string TradingContextMenuSellItemText
        {
            get { return TcTextTranslation.ArabizingFormText("Sell", 292); }
        }

        public string TradingContextMenuStopItemText
        {
            get { return TcTextTranslation.ArabizingFormText("Add Stop", 325); }
        }

        /// <summary>
        /// Returns a new screen object on each call; nothing is cached.
        /// </summary>
        public ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
        {
            return new ChartCenterTradeStationBuyAndSellScreen();
        }

        #region Singleton

        /// <summary>
        /// Return the One instance for this Class (Singleton object)
        /// </summary>
        public static TradeStationService Instance
        {
            // Creates the service on first access, and again after Dispose has cleared _Instance.
            get
            {
                if (_Instance == null)
                {
                    _Instance = new TradeStationService();
                }
                return _Instance;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Constructor of the TradeStationService
        /// </summary>
        private TradeStationService()
        {
            // Default symbol offered before any other symbol has been chosen.
            lastDefaultSymbol = "AAPL";
		    lastSortedListAccountNames = new List<string>();
		    _OrdersOnChart = new Dictionary<string, PositionsAndOrdersOnChartControl>();
            _TradeStationBuyAndSellScreensOpened = new List<ITradeStationBuyAndSellScreen>();

            // Accounts must exist before the loader is built, because RefreshAccounts loads server
            // data into it.
            Accounts = new TradeStationAccounts();
			
            // The loader calls RequestReLogin back when it needs a new login. RequestReLogin does
            // nothing unless the broker-connected flag is set.
            BrokerDataLoader = new TradeStationDataLoader(RequestReLogin);
        }

        #endregion

		#region Login/Logout

        /// <summary>
        /// Login that is not in verify mode; LoginInternally is the verify-mode variant.
        /// </summary>
        public void Login()
        {
            Login(false);
        }

        /// <summary>
        /// Lets ContinueAfterLogin run on a worker thread through BeginInvoke.
        /// </summary>
        private delegate void RetryToLoad(bool needToCallRegister);

        /// <summary>
        /// Lets the timer run RefreshAccounts on a worker thread and read its response in the
        /// completion callback.
        /// </summary>
        private delegate TradeStationResponse RefreshAccountsDelegate(bool needToRefreshScreens = true);

        /// <summary>
        /// If the loader still holds a session, a full account refresh is tried first. When it
        /// succeeds, AfterLogin is posted to the UI thread and no dialog is shown. Otherwise the
        /// account-type dialog is opened on the UI thread, with verifyMode passed through to it.
        /// </summary>
        private void Login(bool verifyMode)
        {
            if (BrokerDataLoader.IsLoggedIn())
            {
                // Runs synchronously on the calling thread. RefreshAccounts itself marshals its UI
                // updates with MainForm.Invoke.
                TradeStationResponse response = RefreshAccounts();

                if ((response != null) && (response.IsSuccess))
                {
                    // Posted rather than called directly, so the toolbar and screen work in
                    // AfterLogin runs on the UI thread. The true argument requests the
                    // user-registration step.
                    TcAppSharedMethods.MainForm.BeginInvoke(
                        new MethodInvoker(delegate { AfterLogin(response, true); }));
                    return;
                }
            }

            // The dialog is built inside BeginInvoke, so it is created on the UI thread whichever
            // thread called Login.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                delegate
                {
                    TradeStationSelectAccountTypeDialog currentAccountTypeDialog =
                        new TradeStationSelectAccountTypeDialog(verifyMode);
                    // Any result other than OK marks the session as logged off, so IsLoggedIn
                    // reports false afterwards.
                    if (currentAccountTypeDialog.ShowDialog(TcAppSharedMethods.MainForm) != DialogResult.OK)
                    {
                        BrokerDataLoader.SetAsLoggedOff();
                    }
                }));
        }

        /// <summary>
        /// Verify-mode login. RequestReLogin uses it when a session has to be renewed.
        /// </summary>
        public void LoginInternally()
        {
            Login(true);
        }

        /// <summary>
        /// Completion handler for an internal login. The loader processes the event first. On
        /// success SignIn refreshes the accounts without touching screens, and its response is
        /// returned to the caller.
        /// </summary>
        public TradeStationResponse LoginInternallyCompleted(object sender, CompletedEventArgs e)
        {
            BrokerDataLoader.HandleLoginInternallyCompleted(sender, e);

            // A failed internal login is mapped to CustomMessage with no Result. ShowErrorMessage
            // then shows its general login error instead of a server message.
            TradeStationResponse response = e.IsSuccessed ? new TradeStationResponse(true, null, ErrorCode.NONE) : new TradeStationResponse(false, null, ErrorCode.CustomMessage);

            // Only a successful login continues to SignIn. A failed login returns the synthesized
            // CustomMessage response unchanged.
            if (response.IsSuccess)
                response = SignIn();

            return response;
        }

        /// <summary>
        /// Finishes a login on the UI thread. On success it marks the broker as connected,
        /// refreshes docked windows and toolbars, shows or resizes the floating buy/sell toolbar,
        /// announces all accounts and starts the registration step in the background. On failure it
        /// shows the error and logs off. The main form is brought to the front in both cases.
        /// </summary>
        public void AfterLogin(TradeStationResponse response, bool needToCallRegister)
        {
            try
            {
                if (response.IsSuccess)
                {
                    // The persisted connection flag is set first. RequestReLogin,
                    // IsConnectedWithBroker and GetPortfoliosAsWatchlistInfo depend on it.
                    ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker = true;
                    BrokersController.RefreshChartScreenDockedWindows();
                    MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(true);
                    ChartCenterScreen.Instance.RerefreshToolbars();

                    // The floating toolbar is opened only when the setting asks for it and none is
                    // open. An open toolbar is resized to the current market even if the setting
                    // is off.
                    if (ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo
                        .ShowBuySellFloatingToolbar && TradeStationFloatingBuySellDialog.Instance == null)
                    {
                        TradeStationFloatingBuySellDialog.GetInstance.Show();
                    }
                    else if (!(TradeStationFloatingBuySellDialog.Instance is null))
                    {
                        TradeStationFloatingBuySellDialog.GetInstance.RecalculateSizeDependingOnMarket();
                    }


                    // Every loaded account name is treated as changed, so each account is
                    // announced to the watchlists as an added watchlist.
                    var lstAccountsWithChangedPositions =
                        Accounts.ListAccounts.Cast<TradeStationAccountInfo>().Select(account => account.Name).ToList();

                    ReflectAccountRefreshToTradingScreens(lstAccountsWithChangedPositions);

                    // The registration request runs on a worker thread so the UI thread is not
                    // blocked while it waits for the server.
                    new RetryToLoad(ContinueAfterLogin).BeginInvoke(needToCallRegister, null, null);
                }
                else
                {
                    ShowErrorMessage(TcAppSharedMethods.MainForm, response);
                    BrokerDataLoader.SetAsLoggedOff();
                }
            }
            finally
            {
                // Runs in the finally block, so the main form is activated even when the login
                // failed or a step above threw.
                TcAppSharedMethods.MainForm.BringToFront();
                TcAppSharedMethods.MainForm.Activate();
            }
        }

	    /// <summary>
	    /// Runs on a worker thread. The response stays null when no registration was requested, and
	    /// the callback is posted to the UI thread in both cases.
	    /// </summary>
	    private void ContinueAfterLogin(bool needToCallRegister)
        {
            TradeStationResponse response = null;
            if (needToCallRegister)
            {
                response =
                    BrokerDataLoader.RegisterTradeStationUser();
            }
            // The custom delegate type lets BeginInvoke pass the registration response as its
            // single argument.
            TcAppSharedMethods.MainForm.BeginInvoke(new _ContinueAfterLoginCallBack_Delegate(ContinueAfterLoginCallBack), response);
        }

        private delegate void _ContinueAfterLoginCallBack_Delegate(
            TradeStationResponse RegisterUserResponse);

        /// <summary>
        /// Runs on the UI thread. A successful registration shows its message. If the subscriptions
        /// changed, the session is dropped and the login dialog reopened, and the success popup is
        /// skipped. A null or failed registration response falls through to the success popup.
        /// </summary>
        private void ContinueAfterLoginCallBack(TradeStationResponse registerUserResponse)
        {
            if ((registerUserResponse != null) && (registerUserResponse.IsSuccess))
            {
                // Assumes that a successful registration response carries a
                // BrokerRegisterUserResponse in Result.
                BrokerRegisterUserResponse result = (BrokerRegisterUserResponse)registerUserResponse.Result;
                BrokersController.ShowRegisterUserMessage(result);

                if (result.SubscriptionsChanged)
                {
                    // Returning here keeps the login-success popup from appearing over the
                    // reconnect flow.
                    LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectedByReconnectParams());
                    return;
                }
            }

            // Login-success popup, built from translated title and body texts with the theme's
            // success image.
            new PopupMessage(TcAppSharedMethods.MainForm, ObtaRia.Main.CurrentTheme.MessageBox_SuccessImage,
                TcTextTranslation.ArabizingFormText("تمت عملية الدخول", 0),
                TcTextTranslation.ArabizingFormText("تم تسجيل الدخول بنجاح بحسابك في وسيط تريد ستيشين لعمليات الشراء والبيع في سوق الأسهم الأمريكية", 2)).Show();
        }

        /// <summary>
        /// Called by the loader and by the Open... methods when no session is active. It re-logs in
        /// only while the persisted connection flag is set, so after Logout it does nothing.
        /// </summary>
        private void RequestReLogin()
        {
            if (!IsConnectedWithBroker())
                return;

            LoginInternally();
        }

        /// <summary>
        /// Must run on the UI thread; RefreshAccounts reaches it through MainForm.Invoke. It
        /// notifies buy/sell screens, announces the given accounts as added watchlists, updates the
        /// watchlist toolbar only when the account-name list changed, and finally rebuilds the
        /// chart overlays.
        /// </summary>
        private void ReflectAccountRefreshToTradingScreens(List<string> lstAccountsWithChangedPositions)
        {
            AccountsRefreshed();

            if (Accounts != null)
            {
                foreach (string account in lstAccountsWithChangedPositions)
                    WatchlistsService.Instance.NotifySubscribers_WatchlistAdded(account);

                // The list keeps Accounts' own order, so the comparison below also reacts when
                // only the order of the accounts changes.
                List<string> nextListAccountNames =
                    Accounts.ListAccounts.Cast<TradeStationAccountInfo>().Select(account => account.Name).ToList();
                // Example: with the stored list empty and one account "A" loaded, the counts
                // differ, so the toolbar is notified and ["A"] is stored. A later identical
                // refresh leaves the toolbar alone.
                if (NeedTootifyWatchlists(nextListAccountNames, lastSortedListAccountNames))
                {
                    WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
                    lastSortedListAccountNames = nextListAccountNames;
                }
            }
            RefreshOrdersOnAllCharts();
        }

        /// <summary>
        /// Order-sensitive list comparison that checks the counts first and then the items position
        /// by position. For example, ["A","B"] against ["B","A"] returns true, and two empty lists
        /// return false.
        /// </summary>
        private static bool NeedTootifyWatchlists(List<string> oldWatchlists, List<string> newWatchlists)
        {
            if (oldWatchlists.Count != newWatchlists.Count)
                return true;

            for (int i = 0; i < newWatchlists.Count; i++)
                if (newWatchlists[i] != oldWatchlists[i])
                    return true;

            return false;
        }

        /// <summary>
        /// Forwards the event to each registered buy/sell screen. The loop runs over a copy, so a
        /// screen can unregister during the call without breaking the enumeration.
        /// </summary>
        public void AccountsRefreshed()
        {
            var list = new List<ITradeStationBuyAndSellScreen>(Instance._TradeStationBuyAndSellScreensOpened);
            foreach (var screen in list)
                screen.AccountsRefreshed();
        }

        /// <summary>
        /// Called by RefreshAccounts on the UI thread when LoadAvailableExchanges reported a
        /// change. It forwards the event to the registered screens through a copy of the list.
        /// </summary>
        public void AvailableExchangesChanged()
        {
            var list = new List<ITradeStationBuyAndSellScreen>(Instance._TradeStationBuyAndSellScreensOpened);
            foreach (var screen in list)
                screen.AvailableExchangesChanged();
        }

        /// <summary>
        /// Forwards a confirmation-setting change to the registered screens through a copy of the
        /// list.
        /// </summary>
        public void ConfirmationOrderStateChanged()
        {
            var list = new List<ITradeStationBuyAndSellScreen>(Instance._TradeStationBuyAndSellScreensOpened);
            foreach (var screen in list)
                screen.ConfirmationOrderStateChanged();
        }

        /// <summary>
        /// Passes the same properties object to every registered screen, through a copy of the
        /// list.
        /// </summary>
        public void PropertiesChanged(TradeStationBuySellProperties updatedProperties)
        {
            var list = new List<ITradeStationBuyAndSellScreen>(Instance._TradeStationBuyAndSellScreensOpened);
            foreach (var screen in list)
                screen.PropertiesChanged(updatedProperties);
        }

        /// <summary>
        /// Loads the account data without refreshing any screens. On success it returns a new
        /// success response with no Result and discards the refresh result.
        /// </summary>
        public TradeStationResponse SignIn()
        {
            TradeStationResponse response = RefreshAccounts(false);
            if (!response.IsSuccess)
                return response;

            return new TradeStationResponse(true, null, ErrorCode.NONE);
        }

        /// <summary>
        /// The account names are captured before Dispose sets Accounts to null, so the
        /// deleted-watchlist notifications at the end can still name them.
        /// </summary>
        public void Logout()
        {
            List<string> lstAccountsWithChangedPositions =
                Accounts.ListAccounts.Cast<TradeStationAccountInfo>().Select(account => account.Name).ToList();

            // With the list emptied, the first refresh after the next login differs from it and
            // updates the toolbar again.
            lastSortedListAccountNames = new List<string>();

            MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(false);
            BrokerDataLoader.SetAsLoggedOff();
            ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker = false;
            // Screens are closed while Accounts still exists, because closing them refreshes the
            // chart overlays, which read Accounts.
            CloseTradeStationOpenedScreen();

            ChartCenterScreen.Instance.RerefreshToolbars();

            // Stops the timer, disposes the overlays and Accounts, and clears the singleton. From
            // here on Accounts is null on this object.
            Dispose();

            // Each captured account is announced as deleted, then the toolbar is notified once.
            foreach (string account in lstAccountsWithChangedPositions)
                WatchlistsService.Instance.NotifySubscribers_WatchlistDeleted(account);
            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
        }

        /// <summary>
        /// Teardown order: the timer is stopped first, so no tick starts another refresh; then the
        /// chart overlays and the account cache are released. Clearing _Instance makes the next
        /// Instance access build a new service.
        /// </summary>
        public void Dispose()
        {
            DisposeAutoRefresh();
            DisposeOrdersOnChart();
            Accounts.Dispose();
            Accounts = null;
            _Instance = null;
        }

        /// <summary>
        /// Iterates over a copy of the keys, because the loop assigns dictionary values and
        /// changing a Dictionary while enumerating it directly throws. The map is then replaced
        /// with an empty one.
        /// </summary>
        public void DisposeOrdersOnChart()
        {
            foreach (string windowGUID in new List<string>(_OrdersOnChart.Keys))
            {
                _OrdersOnChart[windowGUID].Dispose();
                _OrdersOnChart[windowGUID] = null;
            }
            _OrdersOnChart = new Dictionary<string, PositionsAndOrdersOnChartControl>();
        }

        /// <summary>
        /// Closes the registered buy/sell screens, refreshes the chart overlays, and closes each
        /// trading window that currently exists.
        /// </summary>
        public void CloseTradeStationOpenedScreen()
        {
            CloseAllBuyAndSellScreens();
            RefreshOrdersOnAllCharts();

            if (TradeStationFloatingBuySellDialog.Instance != null)
                TradeStationFloatingBuySellDialog.Instance.Close();
            if (TradeStationMyPortfolioScreen._Instance != null)
                TradeStationMyPortfolioScreen._Instance.Close();
            if (TradeStationMyOrdersScreen._Instance != null)
                TradeStationMyOrdersScreen._Instance.Close();
            if (BrokerSmartOrdersCenterScreen._Instance != null)
                BrokerSmartOrdersCenterScreen._Instance.Close();
            if (TradeStationAccountBalanceScreen._Instance != null)
                TradeStationAccountBalanceScreen._Instance.Close();
        }

	    /// <summary>
	    /// Uses a copy of the list, because CloseScreen can unregister the screen while the loop is
	    /// running.
	    /// </summary>
	    private void CloseAllBuyAndSellScreens()
        {
            var list = new List<ITradeStationBuyAndSellScreen>(Instance._TradeStationBuyAndSellScreensOpened);
            foreach (var screen in list)
            {
                screen.CloseScreen();
            }
        }

		#endregion

		#region Refresh accounts

        /// <summary>
        /// Loads the accounts, then, when at least one exists, their balances, positions, orders
        /// and available exchanges, in that order. The first failed response is returned at once,
        /// and the auto-refresh timer is then left as it was. On success the screens are updated
        /// when asked, the timer is restarted, and the last response (exchanges, or accounts when
        /// there are none) is returned.
        /// </summary>
        public TradeStationResponse RefreshAccounts(bool needToRefreshScreens = true)
        {
            TradeStationResponse response = BrokerDataLoader.UpdateAccountsFromServer();
            if (!response.IsSuccess)
                return response;

            // Accounts is checked before each load because Dispose can set it to null while this
            // method runs on a worker thread.
            if (Accounts != null)
                Accounts.LoadAccounts((Dictionary<string, TradeStationAccountInfo>)response.Result);

            List<string> accounts = new List<string>();

            if ((Accounts != null) && (Accounts.Count > 0))
            {
                // The account keys from the first load are reused for the four later requests, so
                // all of them query the same set of accounts.
                accounts = Accounts.GetAccountsKeys();

                response = BrokerDataLoader.UpdateAccountsBalancesFromServer(accounts);
                if (!response.IsSuccess)
                    return response;

                if (Accounts != null)
                    Accounts.LoadBalances((Dictionary<string, TradeStationAccountBalanceInfo>)response.Result);

                response = BrokerDataLoader.UpdateAccountsPositionsFromServer(accounts);
                if (!response.IsSuccess)
                    return response;

                // Starts empty, so with Accounts gone no account is reported as having changed
                // positions.
                List<string> accountsWithChangedPositions = new List<string>();
                if (Accounts != null)
                    Accounts.LoadPositions((Dictionary<string, Dictionary<string, TradeStationPositionInfo>>)response.Result, out accountsWithChangedPositions);

                response = BrokerDataLoader.UpdateAccountsOrdersFromServer(accounts);
                if (!response.IsSuccess)
                    return response;

                if (Accounts != null)
                    Accounts.LoadOrders((Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>>)response.Result);

                response = BrokerDataLoader.RequestAvailableExchangesFromServer();
                if (!response.IsSuccess)
                    return response;

                bool availableExchangesChanged = false;
                if (Accounts != null)
                    availableExchangesChanged = Accounts.LoadAvailableExchanges((Dictionary<string, TradeStationAvailableExchangeInfo>)response.Result);

                // Invoke waits until the UI thread has updated screens, watchlists and charts
                // before the refresh continues.
                if (needToRefreshScreens)
                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(
                        delegate { ReflectAccountRefreshToTradingScreens(accountsWithChangedPositions); }));

                // Exchange changes are forwarded only when LoadAvailableExchanges reported a
                // difference.
                if (availableExchangesChanged)
                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AvailableExchangesChanged));
            }

            // Invoked on the UI thread so the WinForms timer belongs to it. Rebuilding the timer
            // after each successful refresh also restarts its countdown.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(StartAutoRefresh));

            return response;
        }

        /// <summary>
        /// Works on the existing _Instance field directly, so a service must already exist when
        /// this is called.
        /// </summary>
        public static void Start()
        {
            _Instance.StartAutoRefresh();
        }

        /// <summary>
        /// Any previous timer is released first, so at most one timer from this method drives
        /// refreshes. Example: RefreshIntervalInSeconds 5 gives Interval 5000 ms.
        /// </summary>
        public void StartAutoRefresh()
        {
            DisposeAutoRefresh();

            _AutoRefreshTimer = new System.Windows.Forms.Timer();
            _AutoRefreshTimer.Enabled = true;
            _AutoRefreshTimer.Interval = 1000 * RefreshIntervalInSeconds;
            _AutoRefreshTimer.Tick += _AutoRefreshTimer_Tick;
        }

        /// <summary>
        /// Disables the timer and detaches the handler, then drops the reference. StartAutoRefresh
        /// builds a new timer instead of reusing this one.
        /// </summary>
        private void DisposeAutoRefresh()
        {
            if (_AutoRefreshTimer != null)
            {
                _AutoRefreshTimer.Enabled = false;
                _AutoRefreshTimer.Tick -= _AutoRefreshTimer_Tick;
                _AutoRefreshTimer = null;
            }
        }

        /// <summary>
        /// Runs on the UI thread. While logged in, it starts RefreshAccounts on a worker thread
        /// with screen refresh turned on. Only a RefreshTokenExpired failure is reported, through
        /// ShowErrorMessage, which stops the timer and starts Login. Other failures are silent
        /// until the next tick.
        /// </summary>
        private void _AutoRefreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (IsLoggedIn())
                {
                    RefreshAccountsDelegate retryToLoad = RefreshAccounts;
                    retryToLoad.BeginInvoke(true, new AsyncCallback(delegate(IAsyncResult ar)
                        {
                            // EndInvoke runs inside the completion callback on the worker side and
                            // collects the RefreshAccounts response.
                            TradeStationResponse response = retryToLoad.EndInvoke(ar);
                            if ((response != null) && (!response.IsSuccess) && (response.ErrorCode == ErrorCode.RefreshTokenExpired))
                                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                                {
                                    ShowErrorMessage(TcAppSharedMethods.MainForm, response);
                                }));
                        }), null);
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions raised while starting the asynchronous refresh on the UI
                // thread.
                ServerLogger.Instance.LogError(ex);
            }
        }

		#endregion

		#region Refresh portfolios as watchlists

        /// <summary>
        /// Returns 0 after logout, when Accounts is null.
        /// </summary>
        public int GetPortfoliosCount()
        {
            if (Accounts == null)
                return 0;
            
            return Accounts.Count;
        }

        /// <summary>
        /// Builds one watchlist per account, using the account name as ID and the portfolio name as
        /// display name. It returns an empty list while the connection flag is off. Symbols are set
        /// only when the account holds at least one.
        /// </summary>
        public List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
        {
            List<UserWatchlistInfo> result = new List<UserWatchlistInfo>();
            if (!ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker)
                return result;

            foreach (TradeStationAccountInfo accountInfo in Instance.Accounts.ListAccounts)
            {
                UserWatchlistInfo watchlistInfo = new UserWatchlistInfo();
                watchlistInfo.ID = accountInfo.Name;
                watchlistInfo.Name = GetPortfolioName(accountInfo.Name);

                List<string> symbols = Instance.Accounts.GetSymbols(accountInfo.Name);
                if (symbols != null && symbols.Count > 0)
                {
                    watchlistInfo.Symbols = symbols;
                }

                result.Add(watchlistInfo);
            }

            return result;
        }

        /// <summary>
        /// Symbols of one account, read from the local cache.
        /// </summary>
        public List<string> GetPortfolioSymbols(string accountName)
        {
            return Accounts.GetSymbols(accountName);
        }

        /// <summary>
        /// Returns the name unchanged when the account is known. Otherwise it returns the first
        /// loaded account, or the original name when there is none. Example: "X" is unknown and the
        /// first account is "A1", so the result is "A1".
        /// </summary>
        public string InValidateAccountName(string accountName)
        {
            if (Accounts.GetAccountInfo(accountName) == null)
            {
                string firstValidAccountName = Accounts.GetFirstAccountName();
                if (!string.IsNullOrEmpty(firstValidAccountName))
                    accountName = firstValidAccountName;
            }
            return accountName;
        }

        /// <summary>
        /// Returns null when Accounts is null. IsBrokerWatchlist treats that null as "not a broker
        /// watchlist".
        /// </summary>
        public string GetPortfolioName(string accountName)
        {
            if (Accounts == null)
                return null;
            
            return Accounts.GetName(accountName);
        }

		#endregion

        /// <summary>
        /// Broker display name, taken from the translation table.
        /// </summary>
        public string GetBrokerName()
        {
            return TcTextTranslation.ArabizingFormText("تريد ستيشين", 23);
        }

        /// <summary>
        /// True only for Buy or SellShort orders that are neither StopMarketOrder nor
        /// MarketOnClose. Examples: Buy Limit gives true, Sell Limit gives false, SellShort
        /// StopMarketOrder gives false.
        /// </summary>
        public bool IsTakeProfitAndStopAreAllowed(TradeStationOrderInfo orderInfo)
        {
            bool isBuyAction = (orderInfo.TradeAction == TradeStationOrderAction.Buy);
            bool isMarketOnCloseOrder = (orderInfo.OrderType == TradeStationOrderType.MarketOnClose);
            bool isStopOrder = (orderInfo.OrderType == TradeStationOrderType.StopMarketOrder);
            bool isAllowedForTakeProfitOrStop = isBuyAction ||
                                   (orderInfo.TradeAction == TradeStationOrderAction.SellShort);

            return !(isStopOrder || isMarketOnCloseOrder) && isAllowedForTakeProfitOrStop;
        }

        /// <summary>
        /// An order without an id has not been placed yet. Resubmitted orders have OrderId set to
        /// null, so they count as new.
        /// </summary>
        public bool IsNewOrder(TradeStationOrderInfo order)
        {
            return string.IsNullOrEmpty(order.OrderId);
        }

        /// <summary>
        /// Example: price 10.5 and quantity 100 give 1050.
        /// </summary>
        public double GetOrderValue(double price, int quantity)
        {
            return (price * quantity);
        }

        /// <summary>
        /// Commission is added for Buy and BuyToCover and subtracted for every other action.
        /// Example: order value 1050 and commission 5 give 1055 for Buy and 1045 for Sell.
        /// </summary>
        public double GetOrderTotalValue(TradeStationOrderAction action, double orderValue, double commissionValue)
        {
            if (action == TradeStationOrderAction.Buy || action == TradeStationOrderAction.BuyToCover)
                return (orderValue + commissionValue);

            return (orderValue - commissionValue);
        }

        /// <summary>
        /// The saved account name, passed through InValidateAccountName, so a name that no longer
        /// exists falls back to the first loaded account.
        /// </summary>
        public string LastUsedAccountName
        {
            get
            {
                string lastUsedAccountName = ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.LastUsedAccountName;
                return InValidateAccountName(lastUsedAccountName);
            }
        }

        /// <summary>
        /// The stored symbol is replaced only when it is null or empty. In that case the first
        /// company in the default watchlist's market is used when one exists; otherwise the empty
        /// value is returned.
        /// </summary>
        public string GetDefaultSymbol()
        {
            if (string.IsNullOrEmpty(lastDefaultSymbol))
            {
                var defaultWatchlistId = WatchlistsService.Instance.GetDefaultWatchlistID();

                if (!string.IsNullOrEmpty(defaultWatchlistId))
                {
                    string firstCompanySymbolInMarket =
                        MarketsInfoService.Instance.GetFirstCompanySymbolInMarket(defaultWatchlistId, true);
                    if (!String.IsNullOrEmpty(firstCompanySymbolInMarket))
                        lastDefaultSymbol = firstCompanySymbolInMarket;
                }
            }
            return lastDefaultSymbol;
        }

        /// <summary>
        /// Storing null or empty makes the next GetDefaultSymbol call look up a symbol from the
        /// default watchlist.
        /// </summary>
        public void SetDefaultSymbol(string symbol)
        {
		    lastDefaultSymbol = symbol;
        }

        /// <summary>
        /// هل النسخة المعطاة من المنصة تدعم خاصية إدخال أمر بيع من المحفظة مباشرة 
        /// مع إظهار أسم الشركة و العدد و السعر المناسب
        /// </summary>
        public bool CanSellStock(string companySymbol, string accountName)
        {
            return true;
        }

        /// <summary>
        /// Stops are reported as supported for this broker without any further check.
        /// </summary>
        public bool IsAddStopSupported()
        {
            return true;
        }

        /// <summary>
        /// هل الشركة مسموح التداول بها أو لا
        /// </summary>
        public bool IsCompanyIsAllowedToTrade(string symbol)
        {
            CompanyRowInfo currCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (currCompanyInfo == null)
                return false;

            string accountMarket = Instance.Accounts.GetAccountMarket(LastUsedAccountName);

            // بما أنو تريد ستيشين وسيط ما بيسمح بتداول المؤشرات ولا الأسواق المختلفة عن سوق الحساب الممنوح
            bool allowTrade = true;
            bool isIndex = (currCompanyInfo.IsIndex == "IN");
            bool isInMarket = (currCompanyInfo.Market.Abrv == accountMarket);
            if (isIndex || !isInMarket)
            {
                allowTrade = false;
            }
            return allowTrade;
        }

        /// <summary>
        /// Returns true whatever symbol is passed.
        /// </summary>
        public bool IsAllowToAddStop(string symbol)
        {
            return true;
        }

        /// <summary>
        /// Broker watchlists use account names as IDs, so the ID counts as a broker watchlist when
        /// an account of that name has a portfolio name.
        /// </summary>
        public bool IsBrokerWatchlist(string watchListId)
        {
            if (string.IsNullOrEmpty(watchListId))
                return false;

            var accountID = watchListId;
            if (string.IsNullOrEmpty(accountID))
                return false;

            return (GetPortfolioName(accountID) != null);
        }

        /// <summary>
        /// حالة الاتصال مع السيرفر
        /// </summary>
        public bool IsConnectedWithBroker()
        {
            return ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker;
        }

        /// <summary>
        /// حالة تسجيل الدخول للوسيط
        /// </summary>
        public bool IsLoggedIn()
        {
            return BrokerDataLoader.IsLoggedIn();
        }

        /// <summary>
        /// Server base address, as reported by the loader.
        /// </summary>
        public string GetBrokerBaseUrl()
        {
            return BrokerDataLoader.BaseUrl;
        }

        /// <summary>
        /// Fixed answer for this broker: cookies are to be kept on disconnect.
        /// </summary>
        public bool NeedMaintainRestCookiesOnDisconnect()
        {
            return true;
        }

        /// <summary>
        /// Reports the saved setting, not whether the toolbar window is currently open.
        /// </summary>
        public bool IsBuySellTapeIsVisible()
        {
            return ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ShowBuySellFloatingToolbar;
        }

        /// <summary>
        /// الدوك بانل المحدد حالياً بحسب النافذة المحددة
        /// </summary>
        public TickerChartDocking.Docking.DockPanel GetActiveDockPanel(Form parent)
        {
            if (LastParent(parent) is ChartCenterScreen)
                return ChartCenterScreen.Instance.central_dock_panel;
            else
                return TcAppSharedMethods.MainForm_DockPanel;
        }

        /// <summary>
        /// A docked content window resolves to the form that hosts its DockPanel, in a single step.
        /// Other forms follow Owner links up to the top. Example: a dialog owned by form B, where B
        /// has no owner, resolves to B.
        /// </summary>
        public Form LastParent(Form parent)
        {
            Form currentForm = parent;
            if (currentForm is TCDockContent)
                return ((TCDockContent)currentForm).DockPanel.FindForm();

            // Until we get to the Main Form
            while (currentForm.Owner != null)
                currentForm = currentForm.Owner;

            return currentForm;
        }

        /// <summary>
        /// Built once per service instance and then reused.
        /// </summary>
        public cls_CurrencyInfo GetCurrentCurrency()
        {
            // بما أنو ما في دعم لاختيار نوع العملة في تريد ستيشين فبنعتمد دولار أمريكي دائما
            if (currentCurrency == null)
            {
                currentCurrency = new cls_CurrencyInfo(TradeStationCurrencyType.USD,
                    TcTextTranslation.ArabizingFormText("A", 29),
                    TcTextTranslation.ArabizingFormText("U.S. Dollar", 100), "USD");
            }
            return currentCurrency;
        }

        #region Translate TradeStation Properties to Arabic
        /// <summary>
        /// Long maps to the buy text and Short to the short-sell text; any other value falls back
        /// to the Long text.
        /// </summary>
        public static string TranslatePositionLongShort(TradeStationLongShort longShort)
        {
            switch (longShort)
            {
                case TradeStationLongShort.Long:
                    return TcTextTranslation.ArabizingFormText("شراء", 37);
                case TradeStationLongShort.Short:
                    return TcTextTranslation.ArabizingFormText("بيع قصير", 38);
                default:
                    return TcTextTranslation.ArabizingFormText("شراء", 37);
            }
        }

        /// <summary>
        /// Maps each duration to its translated label; unknown values fall back to the DayOrder
        /// label.
        /// </summary>
        public static string TranslateDuration(TradeStationAddOrderDuration addOrder)
        {
            switch (addOrder)
            {
                case TradeStationAddOrderDuration.DayOrder:
                    return TcTextTranslation.ArabizingFormText("طوال اليوم", 8);
                case TradeStationAddOrderDuration.GoodThroughClose:
                    return TcTextTranslation.ArabizingFormText("حتى الإغلاق", 9);
                case TradeStationAddOrderDuration.GoodThroughTime:
                    return TcTextTranslation.ArabizingFormText("جيد حتى الوقت", 10);
                case TradeStationAddOrderDuration.ThroughGTC:
                    return TcTextTranslation.ArabizingFormText("جيد حتى الإلغاء", 11);
                case TradeStationAddOrderDuration.GTCPreMarket:
                    return TcTextTranslation.ArabizingFormText("جيد حتى الإلغاء / قبل الإفتتاح", 12);
                case TradeStationAddOrderDuration.GTCPostMarket:
                    return TcTextTranslation.ArabizingFormText("جيد حتى الإلغاء / بعد الإغلاق", 13);
                case TradeStationAddOrderDuration.GTDWithDate:
                    return TcTextTranslation.ArabizingFormText("جيد حتى التاريخ", 14);
                case TradeStationAddOrderDuration.CloseTheMarket:
                    return TcTextTranslation.ArabizingFormText("إغلاق السوق", 15);
                case TradeStationAddOrderDuration.GoodAfterTime_PreMarket:
                    return TcTextTranslation.ArabizingFormText("جيد بعد الوقت/قبل الإفتتاح", 16);
                case TradeStationAddOrderDuration.GoodAfterTime_PostMarket:
                    return TcTextTranslation.ArabizingFormText("جيد بعد الوقت/بعد الإغلاق", 17);
                case TradeStationAddOrderDuration.StandardOrder:
                    return TcTextTranslation.ArabizingFormText("أمر عادي", 18);
                case TradeStationAddOrderDuration.OneCancelsTheOther:
                    return TcTextTranslation.ArabizingFormText("أحدهما يلغي الآخر", 19);
                case TradeStationAddOrderDuration.Bracket:
                    return TcTextTranslation.ArabizingFormText("أمر المجموعة", 20);
                default:
                    return TcTextTranslation.ArabizingFormText("طوال اليوم", 8);
            }
        }

        /// <summary>
        /// None, Amount and Percent each have a label; unknown values fall back to the None label.
        /// </summary>
        public static string TranslateTrailingStop(TradeStationTrailingStop trailingStop)
        {
            switch (trailingStop)
            {
                case TradeStationTrailingStop.None:
                    return TcTextTranslation.ArabizingFormText("بدون", 24);
                case TradeStationTrailingStop.Amount:
                    return TcTextTranslation.ArabizingFormText("قيمة محددة", 25);
                case TradeStationTrailingStop.Percent:
                    return TcTextTranslation.ArabizingFormText("نسبة محددة", 26);
                default:
                    return TcTextTranslation.ArabizingFormText("بدون", 24);
            }
        }

        /// <summary>
        /// Buy, Sell, BuyToCover and SellShort each have a label; unknown values fall back to the
        /// Buy label.
        /// </summary>
        public static string TranslateOrderAction(TradeStationOrderAction action)
        {
            switch (action)
            {
                case TradeStationOrderAction.Buy:
                    return TcTextTranslation.ArabizingFormText("شراء", 0);
                case TradeStationOrderAction.Sell:
                    return TcTextTranslation.ArabizingFormText("بيع", 1);
                case TradeStationOrderAction.BuyToCover:
                    return TcTextTranslation.ArabizingFormText("شراء لتغطية البيع القصير", 22);
                case TradeStationOrderAction.SellShort:
                    return TcTextTranslation.ArabizingFormText("بيع قصير", 21);
                default:
                    return TcTextTranslation.ArabizingFormText("شراء", 0);
            }
        }

        /// <summary>
        /// Four order types have labels; unknown types fall back to the Market label.
        /// </summary>
        public static string TranslateOrderType(TradeStationOrderType orderType)
        {
            switch (orderType)
            {
                case TradeStationOrderType.Market:
                    return TcTextTranslation.ArabizingFormText("سوق", 4);
                case TradeStationOrderType.Limit:
                    return TcTextTranslation.ArabizingFormText("محدد", 5);
                case TradeStationOrderType.StopMarketOrder:
                    return TcTextTranslation.ArabizingFormText("توقف", 6);
                case TradeStationOrderType.MarketOnClose:
                    return TcTextTranslation.ArabizingFormText("سوق عند الإغلاق", 7);
                default:
                    return TcTextTranslation.ArabizingFormText("سوق", 4);
            }
        }

        /// <summary>
        /// The checks run in a fixed order, so a status that matches more than one category gets
        /// the first matching label. Conditional is tested before the Accounts category helpers,
        /// and a status that matches none of them is shown as active.
        /// </summary>
        public static string TranslateOrderStatus(TradeStationOrderStatus orderStatus)
        {
            if (orderStatus == TradeStationOrderStatus.Conditional)
            {
                return TcTextTranslation.ArabizingFormText("شرطي", 34);
            }
            if (Instance.Accounts.IsActiveOrder(orderStatus))
            {
                return TcTextTranslation.ArabizingFormText("نشط", 62);
            }
            if (Instance.Accounts.IsInactiveOrder(orderStatus))
            {
                return TcTextTranslation.ArabizingFormText("غير نشط", 32);
            }
            if (Instance.Accounts.IsFilledOrder(orderStatus))
            {
                return TcTextTranslation.ArabizingFormText("مفعل", 33);
            }
            if (Instance.Accounts.IsCancelledOrder(orderStatus))
            {
                return TcTextTranslation.ArabizingFormText("ملغى", 63);
            }
            if (Instance.Accounts.IsRejectedOrder(orderStatus))
            {
                return TcTextTranslation.ArabizingFormText("مرفوض", 64);
            }
            return TcTextTranslation.ArabizingFormText("نشط", 62);
        }

        /// <summary>
        /// Cancelled and Closed share the closed label. Received and unknown values both get the
        /// received label.
        /// </summary>
        public static string TranslateOrderStatusFilter(
            TradeStationOrderStatusFilter orderStatusFilter)
        {
            switch (orderStatusFilter)
            {
                case TradeStationOrderStatusFilter.All:
                    return TcTextTranslation.ArabizingFormText("المكل", 31);
                case TradeStationOrderStatusFilter.Active:
                    return TcTextTranslation.ArabizingFormText("نشط", 32);
                case TradeStationOrderStatusFilter.Filled:
                    return TcTextTranslation.ArabizingFormText("مفعل", 33);
                case TradeStationOrderStatusFilter.Cancelled:
                case TradeStationOrderStatusFilter.Closed:
                    return TcTextTranslation.ArabizingFormText("مغلق", 35);
                case TradeStationOrderStatusFilter.Received:
                    return TcTextTranslation.ArabizingFormText("تم الاستقبال", 30);
                default:
                    return TcTextTranslation.ArabizingFormText("تم الاستقبال", 30);
            }
        }

        /// <summary>
        /// Cash and Margin have labels; unknown types fall back to the Cash label.
        /// </summary>
        public static string TranslateAccountType(TradeStationAccountType accountType)
        {
            switch (accountType)
            {
                case TradeStationAccountType.Cash:
                    return TcTextTranslation.ArabizingFormText("نقدي", 28);
                case TradeStationAccountType.Margin:
                    return TcTextTranslation.ArabizingFormText("هامشي", 29);
                default:
                    return TcTextTranslation.ArabizingFormText("نقدي", 28);
            }
        }

        /// <summary>
        /// Maps account states to translated labels. CloseOnly and unknown values share the
        /// received label.
        /// </summary>
        public static string TranslateAccountStatus(TradeStationAccountStatus accountStatus)
        {
            switch (accountStatus)
            {
                case TradeStationAccountStatus.CloseOnly:
                    return TcTextTranslation.ArabizingFormText("تم الاستقبال", 30);
                case TradeStationAccountStatus.Active:
                    return TcTextTranslation.ArabizingFormText("نشط", 32);
                case TradeStationAccountStatus.MustSell:
                    return TcTextTranslation.ArabizingFormText("يجب البيع", 37);
                case TradeStationAccountStatus.Suspended:
                    return TcTextTranslation.ArabizingFormText("معلق", 33);
                case TradeStationAccountStatus.Disabled:
                    return TcTextTranslation.ArabizingFormText("معطل", 34);
                case TradeStationAccountStatus.PendingClose:
                    return TcTextTranslation.ArabizingFormText("إغلاق معلق", 35);
                case TradeStationAccountStatus.Cancelled:
                    return TcTextTranslation.ArabizingFormText("ملغى", 36);
                case TradeStationAccountStatus.Closed:
                    return TcTextTranslation.ArabizingFormText("مغلق", 31);
                default:
                    return TcTextTranslation.ArabizingFormText("تم الاستقبال", 30);
            }
        }
        #endregion

        /// <summary>
        /// Without a session it starts a re-login on a worker thread and returns. If the active
        /// panel already shows a buy/sell screen that is not disposed, that screen is switched to
        /// Buy with the given quantity. Otherwise a new Buy order is built, with the price string
        /// as its limit price when one is given, and a new screen is opened.
        /// </summary>
        public void OpenBuyScreen(Form parent,string symbol, string price, int quantity)
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }
            
            DockPanel activatePanel = GetActiveDockPanel(parent);
            if (activatePanel == null)
                return;
            if (
                        (activatePanel.ActiveContent is TradeStationBuyAndSellScreen)
                        && (!(activatePanel.ActiveContent as TradeStationBuyAndSellScreen).IsDisposed))
            {
                (activatePanel.ActiveContent as TradeStationBuyAndSellScreen)
                    .ChangeOrderAction(TradeStationOrderAction.Buy, false, quantity);
            }
            else
            {
                TradeStationOrderInfo orderInfo = CreateNewOrder(TradeStationOrderAction.Buy, symbol, quantity);
                if (!string.IsNullOrEmpty(price))
                    orderInfo.LimitPrice = ConversionUtils.ToDouble(price);
                OpenBuySellScreen(parent, null, orderInfo);
            }
        }

        /// <summary>
        /// Same flow as OpenBuyScreen, but with the Sell action. An active buy/sell screen in the
        /// panel is switched to Sell instead of a new one being opened.
        /// </summary>
        public void OpenSellScreen(Form parent,string symbol, string price, int quantity)
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }
            DockPanel activatePanel = GetActiveDockPanel(parent);
            if (activatePanel == null)
                return;

            if (activatePanel.ActiveContent is TradeStationBuyAndSellScreen)
            {
                (activatePanel.ActiveContent as TradeStationBuyAndSellScreen)
                    .ChangeOrderAction(TradeStationOrderAction.Sell, false, quantity);
            }
            else
            {
                TradeStationOrderInfo orderInfo = CreateNewOrder(TradeStationOrderAction.Sell, symbol, quantity);
                if (!string.IsNullOrEmpty(price))
                    orderInfo.LimitPrice = ConversionUtils.ToDouble(price);
                OpenBuySellScreen(parent, null, orderInfo);
            }
        }

        #region Buy and Sell

        /// <summary>
        /// Opens a docked, non-edit buy/sell screen for the order. A null or empty account name
        /// falls back to LastUsedAccountName. The dock panel and parent form are resolved from the
        /// given parent.
        /// </summary>
        public void OpenBuySellScreen(Form parent, string accountName,  TradeStationOrderInfo orderInfo)
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            if (string.IsNullOrEmpty(accountName))
                accountName = LastUsedAccountName;

            TradeStationBuyAndSellScreenParams screenParams = new TradeStationBuyAndSellScreenParams();
            screenParams.AccountName = accountName;
            screenParams.EditMode = false;
            screenParams.OrderInfo = orderInfo;
            screenParams.DockPanel = GetActiveDockPanel(parent);
            // Transparent is the AutoLinkColor that gets assigned to new buy/sell screens.
            screenParams.AutoLink = TickerChartDocking.Docking.AutoLinkColor.Transparent;
            screenParams.ParentForm = LastParent(parent);
            // Under the chart center the screen is limited to floating.
            if (screenParams.ParentForm is ChartCenterScreen)
                screenParams.DockAreas = TickerChartDocking.Docking.DockAreas.Float;

            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        // Create Update order from my order
        private TradeStationOrderInfo CreateUpdateOrderInfoFromMyOrder(TradeStationMyOrderInfo orderInfo)
        {
            CompanyRowInfo currCompanyInfo =
                MarketsInfoService.Instance.GetCompanyInfo(orderInfo.Symbol);
            if (currCompanyInfo == null)
                return null;

            TradeStationOrderInfo newOrderInfo = new TradeStationOrderInfo();

            newOrderInfo.OrderId = orderInfo.OrderID;
            newOrderInfo.AccountName = orderInfo.AccountName;

            newOrderInfo.LimitPrice = orderInfo.LimitPrice;
            // Example: a stored StopPrice of -3.2 becomes 3.2.
            newOrderInfo.StopPrice = Math.Abs(orderInfo.StopPrice);
            newOrderInfo.OrderType = orderInfo.Type;
            newOrderInfo.Quantity = orderInfo.Quantity;
            newOrderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;
            newOrderInfo.TradeAction = orderInfo.Action;

            newOrderInfo.TrailingStopType = orderInfo.TrailingStopType;

            newOrderInfo.UseTakeProfit = orderInfo.UseTakeProfit;
            newOrderInfo.TakeProfitPrice = orderInfo.TakeProfitPrice;
            newOrderInfo.TakeProfitOrderId = orderInfo.TakeProfitOrderId;

            newOrderInfo.UseStopLoss = orderInfo.UseStopLoss;
            newOrderInfo.StopLossPrice = orderInfo.StopLossPrice;
            newOrderInfo.StopLossOrderId = orderInfo.StopLossOrderId;

            newOrderInfo.Duration = orderInfo.DurationType;
            newOrderInfo.GTDDate = orderInfo.GoodTillDate;

            if (orderInfo.TrailingStopType == TradeStationTrailingStop.Amount)
                newOrderInfo.TrailingStopAmount = orderInfo.TrailingStop.Amount;
            else if (orderInfo.TrailingStopType == TradeStationTrailingStop.Percent)
                newOrderInfo.TrailingStopPercent = orderInfo.TrailingStop.Percent;
            
            return newOrderInfo;
        }

        /// <summary>
        /// Opens a modal edit dialog and returns its result. It returns Cancel without a dialog
        /// when the order's symbol is unknown. Callers set InUpdateOrderMode on the chart overlay
        /// around this call.
        /// </summary>
        public DialogResult OpenBuySellScreenEditMode(string accountName, TradeStationMyOrderInfo orderInfo, ChartOrderType chartOrderType = ChartOrderType.BuySellLimitOrder)
        {
            TradeStationOrderInfo newOrderInfo =
                CreateUpdateOrderInfoFromMyOrder(orderInfo);
            if (newOrderInfo == null)
                return DialogResult.Cancel;

            TradeStationBuyAndSellDialog editDialog =
                new TradeStationBuyAndSellDialog(accountName, newOrderInfo, chartOrderType);
            return editDialog.ShowDialog();
        }

        /// <summary>
        /// Builds a new order from an old one and opens it in a normal buy/sell screen. OrderId is
        /// null, so IsNewOrder treats it as new. The linked take-profit and stop-loss ids are not
        /// copied, and the quantity is made positive; for example -100 becomes 100.
        /// </summary>
        public void OpenBuySellScreenResubmitMode(Form parent, string accountName, TradeStationMyOrderInfo orderInfo)
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            CompanyRowInfo currCompanyInfo =
                MarketsInfoService.Instance.GetCompanyInfo(orderInfo.Symbol);
            if (currCompanyInfo == null)
                return;

            TradeStationOrderInfo newOrderInfo = new TradeStationOrderInfo();
            newOrderInfo.OrderId = null;
            newOrderInfo.AccountName = orderInfo.AccountName;

            newOrderInfo.LimitPrice = orderInfo.LimitPrice;
            newOrderInfo.StopPrice = orderInfo.StopPrice;
            newOrderInfo.OrderType = orderInfo.Type;
            newOrderInfo.Quantity = Math.Abs(orderInfo.Quantity);
            newOrderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;
            newOrderInfo.TradeAction = orderInfo.Action;

            newOrderInfo.TrailingStopType = orderInfo.TrailingStopType;

            newOrderInfo.UseTakeProfit = orderInfo.UseTakeProfit;
            newOrderInfo.TakeProfitPrice = orderInfo.TakeProfitPrice;

            newOrderInfo.UseStopLoss = orderInfo.UseStopLoss;
            newOrderInfo.StopLossPrice = orderInfo.StopLossPrice;

            newOrderInfo.Duration = orderInfo.DurationType;
            newOrderInfo.GTDDate = orderInfo.GoodTillDate;

            if (orderInfo.TrailingStopType == TradeStationTrailingStop.Amount)
                newOrderInfo.TrailingStopAmount = orderInfo.TrailingStop.Amount;
            else if (orderInfo.TrailingStopType == TradeStationTrailingStop.Percent)
                newOrderInfo.TrailingStopPercent = orderInfo.TrailingStop.Percent;

            OpenBuySellScreen(parent, accountName, newOrderInfo);
        }

        /// <summary>
        /// If the active panel already shows a buy/sell screen, it is switched to a Sell stop with
        /// quantity 0. Otherwise a stop-market order is built. With a position in the last-used
        /// account, it takes the position's account and free quantity, and its action is Sell for a
        /// long position or Buy for any other. Without a position it is a plain Sell on the symbol.
        /// </summary>
        public void OpenAddStopScreen(Form parent,string symbol , string price)
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }
            DockPanel activatePanel = GetActiveDockPanel(parent);
            if (activatePanel == null)
                return;

            if (activatePanel.ActiveContent is TradeStationBuyAndSellScreen)
            {
                (activatePanel.ActiveContent as TradeStationBuyAndSellScreen)
                    .ChangeOrderAction(TradeStationOrderAction.Sell, true, 0);
            }
            else
            {
                CompanyRowInfo currCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (currCompanyInfo == null)
                    return;

                TradeStationPositionInfo positionInfo = Instance.Accounts.GetPositionInfoBySymbol(LastUsedAccountName, symbol);
                TradeStationOrderInfo newOrderInfo = new TradeStationOrderInfo();
                if (positionInfo == null)
                {
                    // AccountName stays unset here, so OpenBuySellScreen falls back to
                    // LastUsedAccountName.
                    newOrderInfo.TradeAction = TradeStationOrderAction.Sell;
                    newOrderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;
                }
                else
                {
                    newOrderInfo = CreateNewOrderFromPosition(positionInfo);
                    if (newOrderInfo == null)
                        return;

                    // Example: a Long position yields a Sell stop and a Short position yields a
                    // Buy stop.
                    newOrderInfo.TradeAction = (positionInfo.LongShort != TradeStationLongShort.Long) ? TradeStationOrderAction.Buy : TradeStationOrderAction.Sell;
                }
                // Replaces the Limit type that CreateNewOrderFromPosition sets. The price string
                // becomes the stop price instead of a limit price.
                newOrderInfo.OrderType = TradeStationOrderType.StopMarketOrder;
                if (!string.IsNullOrEmpty(price))
                    newOrderInfo.StopPrice = ConversionUtils.ToDouble(price);
                OpenBuySellScreen(parent, newOrderInfo.AccountName, newOrderInfo);
            }
        }

        /// <summary>
        /// Saves the setting, shows the menu item as checked, and opens the floating toolbar if
        /// none is open.
        /// </summary>
        public void ShowBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo
                .ShowBuySellFloatingToolbar = true;
            MDI.Instance.MainMenu.miTapeTradeStation.ItemImage =
                ObtaRia.Main.CurrentTheme.TradeStation_MainMenu_Checked;
            MDI.Instance.MainMenu.miTapeTradeStation.ItemHoverImage =
                ObtaRia.Main.CurrentTheme.TradeStation_MainMenu_Checked_MouseEnter;

            if (TradeStationFloatingBuySellDialog.Instance == null)
            {
                TradeStationFloatingBuySellDialog.GetInstance.Show();
            }
        }

        /// <summary>
        /// Clears the setting and the menu check images, then closes the floating toolbar if it is
        /// open.
        /// </summary>
        public void HideBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo
                .ShowBuySellFloatingToolbar = false;
            MDI.Instance.MainMenu.miTapeTradeStation.ItemImage = null;
            MDI.Instance.MainMenu.miTapeTradeStation.ItemHoverImage = null;

            if (TradeStationFloatingBuySellDialog.Instance != null)
            {
                TradeStationFloatingBuySellDialog.Instance.Close();
            }
        }
        #endregion

        /// <summary>
        /// Requires a live session; without one it starts a re-login on a worker thread and
        /// returns.
        /// </summary>
        public void OpenAccountBalance()
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            TradeStationAccountBalanceScreenParams screenParams = new TradeStationAccountBalanceScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        #region Not Supported Cash Transfer in TradeStation

        /// <summary>
        /// The matching IsCashTransfer...Supported methods return false for this broker.
        /// </summary>
        public void OpenCashTransferFromPortfolio()
        {
            throw new NotSupportedException();
        }

        public void OpenCashTransferBetweenPortfolios()
        {
            throw new NotSupportedException();
        }

        public void OpenCashTransferBetweenAccounts()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region My Orders & Portfolios

        /// <summary>
        /// Opens the portfolio screen when a session exists; otherwise it starts a re-login on a
        /// worker thread and returns.
        /// </summary>
        public void OpenMyPortfolio()
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            TradeStationMyPortfolioScreenParams screenParams = new TradeStationMyPortfolioScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        /// <summary>
        /// Opens the orders screen when a session exists; otherwise it starts a re-login on a
        /// worker thread and returns.
        /// </summary>
        public void OpenMyOrders()
        {
            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }
            TradeStationMyOrdersScreenParams screenParams = new TradeStationMyOrdersScreenParams();
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }
        #endregion


        #region Visual Orders and Positions

        /// <summary>
        /// في بعض الحالات اوبن ويند جيس بيطلبوا إعادة رسم الشارت
        /// لو كان بيحتوي على داني جيس و أوامر وسيط و مستويات
        /// بهالحالة بدي عند كل ريفريش لازم أعيد الرسم
        /// </summary>
        public void RefreshOrdersOnAllCharts()
        {
            if (IsInUpdateOrderMode())
                return;

            bool needRedraw = true;

            // One dragging overlay is enough to skip the rebuild, which would otherwise replace
            // the overlay under the user's drag.
            foreach (string windowGUID in _OrdersOnChart.Keys)
            {
                if (_OrdersOnChart[windowGUID].IsInDraggingState)
                {
                    needRedraw = false;
                    break;
                }
            }
            if (needRedraw)
            {
                List<ChartScreen> listChartOpened = BrokersController.GetAllOpenedChart();
                DisposeOrdersOnChart();
                foreach (ChartScreen chartScreen in listChartOpened)
                {
                    // With no accounts no overlay is created, but the redraw below still runs so
                    // the charts drop the overlays that were just disposed.
                    if (Accounts != null && Accounts.Count > 0)
                    {
                        PositionsAndOrdersOnChartControl ordersOnChart =
                            new PositionsAndOrdersOnChartControl(chartScreen);
                        // These handlers carry the chart gestures: drag to change an order, close
                        // an order, sell a position, reverse a position, and double-click.
                        ordersOnChart.OrderChanged += OrderOnChartOnOrderChanged;
                        ordersOnChart.OrderClosed += OrderOnChartOnOrderClosed;
                        ordersOnChart.SellPosition += OrderOnChartOnSellPosition;
                        ordersOnChart.PositionReversed += OrderOnChartOnPositionReversed;
                        ordersOnChart.OrderDoubleClick += OrderOnChartOnOrderDoubleClick;
                        ordersOnChart.OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
                        _OrdersOnChart.Add(chartScreen.WindowGUID, ordersOnChart);
                    }
                    chartScreen.dChartControl.ChartWinControl1.NeedRedraw();
                }
            }
        }

        /// <summary>
        /// Updates only the drawing settings of an existing overlay. Charts without an overlay are
        /// ignored.
        /// </summary>
        public void RefreshOrdersOnChart(ChartScreen chartScreen)
        {
            if (!_OrdersOnChart.ContainsKey(chartScreen.WindowGUID))
                return;

            _OrdersOnChart[chartScreen.WindowGUID].OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
        }

        /// <summary>
        /// Posted with BeginInvoke, so the rebuild runs after the current UI message has finished.
        /// </summary>
        public void NewChartOpened(ChartScreen chartScreen)
        {
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(RefreshOrdersOnAllCharts));
        }

        /// <summary>
        /// Disposes the chart's overlay and removes its entry. Charts that have no overlay are
        /// ignored.
        /// </summary>
        public void ChartRemoved(ChartScreen chartScreen)
        {
            if (_OrdersOnChart.ContainsKey(chartScreen.WindowGUID))
            {
                _OrdersOnChart[chartScreen.WindowGUID].Dispose();
                _OrdersOnChart[chartScreen.WindowGUID] = null;
                _OrdersOnChart.Remove(chartScreen.WindowGUID);
            }
        }

        /// <summary>
        /// True while any overlay is marked as being edited. RefreshOrdersOnAllCharts uses it to
        /// leave overlays untouched during an edit.
        /// </summary>
        private bool IsInUpdateOrderMode()
        {
            foreach (PositionsAndOrdersOnChartControl ordersOnChart in _OrdersOnChart.Values)
            {
                if (ordersOnChart.InUpdateOrderMode)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the trading permission and the session first. An order tag is edited on a clone
        /// in the modal edit dialog, with the chart's overlay marked as being updated. Any other
        /// non-null tag is cast to a position and opens a new Sell order for the position's free
        /// quantity.
        /// </summary>
        private void OrderOnChartOnOrderDoubleClick(ChartScreen chartScreen, ChartOrderType chartOrderType, object tag)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, AuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, chartScreen, unAuthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            if (tag == null)
                return;

            if (tag.GetType() == typeof(TradeStationMyOrderInfo))
            {
                TradeStationMyOrderInfo orderInfo = (TradeStationMyOrderInfo)tag;

                // نعمل نسخة من خواصلا و نمررلا الشاشة حتى ما يتغير عنا بالأصل
                TradeStationMyOrderInfo cloneOrderInfo = (TradeStationMyOrderInfo)ObjectUtils.CloneObject(orderInfo);
                // While the flag is set, refreshes triggered during the dialog leave the overlays
                // alone. The modal dialog blocks this call until it closes.
                _OrdersOnChart[chartScreen.WindowGUID].InUpdateOrderMode = true;
                OpenBuySellScreenEditMode(orderInfo.AccountName, cloneOrderInfo, chartOrderType);
                _OrdersOnChart[chartScreen.WindowGUID].InUpdateOrderMode = false;
                // Refreshes suppressed while the dialog was open are made up for here.
                RefreshOrdersOnAllCharts();
            }
            else
            {
                TradeStationPositionInfo positionInfo = (TradeStationPositionInfo)tag;
                // New order
                TradeStationOrderInfo orderInfo = CreateNewOrderFromPosition(positionInfo);
                if (orderInfo == null)
                    return;

                OpenBuySellScreen(chartScreen, positionInfo.AccountName, orderInfo);
            }
        }

        #region Trading Helper Methods

        /// <summary>
        /// Builds a BuyToCover limit order on the position's account and symbol. The quantity is
        /// the positive value of the account's maximum buy-to-cover quantity. Returns null for an
        /// unknown symbol.
        /// </summary>
        public TradeStationOrderInfo CreateBuyToCoverOrderFromPosition(TradeStationPositionInfo position)
        {
            CompanyRowInfo currCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);
            if (currCompanyInfo == null)
                return null;

            TradeStationOrderInfo newOrderInfo = new TradeStationOrderInfo();
            newOrderInfo.OrderId = null;
            newOrderInfo.AccountName = position.AccountName;
            newOrderInfo.OrderType = TradeStationOrderType.Limit;
            newOrderInfo.TradeAction = TradeStationOrderAction.BuyToCover;

            newOrderInfo.Quantity = Math.Abs(Accounts.GetBuyToCoverMaxQuantity(position.AccountName, position.Symbol));
            newOrderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;

            return newOrderInfo;
        }

        /// <summary>
        /// Builds a Sell limit order for the position's free quantity, made positive; for example,
        /// a free quantity of -50 gives 50. Returns null for an unknown symbol.
        /// </summary>
        public TradeStationOrderInfo CreateNewOrderFromPosition(TradeStationPositionInfo position)
        {
            CompanyRowInfo currCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(position.Symbol);
            if (currCompanyInfo == null)
                return null;

            TradeStationOrderInfo newOrderInfo = new TradeStationOrderInfo();
            newOrderInfo.OrderId = null;
            newOrderInfo.AccountName = position.AccountName;
            newOrderInfo.OrderType = TradeStationOrderType.Limit;
            newOrderInfo.TradeAction = TradeStationOrderAction.Sell;
            newOrderInfo.Quantity = Math.Abs(Accounts.GetFreeQuantity(position.AccountName, position.Symbol));
            newOrderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;

            return newOrderInfo;
        }



        /// <summary>
        /// Returns null for an unknown symbol. No account is set, so the screen that opens the
        /// order uses the last-used account. The quantity is made positive; for example, -10 gives
        /// 10.
        /// </summary>
        public TradeStationOrderInfo CreateNewOrder(TradeStationOrderAction action, string symbol, int quantity)
        {
            CompanyRowInfo currCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (currCompanyInfo == null)
                return null;

            TradeStationOrderInfo newOrderInfo = new TradeStationOrderInfo();
            newOrderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;
            newOrderInfo.Quantity = Math.Abs(quantity);
            newOrderInfo.TradeAction = action;

            return newOrderInfo;
        }
        #endregion

        #region  Reverse and close position
        /// <summary>
        /// Checks the reverse permission and the session; a null tag is ignored. Otherwise the tag
        /// is cast to a position and handed to ReversePosition.
        /// </summary>
        private void OrderOnChartOnPositionReversed(ChartScreen chartScreen, ChartOrderControl chartOrder, object tag)
        {

            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingReversePositions, AuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingReversePositions, chartScreen, unAuthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            if (tag == null)
                return;

            TradeStationPositionInfo positionInfo = (TradeStationPositionInfo)tag;

            ReversePosition(chartScreen, positionInfo);
        }

        /// <summary>
        /// After permission, session and confirmation checks, the line type chooses what is
        /// deleted. A stop line deletes the linked stop-loss order and a price line deletes the
        /// linked take-profit order, each by id. Any other line deletes the main order.
        /// </summary>
        private void OrderOnChartOnOrderClosed(ChartScreen chartScreen, ChartOrderControl chartOrder, object tag)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingDeleteOrders, AuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingDeleteOrders, chartScreen, unAuthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }
            if (tag == null)
                return;

            TradeStationMyOrderInfo orderInfo = (TradeStationMyOrderInfo)tag;
            
            #region Verify
            if (MessageBoxService.ShowMessageBox(
                new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("سحب الأمر", 0), "",
                    TcTextTranslation.ArabizingFormText("هل أنت متأكد من أنك تريد سحب الأمر من أمامك؟", 42)),
                    chartScreen, false) != DialogResult.Yes)
                return;
            #endregion
            if (chartOrder.SelectedOrderType == ChartOrderType.BuySellStopOrder)
            {
                List<string> ids = new List<string>();
                ids.Add(orderInfo.StopLossOrderId);
                new TradeStationDeleteSeveralOrdersByOrdersIdsDialog(ids).ShowDialog();
            }
            else if (chartOrder.SelectedOrderType == ChartOrderType.BuySellPriceOrder)
            {
                List<string> ids = new List<string>();
                ids.Add(orderInfo.TakeProfitOrderId);
                new TradeStationDeleteSeveralOrdersByOrdersIdsDialog(ids).ShowDialog();
            }
            else
            {
                List<TradeStationMyOrderInfo> lstOrders = new List<TradeStationMyOrderInfo>();
                lstOrders.Add(orderInfo);
                new TradeStationDeleteSeveralOrdersDialog(lstOrders).ShowDialog();
            }
        }

        /// <summary>
        /// Checks the closing permission and the session; a null tag is ignored. The tag is then
        /// cast to a position, and the position is closed through ClosePosition.
        /// </summary>
        private void OrderOnChartOnSellPosition(ChartScreen chartScreen, object tag)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingClosingPosition, AuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingClosingPosition, chartScreen, unAuthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            if (tag == null)
                return;

            TradeStationPositionInfo positionInfo = (TradeStationPositionInfo)tag;

            ClosePosition(chartScreen, positionInfo);
        }

        /// <summary>
        /// ErrorCode.NONE shows nothing. Server messages show code and text. An expired refresh
        /// token stops the timer and starts Login instead of showing a dialog. Both parsing errors
        /// share one text. Anything else, including CustomMessage without a Result, opens a
        /// login-error box whose text names a lost internet connection or an unfinished broker
        /// connection. When neither applies, the text stays empty.
        /// </summary>
        public void ShowErrorMessage(IWin32Window form, TradeStationResponse response)
        {
            if (response.ErrorCode != ErrorCode.NONE)
            {
                string message = string.Empty;
                if (response.ErrorCode == ErrorCode.CustomMessage && response.Result != null)
                {               
                    message = string.Format(TcTextTranslation.ArabizingFormText("كود الخطأ: {0}\nرسالة الخطأ: {1} ", 19), ((TradeStationInvalidResponse)response.Result).StatusCode, ((TradeStationInvalidResponse)response.Result).Message);
                    new MessageFromTradeStationServerDialog(message).ShowDialog(form);
                }             
                else if (response.ErrorCode == ErrorCode.OrderCustomMessage)
                {
                    message = ((TradeStationInvaildOrderResultInfo) response.Result).Message;
                    new MessageFromTradeStationServerDialog(message).ShowDialog(form);
                }
                else if (response.ErrorCode == ErrorCode.RefreshTokenExpired)
                {
                    // The timer is stopped before Login, so further ticks do not keep hitting the
                    // expired token while the new login runs.
                    DisposeAutoRefresh();
                    Login();
                }
                else if (response.ErrorCode == ErrorCode.ParsingCustomMessageFailed)
                {
                    message = TcTextTranslation.ArabizingFormText("حدث خطأ أثناء محاولة تعديل التحميل، يرجى المحاولة مرة أخرى", 2);
                    new MessageFromTradeStationServerDialog(message).ShowDialog(form);
                }
                else if (response.ErrorCode == ErrorCode.ParsingDurationFailed)
                {
                    message = TcTextTranslation.ArabizingFormText("حدث خطأ أثناء محاولة تعديل التحميل، يرجى المحاولة مرة أخرى", 2);
                    new MessageFromTradeStationServerDialog(message).ShowDialog(form);
                }
                else
                {
                    if (!ApplicationStateService.Instance.IsConnectedToInternet)
                    {
                        message = TcTextTranslation.ArabizingFormText("لا يوجد دخول مفعل إلى الإنترنت", 0);
                    }
                    else if (!ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker)
                    {
                        message = TcTextTranslation.ArabizingFormText("التسجيل المبدئي لم يتم استكماله بصمة المشتركين", 1);
                    }
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ أثناء الدخول", 0), "", message), form, false);
                }                
            }
        }

        #region Reverse Position
        /// <summary>
        /// Carries the values from ReversePosition into its background delegate.
        /// </summary>
        private struct ReversePositionParameters
        {
            public TradeStationPositionInfo positionInfo;
            public CompanyRowInfo companyInfo;
            public TradeStationOrderInfo closeOrderInfo;
            public TradeStationOrderInfo reverseOrderInfo;

            public IWin32Window owner;
        }

        /// <summary>
        /// Builds a market order that closes the position and one that opens the opposite side for
        /// the same quantity, then asks for confirmation. On a worker thread it deletes the active
        /// orders on the symbol, confirms both orders, submits them with the two confirmation ids,
        /// and reports the result. Example: Long 100 gives Sell 100 followed by SellShort 100;
        /// Short 100 gives BuyToCover 100 followed by Buy 100.
        /// </summary>
        public void ReversePosition(IWin32Window owner, TradeStationPositionInfo positionInfo)
        {
            ReversePositionParameters struct_parameters = new ReversePositionParameters();
            struct_parameters.positionInfo = positionInfo;
            struct_parameters.owner = owner;            
            struct_parameters.companyInfo =
                MarketsInfoService.Instance.GetCompanyInfo(struct_parameters.positionInfo.Symbol);
            if (struct_parameters.companyInfo == null)
                return;

            struct_parameters.closeOrderInfo = CreateClosePositionOrderInfo(struct_parameters.positionInfo);
            if (struct_parameters.closeOrderInfo == null)
                return;

            struct_parameters.reverseOrderInfo = CreateRervisePositionOrderInfo(struct_parameters.positionInfo);
            if (struct_parameters.reverseOrderInfo == null)
                return;

            string message = string.Empty;
            // The question names the close action and the follow-up action. BuyToCover pairs with
            // Buy, and Sell pairs with SellShort.
            if (struct_parameters.closeOrderInfo.TradeAction == TradeStationOrderAction.BuyToCover)
                message = string.Format(TcTextTranslation.ArabizingFormText("هل أنت متأكد من أنك تريد إلغاء أي أوامر نشطة على السهم {0} ثم {1} {2} سهم ثم {3}؟", 55),
                    struct_parameters.companyInfo.SymbolWithoutAbrv,
                    TcTextTranslation.ArabizingFormText("شراء لتغطية البيع القصير", 22),
                    struct_parameters.closeOrderInfo.Quantity,
                    TcTextTranslation.ArabizingFormText("شراء", 0));
            else
                message = string.Format(TcTextTranslation.ArabizingFormText("هل أنت متأكد من أنك تريد إلغاء أي أوامر نشطة على السهم {0} ثم {1} {2} سهم ثم {3}؟", 55),
                    struct_parameters.companyInfo.SymbolWithoutAbrv,
                    TcTextTranslation.ArabizingFormText("بيع", 1),
                    struct_parameters.closeOrderInfo.Quantity,
                    TcTextTranslation.ArabizingFormText("بيع قصير", 21));

            if (MessageBoxService.ShowMessageBox(
                new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("تأكيد", 0), message,
                    TcTextTranslation.ArabizingFormText("هل تريد المتابعة؟", 52)),
                    struct_parameters.owner, false) != DialogResult.Yes)
            {
                return;
            }

            // Server calls run off the UI thread. Every dialog in this block is posted back to the
            // main form with BeginInvoke.
            new MethodInvoker(delegate()
            {
                try
                {
                    TradeStationResponse deleteOrdersResponse =
                        DeleteAllActiveOrders(struct_parameters.positionInfo.AccountName, struct_parameters.companyInfo.Symbol);
                    // If deleting the active orders fails, the reversal stops quietly, and only
                    // the refresh in finally runs.
                    if (deleteOrdersResponse != null && deleteOrdersResponse.IsSuccess)
                    {
                        // First request confirm orders
                        TradeStationResponse confirmOrderResponse = ConfirmReverseOrderFromPosition(struct_parameters.closeOrderInfo, struct_parameters.reverseOrderInfo);
                        if (!confirmOrderResponse.IsSuccess)
                        {
                            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                            {
                                ShowErrorMessage(struct_parameters.owner, confirmOrderResponse);
                            }));
                            return;
                        }

                        // The first confirmation is read as the close order and the second as the
                        // reverse order, in the order they were passed to
                        // ConfirmReverseOrderFromPosition.
                        List<TradeStationConfirmOrderResultInfo> confirmations = (List<TradeStationConfirmOrderResultInfo>)confirmOrderResponse.Result;
                        string closeCofirmId = confirmations[0].OrderConfirmId;
                        string reverseConfirmId = confirmations[1].OrderConfirmId;

                        // Second request submit orders
                        TradeStationResponse submitOrderResponse = 
                            SubmitReverseOrderFromPosition(struct_parameters.closeOrderInfo, struct_parameters.reverseOrderInfo, closeCofirmId, reverseConfirmId);
                        if (!submitOrderResponse.IsSuccess)
                        {
                            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                                delegate
                                {
                                    ShowErrorMessage(struct_parameters.owner, submitOrderResponse);
                                }));
                        }
                        else
                        {
                            // Refreshes before the success message, so the screens show the new
                            // positions when the message appears.
                            RefreshAccounts();

                            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                                            delegate
                                            {

                                                #region Submit reverse position
                                                List<TradeStationSubmitOrderResultInfo> results =
                                                    (List<TradeStationSubmitOrderResultInfo>)submitOrderResponse.Result;

                                                // Each submitted order adds one line with its server
                                                // message.
                                                StringBuilder message2 = new StringBuilder();
                                                // Built success message
                                                foreach (TradeStationSubmitOrderResultInfo result in results)
                                                {
                                                    message2.AppendLine(result.Message);
                                                }
                                                MessageBoxService.ShowMessageBox(
                                                        new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("نجاح", 0), "", message2.ToString()),
                                                            struct_parameters.owner, false);
                                                #endregion
                                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
                finally
                {
                    // Runs after success, failure or an exception, so the cache reflects whatever
                    // the server actually accepted.
                    RefreshAccounts();
                }
            }).BeginInvoke(null, null);
        }
        #endregion

        #region Close position

        /// <summary>
        /// Carries the values from ClosePosition into its background delegate.
        /// </summary>
        private struct ClosePositionParameters
        {
            public TradeStationService parent;
            public TradeStationPositionInfo positionInfo;
            public IWin32Window owner;
        }

        /// <summary>
        /// Asks for confirmation, then closes the position on a worker thread with
        /// ClosePositionOnThisThread. The error or success message is posted to the UI thread, and
        /// the accounts are refreshed in finally in every case.
        /// </summary>
        public void ClosePosition(IWin32Window owner, TradeStationPositionInfo positionInfo)
        {
            ClosePositionParameters struct_parameters = new ClosePositionParameters();
            struct_parameters.parent = this;
            struct_parameters.positionInfo = positionInfo;
            struct_parameters.owner = owner;

            if (MessageBoxService.ShowMessageBox(
                new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("تأكيد", 0), "",
                    TcTextTranslation.ArabizingFormText("هل أنت متأكد من أنك تريد الخروج من المركز عند هذا السعر؟", 51)),
                    struct_parameters.owner, false) != DialogResult.Yes)
            {
                return;
            }

            new MethodInvoker(delegate()
                {
                    try
                    {
                        TradeStationResponse response = ClosePositionOnThisThread(struct_parameters.positionInfo);
                        if (!response.IsSuccess)
                        {
                            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                                delegate
                                {
                                    ShowErrorMessage(struct_parameters.owner, response);
                                }));
                            return;
                        }

                        TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                            delegate
                            {
                                #region Complete
                                // On success the response carries a single submit result whose
                                // message is shown.
                                TradeStationSubmitOrderResultInfo result =
                                    (TradeStationSubmitOrderResultInfo)response.Result;

                                MessageBoxService.ShowMessageBox(
                                        new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("نجاح", 0), "", result.Message),
                                            struct_parameters.owner, false);
                                #endregion
                            }));
                    }
                    catch (Exception ex)
                    {
                        ServerLogger.Instance.LogError(ex);
                    }
                    finally
                    {
                        RefreshAccounts();
                    }
                }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Synchronous close on the caller's thread. It deletes the active orders on the symbol,
        /// builds a market close order, confirms it, and submits it with the confirmation id. The
        /// first failed response is returned. Null is returned for an unknown symbol or after a
        /// logged exception.
        /// </summary>
        public TradeStationResponse ClosePositionOnThisThread(TradeStationPositionInfo positionInfo)
        {
            try
            {
                CompanyRowInfo currCompanyInfo =
                    MarketsInfoService.Instance.GetCompanyInfo(positionInfo.Symbol);
                if (currCompanyInfo == null)
                    return null;

                TradeStationResponse response = DeleteAllActiveOrders(positionInfo.AccountName, currCompanyInfo.Symbol);

                if ((response == null) || (!response.IsSuccess))
                    return response;

                TradeStationOrderInfo orderInfo = CreateClosePositionOrderInfo(positionInfo);
                if (orderInfo == null)
                    return null;

                TradeStationResponse confirmOrderResponse = ConfirmOrder(orderInfo);
                if (!confirmOrderResponse.IsSuccess)
                    return confirmOrderResponse;

                TradeStationConfirmOrderResultInfo confirmResult =
                    (TradeStationConfirmOrderResultInfo)confirmOrderResponse.Result;

                return SubmitOrderFromServer(orderInfo, confirmResult.OrderConfirmId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Deletes the active orders one by one, in the order returned by GetSortedActiveOrders,
        /// and stops at the first failure. Orders already deleted stay deleted. With no active
        /// orders it returns a synthesized success.
        /// </summary>
        private TradeStationResponse DeleteAllActiveOrders(string accountName, string symbol)
        {
            List<TradeStationMyOrderInfo> lstOrders = Accounts.GetSortedActiveOrders(accountName, symbol);
            TradeStationResponse response = new TradeStationResponse(true, null, ErrorCode.NONE);
            foreach (TradeStationMyOrderInfo order in lstOrders)
            {
                response = DeleteOrderFromServer(order.OrderID);
                if (!response.IsSuccess)
                    return response;
            }
            return response;
        }


        /// <summary>
        /// Market order for the position's quantity, made positive, on the opposite side. A Short
        /// position gives Buy and any other gives SellShort.
        /// </summary>
        private TradeStationOrderInfo CreateRervisePositionOrderInfo(TradeStationPositionInfo positionInfo)
        {
            CompanyRowInfo currCompanyInfo =
                MarketsInfoService.Instance.GetCompanyInfo(positionInfo.Symbol);
            if (currCompanyInfo == null)
                return null;

            TradeStationOrderInfo orderInfo = new TradeStationOrderInfo();
            orderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;
            orderInfo.AccountName = positionInfo.AccountName;
            orderInfo.OrderType = TradeStationOrderType.Market;
            orderInfo.Quantity = Math.Abs(positionInfo.Quantity);
            if (positionInfo.LongShort == TradeStationLongShort.Short)
                orderInfo.TradeAction = TradeStationOrderAction.Buy;
            else
                orderInfo.TradeAction = TradeStationOrderAction.SellShort;

            return orderInfo;
        }

        /// <summary>
        /// Market order that flattens the position. A Short position gives BuyToCover for the
        /// positive quantity and any other gives Sell.
        /// </summary>
        private TradeStationOrderInfo CreateClosePositionOrderInfo(TradeStationPositionInfo positionInfo)
        {
            CompanyRowInfo currCompanyInfo =
                MarketsInfoService.Instance.GetCompanyInfo(positionInfo.Symbol);
            if (currCompanyInfo == null)
                return null;

            TradeStationOrderInfo orderInfo = new TradeStationOrderInfo();
            orderInfo.Symbol = currCompanyInfo.SymbolWithoutAbrv;
            orderInfo.AccountName = positionInfo.AccountName;
            orderInfo.OrderType = TradeStationOrderType.Market;
            orderInfo.Quantity = Math.Abs(positionInfo.Quantity);
            if (positionInfo.LongShort == TradeStationLongShort.Short)
                orderInfo.TradeAction = TradeStationOrderAction.BuyToCover;
            else
                orderInfo.TradeAction = TradeStationOrderAction.Sell;

            return orderInfo;
        }
        #endregion

        #region Handle Orders from the chart

        /// <summary>
        /// Handles an order line dragged to newPrice on a chart. After permission and session
        /// checks, only order tags are accepted. The new price is checked against lastPrice for the
        /// dragged line type and the order's action, and written into a clone. The edit then either
        /// goes straight to the server on a worker thread or opens the modal edit dialog.
        /// </summary>
        private void OrderOnChartOnOrderChanged(ChartScreen chartScreen, object tag, ChartOrderType chartOrderType, double newPrice, double lastPrice, bool withoutShowingBuyAndSellScreen)
        {
            UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, AuthorizedMarketAbrv, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, chartScreen, unAuthorizedReason, AuthorizedMarketAbrv);
                return;
            }

            if (!IsLoggedIn())
            {
                new MethodInvoker(RequestReLogin).BeginInvoke(null, null);
                return;
            }

            if (tag == null || (tag.GetType() != typeof(TradeStationMyOrderInfo)))
                return;

            // Edit mode is set only after validation, so the returns after the error messages
            // below leave the chart overlays free to refresh.
            TradeStationMyOrderInfo orderInfo = (TradeStationMyOrderInfo) tag;

            // نعمل نسخة من خواصلا و نمررلا الشاشة حتى ما يتغير عنا بالأصل
            TradeStationMyOrderInfo cloneOrderInfo = (TradeStationMyOrderInfo)ObjectUtils.CloneObject(orderInfo);
            switch (chartOrderType)
            {
                // Dragging the limit line changes only LimitPrice and is not checked against
                // lastPrice.
                case ChartOrderType.BuySellLimitOrder:
                    cloneOrderInfo.LimitPrice = newPrice;
                    break;
                case ChartOrderType.BuySellPriceOrder:
                    // A take-profit line for Buy or BuyToCover may not go below lastPrice, and for
                    // Sell or SellShort may not go above it. Example: Buy with lastPrice 50
                    // rejects 48 and accepts 52. Other actions are not checked.
                    switch (orderInfo.Action)
                    {
                        case TradeStationOrderAction.Buy:
                        case TradeStationOrderAction.BuyToCover:
                            if (newPrice < lastPrice)
                            {
                                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية الشراء يجب أن يكون على مستوى أقل من سعر الطلب الحالي", 133)), chartScreen, false);
                                return;
                            }
                            break;
                        case TradeStationOrderAction.Sell:
                        case TradeStationOrderAction.SellShort:
                            if (newPrice > lastPrice)
                            {
                                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية البيع يجب أن يكون على مستوى أعلى من سعر الطرح الحالي", 132)), chartScreen, false);
                                return;
                            }
                            break;
                    }
                    cloneOrderInfo.TakeProfitPrice = newPrice;
                    break;
                case ChartOrderType.BuySellStopOrder:
                    // A stop-loss line for Buy or BuyToCover may not go above lastPrice, and for
                    // Sell or SellShort may not go below it. Example: Sell with lastPrice 50
                    // rejects 49 and accepts 51.
                    switch (orderInfo.Action)
                    {
                        case TradeStationOrderAction.Buy:
                        case TradeStationOrderAction.BuyToCover:
                            if (newPrice > lastPrice)
                            {
                                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية الشراء يجب أن يكون على مستوى أعلى من سعر الطلب الحالي", 131)), chartScreen, false);
                                return;
                            }
                            break;
                        case TradeStationOrderAction.Sell:
                        case TradeStationOrderAction.SellShort:
                            if (newPrice < lastPrice)
                            {
                                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية البيع يجب أن يكون على مستوى أقل من سعر الطرح الحالي", 130)), chartScreen, false);
                                return;
                            }
                            break;
                    }
                    cloneOrderInfo.StopLossPrice = newPrice;
                    break;
                case ChartOrderType.BuySellSopTrailingOrder:
                    // Only stop-market orders apply the trailing rules below. Any other order type
                    // skips this block and only its StopPrice is changed.
                    if (cloneOrderInfo.Type == TradeStationOrderType.StopMarketOrder)
                    {
                        switch (cloneOrderInfo.TrailingStopType)
                        {
                            case TradeStationTrailingStop.None:
                                // A plain stop for Buy or BuyToCover may not move below lastPrice,
                                // and for Sell or SellShort may not move above it. The accepted
                                // value becomes StopPrice.
                                switch (orderInfo.Action)
                                {
                                    case TradeStationOrderAction.Buy:
                                    case TradeStationOrderAction.BuyToCover:
                                        if (newPrice < lastPrice)
                                        {
                                            FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية الشراء يجب أن يكون على مستوى أعلى من سعر الطلب الحالي", 128)), chartScreen, false);
                                            return;
                                        }
                                        break;
                                    case TradeStationOrderAction.Sell:
                                    case TradeStationOrderAction.SellShort:
                                        if (newPrice > lastPrice)
                                        {
                                            FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية البيع يجب أن يكون على مستوى أقل من سعر الطرح الحالي", 127)), chartScreen, false);
                                            return;
                                        }
                                        break;
                                }
                                cloneOrderInfo.StopPrice = newPrice;
                                break;
                            case TradeStationTrailingStop.Amount:
                                double newAmount;
                                // The drag distance becomes the new trailing amount. A negative
                                // distance is rejected with the trailing-stop message.
                                if (!TryToGetNewAmount(orderInfo, newPrice, lastPrice, out newAmount))
                                {
                                    FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية الإيقاف المتحرك يجب أن يكون أعلى أو أقل من الطلب الحالي", 129)), chartScreen, false);
                                    return;
                                }
                                else
                                    cloneOrderInfo.TrailingStop.Amount = newAmount;
                                break;
                            case TradeStationTrailingStop.Percent:
                                double newPercentValue;
                                // The drag distance as a percentage of lastPrice becomes the new
                                // trailing percent. A negative result is rejected.
                                if (!TryToGetNewAmountPercent(orderInfo, newPrice, lastPrice, out newPercentValue))
                                {
                                    FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن إدخال الأمر", 0), "", TcTextTranslation.ArabizingFormText("هذا الطلب لعملية الإيقاف المتحرك يجب أن يكون أعلى أو أقل من الطلب الحالي", 129)), chartScreen, false);
                                    return;
                                }
                                else
                                    cloneOrderInfo.TrailingStop.Percent = newPercentValue;
                                break;
                        }
                        // Ends the stop-market case, so the StopPrice assignment below is skipped.
                        break;
                    }
                    // Order type is not stop then change stop price
                    cloneOrderInfo.StopPrice = newPrice;
                    break;
            }

            // Set only after every check has passed, so a rejected drag never leaves the overlays
            // stuck in update mode.
            _OrdersOnChart[chartScreen.WindowGUID].InUpdateOrderMode = true;
            if (withoutShowingBuyAndSellScreen)
            {
                // Server update on a worker thread. The result message is posted to the UI thread,
                // the accounts are refreshed after a success, and a final post clears update mode
                // and rebuilds the overlays.
                new MethodInvoker(delegate()
                {
                    TradeStationOrderInfo newOrderInfo = CreateUpdateOrderInfoFromMyOrder(cloneOrderInfo);
                    TradeStationResponse response = UpdateOrderFromServer(newOrderInfo);
                    TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(
                    delegate
                    {
                        if (!response.IsSuccess)
                        {                            
                            ShowErrorMessage(chartScreen, response);
                        }
                        else
                        {
                            FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("نجاح الأمر", 0), "", TcTextTranslation.ArabizingFormText("تم تعديل أمرك بنجاح", 126)), chartScreen, false);
                        }                
                    }));

                    // RefreshAccounts runs while update mode is still set, so its overlay rebuild
                    // is skipped until the final post below.
                    if (response.IsSuccess)
                        RefreshAccounts();

                    TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                    {
                        // The chart may have been closed during the update, so its overlay is
                        // looked up before the flag is cleared.
                        if (_OrdersOnChart.ContainsKey(chartScreen.WindowGUID))
                            _OrdersOnChart[chartScreen.WindowGUID].InUpdateOrderMode = false;
                        RefreshOrdersOnAllCharts();
                    }));
                }).BeginInvoke(null, null);
            }
            else
            {
                // Modal edit path: the flag stays set while the dialog is open, then is cleared
                // and the overlays are rebuilt.
                OpenBuySellScreenEditMode(orderInfo.AccountName, cloneOrderInfo, chartOrderType);
                _OrdersOnChart[chartScreen.WindowGUID].InUpdateOrderMode = false;
                RefreshOrdersOnAllCharts();
            }
        }

        /// <summary>
        /// Distance from lastPrice in the order's direction, rounded to 2 decimals. Example: Buy
        /// with lastPrice 50 and newPrice 51.237 gives 1.24 and true; newPrice 49 gives -1 and
        /// false. Zero is accepted. Other actions keep -1 and return false.
        /// </summary>
        private bool TryToGetNewAmount(TradeStationMyOrderInfo orderInfo, double newPrice, double lastPrice, out double newAmount)
        {
            newAmount = -1;
            switch (orderInfo.Action)
            {
                case TradeStationOrderAction.Buy:
                case TradeStationOrderAction.BuyToCover:
                    newAmount = Math.Round(newPrice - lastPrice, 2);
                    break;
                case TradeStationOrderAction.Sell:
                case TradeStationOrderAction.SellShort:
                    newAmount = Math.Round(lastPrice - newPrice, 2);
                    break;
            }

            if (newAmount < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Percentage distance from lastPrice, rounded to 2 decimals. Example: Buy with lastPrice
        /// 50 and newPrice 51 gives 2 and true. Sell with lastPrice 50 and newPrice 51 gives -2 and
        /// false. Other actions keep -1 and return false.
        /// </summary>
        private bool TryToGetNewAmountPercent(TradeStationMyOrderInfo orderInfo, double newPrice, double lastPrice, out double newAmountPercent)
        {
            newAmountPercent = -1;
            switch (orderInfo.Action)
            {
                case TradeStationOrderAction.Buy:
                case TradeStationOrderAction.BuyToCover:
                    newAmountPercent = Math.Round((newPrice - lastPrice) / lastPrice * 100, 2);
                    break;
                case TradeStationOrderAction.Sell:
                case TradeStationOrderAction.SellShort:
                    newAmountPercent = Math.Round((lastPrice - newPrice) / lastPrice * 100, 2);
                    break;
            }

            if (newAmountPercent < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Fixed answer: positions and orders are drawn on charts for this broker.
        /// </summary>
        public bool ShowPositionsAndOrdersOnChart()
        {
            return true;
        }

        /// <summary>
        /// Fixed answer: the detailed quote offers buy and sell for this broker.
        /// </summary>
        public bool ShowBuyAndSellOnMarketWatchDetailedQuote()
        {
            return true;
        }
        #endregion

        #region WebService interface
        /// <summary>
        /// Returns the confirmations for the close and reverse orders. ReversePosition reads them
        /// by position, close first.
        /// </summary>
        public TradeStationResponse ConfirmReverseOrderFromPosition(TradeStationOrderInfo closeOrderInfo, TradeStationOrderInfo reverseOrderInfo)
        {
            return BrokerDataLoader.ConfirmReverseOrderFromPosition(closeOrderInfo, reverseOrderInfo);
        }

        /// <summary>
        /// Submits both orders with the confirmation ids from ConfirmReverseOrderFromPosition.
        /// </summary>
        public TradeStationResponse SubmitReverseOrderFromPosition(TradeStationOrderInfo closeOrderInfo, TradeStationOrderInfo reverseOrderInfo, string closeOrderConfrimId, string reverseOrderConfrimId)
        {
            return BrokerDataLoader.SubmitReverseOrderFromPosition(closeOrderInfo, reverseOrderInfo, closeOrderConfrimId, reverseOrderConfrimId);
        }

        /// <summary>
        /// First step of a single order. Its result carries the confirmation id that
        /// SubmitOrderFromServer needs.
        /// </summary>
        public TradeStationResponse ConfirmOrder(TradeStationOrderInfo orderInfo)
        {
            return BrokerDataLoader.ConfirmOrder(orderInfo);
        }

        /// <summary>
        /// Second step of a single order; it takes the confirmation id returned by ConfirmOrder.
        /// </summary>
        public TradeStationResponse SubmitOrderFromServer(TradeStationOrderInfo orderInfo, string orderConfrimId)
        {
            return BrokerDataLoader.SubmitOrderFromServer(orderInfo, orderConfrimId);
        }

        /// <summary>
        /// Passes the cached copy of the order, found by OrderId, together with the edited order,
        /// so the loader can compare the two.
        /// </summary>
        public TradeStationResponse UpdateOrderFromServer(TradeStationOrderInfo orderInfo)
        {
            TradeStationMyOrderInfo previousOrderInfo = Accounts.GetOrder(orderInfo.OrderId);
            return BrokerDataLoader.UpdateOrderFromServer(orderInfo, previousOrderInfo);
        }

        /// <summary>
        /// Deletes one order by id. DeleteAllActiveOrders calls it in a loop.
        /// </summary>
        public TradeStationResponse DeleteOrderFromServer(string orderId)
        {
            return BrokerDataLoader.DeleteOrderFromServer(orderId);
        }

        /// <summary>
        /// Hands the completion callback to the loader and returns the request it builds.
        /// </summary>
        public OAuth2HttpRequest VerifiyLogin(EventHandler<CompletedEventArgs> CompletedCallBack)
        {
            return BrokerDataLoader.VerifiyLogin(CompletedCallBack);
        }

        #endregion
        #endregion
        #endregion
        /// <summary>
        /// True when the order's account holds a short position in the order's full symbol; false
        /// with no position or a long one.
        /// </summary>
        public bool IsBuyToCoverAction(TradeStationOrderInfo orderInfo)
        {
            TradeStationPositionInfo positionInfo = Accounts.GetPositionInfoBySymbol(orderInfo.AccountName, orderInfo.FullSymbol);
            if (positionInfo != null && positionInfo.LongShort == TradeStationLongShort.Short)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when there is no position or a short one, so only a long position returns false.
        /// Example: selling a symbol the account does not hold counts as a short sale.
        /// </summary>
        public bool IsSellShortAction(TradeStationOrderInfo orderInfo)
        {
            TradeStationPositionInfo positionInfo = Accounts.GetPositionInfoBySymbol(orderInfo.AccountName, orderInfo.FullSymbol);
            if (positionInfo == null || positionInfo.LongShort == TradeStationLongShort.Short)
            {
                return true;
            }
            return false;
        }

        #region Register Trading Screen
        /// <summary>
        /// Duplicate registrations are ignored, so each screen receives each broadcast at most
        /// once.
        /// </summary>
        public void RegisterBuyAndSellScreen(ITradeStationBuyAndSellScreen subscriber)
        {
            if (!_TradeStationBuyAndSellScreensOpened.Contains(subscriber))
                _TradeStationBuyAndSellScreensOpened.Add(subscriber);
        }

        /// <summary>
        /// Unregistering a screen that is not in the list does nothing.
        /// </summary>
        public void UnRegisterBuyAndSellScreen(ITradeStationBuyAndSellScreen subscriber)
        {
            if (_TradeStationBuyAndSellScreensOpened.Contains(subscriber))
                _TradeStationBuyAndSellScreensOpened.Remove(subscriber);
        }
        #endregion

        /// <summary>
        /// Fixed answer: this broker has no settings screen, and OpenSettings does nothing.
        /// </summary>
        public bool IsSettingsSupported()
        {
            return false;
        }

        public void OpenSettings(Form parentForm, string currentTab = null)
        {
        }

        /// <summary>
        /// Smart orders are reported as unsupported, and the smart-order methods below throw
        /// NotSupportedException.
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
            throw new NotSupportedException();
        }

        public bool ApplySmartOrder(TickerChartLive_Properties.clsAlertInfo alertInfo, ref TickerChartLive_Properties.clsSmartOrderInfo smartOrder, out string orderID)
        {
            throw new NotSupportedException();
        }

        public DialogResult OpenSmartOrderScreen(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
        {
            throw new NotSupportedException();
        }

        public DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
        {
            throw new NotSupportedException();
        }

        public DialogResult EditSmartOrderWithAlert(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
        {
            throw new NotSupportedException();
        }

        public bool ShowSmartOrdersOnChart()
        {
            return false;
        }

        /// <summary>
        /// Menu caption for the account balance entry, taken from the translation table.
        /// </summary>
        public string GetAccountBalanceMainMenuTitle()
        {
            return TcTextTranslation.ArabizingFormText("نقد",149);
        }

        /// <summary>
        /// Matches OpenAccountBalance, which opens the balance screen.
        /// </summary>
        public bool IsAccountBalanceScreenSupported()
        {
            return true;
        }
       
        /// <summary>
        /// Fixed answer: cash transfer from a portfolio is unsupported, and
        /// OpenCashTransferFromPortfolio throws.
        /// </summary>
        public bool IsCashTransferFromPortfolioSupported()
        {
            return false;
        }

        public bool IsCashTransferBetweenPortfoliosSupported()
        {
            return false;
        }

        public bool IsCashTransferBetweenAccountsSupported()
        {
            return false;
        }
        /// <summary>
        /// Allows chart drags to update orders directly, which is the
        /// withoutShowingBuyAndSellScreen path of OrderOnChartOnOrderChanged.
        /// </summary>
        public bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen()
        {
            return true;
        }

        /// <summary>
        /// فتح شاشة تفاصيل أمر الطلب الخاص المحدد
        /// </summary>
        public void OpenSmartOrderDetailsScreen(Form parent, TickerChartLive_Properties.clsSmartOrderInfo smartOrderInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fixed answer: transactions are not drawn on charts for this broker.
        /// </summary>
        public bool ShowTransactionsOnChart()
        {
            return false;
        }

        /// <summary>
        /// No work is needed here when the application closes.
        /// </summary>
        public void OnClosingApplication()
        {
        }

        public decimal CalculateCommissionPct(string AccountID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Passes the active window to the floating buy/sell toolbar when it is open; otherwise
        /// nothing happens.
        /// </summary>
        public void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen)
        {
            if (TradeStationFloatingBuySellDialog.Instance != null)
                TradeStationFloatingBuySellDialog.Instance.SetActiveWindow(curScreen);
        }
    }
}
