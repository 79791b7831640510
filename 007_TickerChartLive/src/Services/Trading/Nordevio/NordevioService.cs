/*
 * Connects the application to the Nordevio broker. It keeps the login token in a
 * NordevioDataLoader, loads portfolios into NordevioPortfolios, places, edits and reverts orders,
 * and opens the trading screens and dialogs. Login checks the session on a worker thread and hands
 * the result to the main form's UI thread. On success it starts the notification streamer, creates
 * one queue per portfolio and subscribes a topic for each queue. Full refreshes and pushed
 * notifications come back through Portfolios into the notify methods. These rebuild order controls
 * on every chart, update the portfolio watchlists and refresh the registered buy/sell screens. One
 * lazily created instance is shared, and Logout disposes it and clears the singleton so the next
 * access starts from a fresh service.
 */
namespace TickerChartLive.Services.Trading.Nordevio
{
    using Common;
    using Common.Market;
    using Common.ServerLogger;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using FenvoVo.Forms.MessageBox.Service;
    using FenvoVo.Menu;
    using TickerChartDocking.Docking;
    using TickerChartLive;
    using TickerChartLive.Loaders.Http;
    using TickerChartLive.Loaders.Trading.Nordevio;
    using TickerChartLive.Loaders.Trading.Nordevio.Responses;
    using TickerChartLive.Properties;
    using TickerChartLive.Services;
    using TickerChartLive.Services.Alerts;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.DataStreaming;
    using TickerChartLive.Services.DataStreaming.Streamers;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Quotes;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.SmartOrder;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Services.Watchlist;
    using TickerChartLive.Views.Controls.Trading.Nordevio;
    using TickerChartLive.Views.Dialogs.Trading.Nordevio;
    using TickerChartLive.Views.Screens.ChartCenter;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartLive.Views.Screens.TickerChartMDI;
    using TickerChartLive.Views.Screens.Trading.Nordevio;
    using static FenvoVo.Forms.MessageBox.Service.MessageBoxService;
    using TickerChartLive.Views.Screens.Trading;
    using TickerChartLive.Views.Screens.Chart;

    /// <summary>
    /// Broker implementation built as a singleton. Most members read the persisted NordevioInfo
    /// settings from ApplicationStateService, so two things together decide whether portfolio
    /// queries return data or empty results: the ConnectWithBroker flag, and whether the loader
    /// holds a non-empty token.
    /// </summary>
    public class NordevioService : IBroker, IDisposable
    {
        // The notification streamer's service: its topics start with this domain, and the
        // streamer always subscribes the notifications topic.
        public const string NotificationsServiceDomain = "mt";
        public const string NotificationsTopic = "mt.notifications";

        /// <summary>
        /// The single loader shared by this service and by Portfolios. It holds the access and
        /// refresh token plus the client id, secret and scope, so IsLoggedIn, logout and every
        /// order call see the same session state.
        /// </summary>
        private NordevioDataLoader _DataLoader;

        /// <summary>
        /// Static endpoints assigned from outside before any login. GetBrokerBaseUrl returns this
        /// one. The authorization and token URLs go to the connecting dialog and RefreshToken, and
        /// the connection logging URL goes to LogActiveLogin.
        /// </summary>
        public static string NordevioBaseUrl { get; set; }
        public static string NordevioAuthorizationUrl { get; set; }
        public static string NordevioTokenUrl { get; set; }
        /// <summary>
        /// Domain handed to the notification streamer when
        /// StartNordevioStreamerAndSubscribePortfolios creates it.
        /// </summary>
        public static string NordevioNotificationsStreamerDomain { get; set; }
        public static string NordevioConnectionLoggingUrl { get; set; }
        public static string NordevioInfoUrl { get; set; }

        public TickerChartLive_Properties.Trader Type => TickerChartLive_Properties.Trader.Nordevio;

        /// <summary>
        /// Market abbreviation used in three ways. It is appended to broker symbols to form chart
        /// symbols, passed to every AuthorizationService check, and compared case-insensitively in
        /// IsCompanyIsAllowedToTrade.
        /// </summary>
        public string AuthorizedMarketAbrv => "TDWL";
        
        /// <summary>
        /// Caption text comes from TcTextTranslation.ArabizingFormText with a fixed index, and it
        /// is evaluated again on every read of the property.
        /// </summary>
        public string TradingContextMenuBuyItemText => TcTextTranslation.ArabizingFormText("βυ", 293);
        
        public string TradingContextMenuSellItemText => TcTextTranslation.ArabizingFormText("    ﻊﻴﺑ", 292);
        
        public string TradingContextMenuStopItemText => TcTextTranslation.ArabizingFormText("ﻒﻗ", 294);

        /// <summary>
        /// Null until SetDefaultSymbol stores a value. GetDefaultSymbol replaces null or empty with
        /// a fixed fallback ticker and keeps that fallback.
        /// </summary>
        private string _DefaultSymbol;

        /// <summary>
        /// Returns both forms of a symbol: the bare broker symbol and the chart symbol that carries
        /// the market suffix. For example "2222" yields broker "2222" and chart "2222.TDWL", and
        /// "2222.TDWL" yields broker "2222" and keeps the chart form unchanged.
        /// </summary>
        public NordevioSymbolInfo GetNordevioSymbol(string symbol)
        {
            // Contains here is ordinal and case-sensitive. So "2222.tdwl" is not recognised and is
            // treated as a bare symbol, which produces the chart form "2222.tdwl.TDWL".
            if (!symbol.Contains(".TDWL"))
            {
                return new NordevioSymbolInfo()
                {
                    NordevioSymbol = symbol,
                    TickerchartSymbol = string.Format("{0}.{1}", symbol, AuthorizedMarketAbrv),
                };
            }
            return new NordevioSymbolInfo()
            {
                NordevioSymbol = symbol.Substring(0, symbol.IndexOf(".TDWL", StringComparison.Ordinal)),
                TickerchartSymbol = symbol,
            };
        }

        public string GetDefaultSymbol()
        {
            // An empty string stored through SetDefaultSymbol also triggers the fallback. The
            // fallback is written back to the field, so later calls return it directly.
            if (string.IsNullOrEmpty(_DefaultSymbol))
            {
                _DefaultSymbol = "AAPL";
            }
            return this._DefaultSymbol;
        }
       
        public void SetDefaultSymbol(string symbol)
        {
            this._DefaultSymbol = symbol;
        }

        /// <summary>
        /// Backing field for Instance. Dispose sets it back to null.
        /// </summary>
        private static NordevioService _Instance;

        /// <summary>
        /// Created lazily on first access. After Dispose clears the field, the next read constructs
        /// a new service with a new loader and an empty portfolio set.
        /// </summary>
        public static NordevioService Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new NordevioService();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Portfolio data shared with the whole application. UpdatePortfoliosDataFromServer fills
        /// it, many members dereference it directly, and Dispose sets it to null, so no member that
        /// reads it can be used after Dispose.
        /// </summary>
        public NordevioPortfolios Portfolios;

        /// <summary>
        /// Private so that only Instance creates the service. Portfolios is built on the same
        /// loader object, so the two share the token.
        /// </summary>
        private NordevioService()
        {
            this._DefaultSymbol = null;
            // Open buy/sell screens register here so that logout, portfolio changes and settings
            // changes can reach every one of them.
            _RegisteredBuyAndSellScreens = new List<INordevioBuyAndSellScreen>();
            _DataLoader = new NordevioDataLoader();
            Portfolios = new NordevioPortfolios(_DataLoader);
            // Starts empty. UpdateSubscribedPortfolioTopics fills it with the topics it subscribes
            // and unsubscribes them on its next call.
            _RemovedTopicsOnLogin = new List<string>();
            _PositionsAndOrdersOnChartController = new Dictionary<string, PositionsAndOrdersOnChartControl>();
        }

        /// <summary>
        /// Signature used only so Login can run CheckIfSessionIsValid asynchronously through the
        /// delegate's BeginInvoke.
        /// </summary>
        delegate void CheckIfSessionIsValidDelegate(Action<bool> callBack);

        /// <summary>
        /// Runs the session check on a thread-pool thread so the server request does not block the
        /// UI. The callback is then queued to the main form by CheckIfSessionIsValid itself.
        /// </summary>
        public void Login()
        {
            var c = new CheckIfSessionIsValidDelegate(this.CheckIfSessionIsValid);
            c.BeginInvoke(this.CheckIfSessionIsValidCallBack, null, null);
        }

        /// <summary>
        /// Decides whether the current token still works. The callback receives true only when a
        /// token exists and the portfolio request with it succeeds. Every other path, including
        /// having no token, sends false, which makes the callback start the interactive login.
        /// </summary>
        private void CheckIfSessionIsValid(Action<bool> callBack)
        {
            if (IsLoggedIn())
            {
                // A stored token alone is not accepted: the portfolio download both validates the
                // session and loads the data the streamer needs.
                var response = Portfolios.UpdatePortfoliosDataFromServer();
                if (response != null && response.IsSuccess)
                {
                    // The streamer starts here, on the calling worker thread, before the callback
                    // is queued. Its start blocks until the connection attempt ends.
                    StartNordevioStreamerAndSubscribePortfolios();
                    // BeginInvoke on MainForm moves the callback to the UI thread, where the
                    // dialogs in CheckIfSessionIsValidCallBack can be shown.
                    TcAppSharedMethods.MainForm.BeginInvoke(callBack, true);
                    return;
                }
            }
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, false);
        }

        /// <summary>
        /// Does nothing for a valid session. Otherwise it may first show a one-time notice about
        /// the connecting method, and then the connecting dialog, which receives the authorization
        /// and token URLs plus the loader's client credentials.
        /// </summary>
        private void CheckIfSessionIsValidCallBack(bool isValidSession)
        {
            if (isValidSession)
            {
                return;
            }
            if (NeedToShowNoteAboutNewLoginWay())
            {
                // Declining the notice logs out completely. That disposes this service and skips
                // the connecting dialog.
                if (new NordevioNewConnectingWayDialog().ShowDialog(TcAppSharedMethods.MainForm) != DialogResult.OK)
                {
                    Logout();
                    return;
                }
            }
            if (new NordevioConnectingDialog(NordevioAuthorizationUrl, NordevioTokenUrl, _DataLoader.ClientId, _DataLoader.ClientSecret, _DataLoader.Scope).ShowDialog(TcAppSharedMethods.MainForm) != DialogResult.OK)
            {
                // Any result other than OK drops the token, so IsLoggedIn keeps returning false
                // until a later login succeeds.
                _DataLoader.NordevioTokenInfo = null;
            }
        }

        /// <summary>
        /// Returns true at most once. A later call finds the flag already set to false by the
        /// finally block below and returns false.
        /// </summary>
        private bool NeedToShowNoteAboutNewLoginWay()
        {
            try
            {
                // When the flag was never set, it is derived from the older stored fields. It
                // becomes true only when both the user name and the id are non-empty.
                if (!ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.RemmberConnectInfo.HasValue)
                {
                    // set RemmberConnectInfo from previouse data
                    ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.RemmberConnectInfo =
                        (!string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.UserName)
                         && !string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.TickerchartId));
                }
                // The return value is evaluated before the finally block runs, so the caller still
                // sees true that one time. The finally then stores false and clears the older
                // fields.
                return ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.RemmberConnectInfo == true;
            }
            finally
            {
                // loaging information from old login way are no longer needed
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.RemmberConnectInfo = false;
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.UserName = null;
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.TickerchartId = null;
            }
        }

        /// <summary>
        /// Runs the same check as Login, but on the calling thread. The callback is still queued to
        /// the UI thread. ValidateResponse and ForceReLoginIntoNordevio call this from worker
        /// threads.
        /// </summary>
        public void LoginInternally()
        {
            CheckIfSessionIsValid(this.CheckIfSessionIsValidCallBack);
        }

        /// <summary>
        /// Turns the connecting dialog's completion data into the loader's token. It returns a
        /// failed response carrying the dialog's error message, or a successful one.
        /// </summary>
        public NordevioServiceResponse LoginInternallyCompleted(object sender, CompletedEventArgs e)
        {
            string token = string.Empty;
            string refreshToken = string.Empty;
            // The token is stored whenever TokenInfo is present, even when IsSuccessed is false. A
            // missing key leaves an empty string, and an empty access token makes IsLoggedIn
            // return false.
            if (e.TokenInfo != null)
            {
                if (e.TokenInfo.ContainsKey("access_token"))
                {
                    token = e.TokenInfo["access_token"];
                }
                if (e.TokenInfo.ContainsKey("refresh_token"))
                {
                    refreshToken = e.TokenInfo["refresh_token"];
                }
                _DataLoader.NordevioTokenInfo = new TickerChartLive_Properties.NordevioTokenInfo(token, refreshToken);
            }
            if (!e.IsSuccessed)
            {
                return new NordevioServiceResponse(false, false, e.ErrorMessage);
            }

            return new NordevioServiceResponse(true, false, null);
        }

        /// <summary>
        /// Reports an active login with the portfolio count to the connection logging URL. Any
        /// exception is logged locally instead of propagating, so a logging failure never
        /// interrupts login.
        /// </summary>
        private void LogActiveLogin()
        {
            try
            {
                var portfolios = Portfolios.Portfolios;
                if (portfolios != null && portfolios.Count > 0)
                {
                    // Nothing is sent when portfolios are null or empty.
                    _DataLoader.LogActiveLogin(NordevioConnectionLoggingUrl, portfolios.Count);
                }
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }
        
        /// <summary>
        /// Reads the persisted flag that AfterLoginOnThisThread sets and Logout clears. It does not
        /// check whether a token exists; IsLoggedIn covers that.
        /// </summary>
        public bool IsConnectedWithBroker()
        {
            return ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker;
        }

        /// <summary>
        /// True only when a token object exists and its access token is non-empty.
        /// </summary>
        public bool IsLoggedIn()
        {
            if (_DataLoader.NordevioTokenInfo != null)
            {
                return !string.IsNullOrEmpty(_DataLoader.NordevioTokenInfo.Token);
            }
            return false;
        }
        
        public string GetBrokerBaseUrl()
        {
            return NordevioBaseUrl;
        }

        public bool NeedMaintainRestCookiesOnDisconnect()
        {
            return true;
        }

        /// <summary>
        /// Finishes a login on the calling thread. Success marks the broker connection, updates the
        /// UI, loads portfolios in the background and reopens the floating buy/sell toolbar if it
        /// is configured. Failure clears the token and shows an error.
        /// </summary>
        public void AfterLoginOnThisThread(NordevioServiceResponse response)
        {
            if (response.IsSuccess)
            {
                // This flag is set first because ValidateResponse, GetPortfolioName and the
                // watchlist methods return false or empty results while it is off.
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker = true;
                BrokersController.RefreshChartScreenDockedWindows();
                MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(true);
                // Portfolio loading and the streamer start involve blocking server calls, so they
                // run on a thread-pool thread.
                new MethodInvoker(actionForRefreshPortfolio).BeginInvoke(null, null);
                if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowBuySellFloatingToolbar &&
                    NordevioFloatingBuySellDialog.Instance == null)
                {
                    // Opened only when the setting asks for it and no floating dialog instance
                    // already exists, so a second login does not open a duplicate.
                    NordevioFloatingBuySellDialog.GetInstance.Show();
                }
            }
            else
            {
                // A failed login drops any token that was stored, so the service returns to the
                // logged-out state before the error is shown.
                _DataLoader.NordevioTokenInfo = null;
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ﺔﻛﺮﺸﻤﻟا  ءﺎﻨﺛا ﺄﻄﺨﻟا ةﺪﻌﺳ  .سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا تﺎﻧﺎﻴﺒﻟﺎﺑ قﻮﻟﺰﻤﻟا بﺎﺴﺤﻟا ﺔﻳﺎﻃاﻮﺳ  ةدﺎﻌﺳ هﺬﻬﺑ مﺎﻤﻬﻟﺎﺑ مﺎﻗﺎﻨﻗ  .ءدﺎﻬﺘﺳإ ءﺎﺟر ﻰﻠﻋ لﻮﺼﺤﻟا ﻪﻐﻠﻳ", 0) , "", TcTextTranslation.ArabizingFormText("لﻮﺧﺪﻟا دﻮﻘﻌﻣ ﻰﻠﻋ لﻮﺼﺤﻟا ءﺎﻨﺛا ﻰﻔﺧ أﻄﺨﻟا ﺐﺒﺴﺑ نﻮﻜﻳ ﺪﻗ", 12)), TcAppSharedMethods.MainForm, false);
            }
        }

        /// <summary>
        /// Worker-thread part of a successful login: it refreshes portfolios, queues an error box
        /// to the UI thread on failure, and then starts the streamer.
        /// </summary>
        private void actionForRefreshPortfolio()
        {
            bool isSuccess = false;
            RefreshNordevioPortfolios(out isSuccess);
            if (!isSuccess)
            {
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ﺔﻛﺮﺸﻤﻟا سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا, ", 0)
                            , "", TcTextTranslation.ArabizingFormText("حارﺪﻘﻟا تﻼﺸﻔﺑ حﺎﺘﻔﺘﻓ", 11)), TcAppSharedMethods.MainForm, false);
                }));
            }
            // Runs whether or not the refresh succeeded. With no portfolios loaded,
            // CreatePortfoliosQueue returns null and no portfolio topic is subscribed.
            StartNordevioStreamerAndSubscribePortfolios();
        }

        /// <summary>
        /// Downloads portfolio data and reports the outcome through isSuccess. A null response
        /// counts as failure. The active-login log call and the error box both follow the download.
        /// </summary>
        private void RefreshNordevioPortfolios(out bool isSuccess)
        {
            var response = Portfolios.UpdatePortfoliosDataFromServer();
            isSuccess = (response != null && response.IsSuccess);
            // Called after the download so the logged count reflects the portfolios just loaded.
            LogActiveLogin();
            // The message box is queued to MainForm because this method runs on a worker thread.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
            {
                if (response == null || !response.IsSuccess)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("    ﺔﻛﺮﺸﻤﻟا سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا تﺎﻧﺎﻴﺒﻟﺎﺑ   ", 0)
                        , "", TcTextTranslation.ArabizingFormText("حارﺪﻘﻟا تﻼﺸﻔﺑ حﺎﺘﻔﺘﻓ", 11)), TcAppSharedMethods.MainForm, false);
                }
            }));
        }

        /// <summary>
        /// Closes every trading window this service opened: the registered buy/sell screens, the
        /// floating toolbar, and the portfolio and orders screens. It also rebuilds the chart order
        /// controls.
        /// </summary>
        public void CloseNordevioOpenedScreen()
        {
            CloseAllBuyAndSellScreens();
            // When Logout reaches this call, Dispose has already set Portfolios to null. The
            // rebuild therefore creates no control and only redraws the charts.
            RefreshOrdersOnAllCharts();
            if (NordevioFloatingBuySellDialog.Instance != null)
            {
                NordevioFloatingBuySellDialog.Instance.Close();
            }
            if (NordevioMyPortfolioScreen._Instance != null)
            {
                NordevioMyPortfolioScreen._Instance.Close();
            }
            if (NordevioMyOrdersScreen._Instance != null)
            {
                NordevioMyOrdersScreen._Instance.Close();
            }
        }

        /// <summary>
        /// Thin pass-through to the loader. ApplySmartOrder reads its Result as a purchase power
        /// object when the call succeeds.
        /// </summary>
        public NordevioServiceResponse GetPurchasePower(string portfolioNumber, string exchangeCode, string symbol)
        {
            return _DataLoader.GetPurchasePower(portfolioNumber, exchangeCode, symbol);
        }
        
        /// <summary>
        /// First step of placing an order. IsNewOrder chooses the loader's add path or its update
        /// path, and ConfirmOrder uses the same rule afterwards.
        /// </summary>
        public NordevioServiceResponse PreConfirmOrder(TickerChartLive_Properties.cls_NordevioOrderInfo order)
        {
            if (!IsNewOrder(order))
            {
                return _DataLoader.PreConfirmUpdateOrder(order);
            }
            else
            {
                return _DataLoader.PreConfirmAddOrder(order);
            }
        }

        /// <summary>
        /// "-1" comes from CreateNewOrder and ApplySmartOrder, and "0" comes from
        /// CreateNewOrderFromPosition. Any other id is treated as an existing order to update, and
        /// the comparison is exact, so a null Id also counts as existing.
        /// </summary>
        public bool IsNewOrder(TickerChartLive_Properties.cls_NordevioOrderInfo order)
        {
            return order.Id == "-1" || order.Id == "0";
        }
        
        /// <summary>
        /// Second step after PreConfirmOrder for the same order, as ApplySmartOrder does it. The
        /// shared IsNewOrder rule keeps both steps on the same add or update path.
        /// </summary>
        public NordevioServiceResponse ConfirmOrder(TickerChartLive_Properties.cls_NordevioOrderInfo order)
        {
            if (!IsNewOrder(order))
            {
                return _DataLoader.ConfirmUpdateOrder(order);
            }
            else
            {
                return _DataLoader.ConfirmAddOrder(order);
            }
        }
        
        /// <summary>
        /// Thin pass-through to the loader. The chart close handler reaches deletion through
        /// NordevioDeleteSeveralOrdersDialog instead.
        /// </summary>
        public NordevioServiceResponse DeleteOrder(TickerChartLive_Properties.cls_NordevioOrderInfo order)
        {
            return _DataLoader.DeleteOrder(order);
        }

        /// <summary>
        /// Fetches the order's details and derives the revert action from the most recent action. A
        /// failed details response is returned as is, and a Result that is not order details
        /// returns null.
        /// </summary>
        public NordevioServiceResponse RevertOrder(TickerChartLive_Properties.cls_NordevioOrderInfo order)
        {
            var response = Portfolios.GetOrderDetails(order);
            if (!response.IsSuccess)
            {
                return response;
            }
            var orderDetails = response.Result as NordevioOrderDetailsInfo;
            if (orderDetails == null)
            {
                return null;
            }
            string actionType = null;
            // Actions must hold at least one entry, and only the last one counts. For example,
            // actions [Queued, Modified] end with Modified, so "Cancel" is sent.
            var lastAction = orderDetails.Actions[orderDetails.Actions.Length - 1];

            // Any other last action, such as Executed or Cancelled, matches no case, and
            // actionType reaches the loader as null.
            switch (lastAction.ActionType)
            {
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.Modified:
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.PartiallyExecuted:
                    actionType = "Cancel";
                    break;
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.Queued:
                    actionType = "Delete";
                    break;
            }
            return _DataLoader.RevertOrder(order, actionType);
        }
        
        /// <summary>
        /// Builds a blank buy or sell order with default values. The caller then opens it in the
        /// buy/sell screen.
        /// </summary>
        public TickerChartLive_Properties.cls_NordevioOrderInfo CreateNewOrder(TickerChartLive_Properties.NordevioOrderType type, string symbol, int quantity)
        {
            var nordevioSymbolInfo = GetNordevioSymbol(symbol);
            var order = new TickerChartLive_Properties.cls_NordevioOrderInfo();
            order.Id = "-1";
            order.Type = type;
            // The empty portfolio number is filled in later by OpenBuySellScreen, from the
            // selected or last used portfolio.
            order.PortfolioNumber = "";
            order.Symbol = nordevioSymbolInfo.NordevioSymbol;

           
            // The exchange code is looked up with the chart symbol, which carries the market
            // suffix, while the order itself stores the bare broker symbol.
            order.ExchangeCode = GetExchangeCode(nordevioSymbolInfo.TickerchartSymbol);
            order.Date = DateTime.Now;
            order.ExecutionType = TickerChartLive_Properties.NordevioOrderExecutionType.Limit;
            order.Quantity = quantity;
            order.DiscloseQuantity = 0;
            order.ExecutedQuantity = 0;
            // Price starts at 0. OpenBuyScreen and OpenSellScreen pass their price separately as
            // the screen's suggested price.
            order.Price = 0;
            order.ExpirationType = TickerChartLive_Properties.NordevioOrderExpirationType.Today;
            order.ExpirationTillDate = DateTime.Now; 
            order.StatusType = TickerChartLive_Properties.NordevioOrderStatusType.Working;
            order.LastActionStatusType = TickerChartLive_Properties.NordevioOrderLastActionStatusType.SentSuccessfully;
            return order;
        }

        /// <summary>
        /// Builds a sell order that closes the free part of a position. The already committed part
        /// goes into ExecutedQuantity. For example, a position of 100 with 60 free gives quantity
        /// 60 and executed quantity 40.
        /// </summary>
        public TickerChartLive_Properties.cls_NordevioOrderInfo CreateNewOrderFromPosition(TickerChartLive_Properties.cls_NordevioPositionInfo position)
        {
            var nordevioSymbolInfo = GetNordevioSymbol(position.Symbol);
            var order = new TickerChartLive_Properties.cls_NordevioOrderInfo();
            // Id "0" also counts as new in IsNewOrder, so this order is added rather than updated.
            order.Id = "0";
            order.Type = TickerChartLive_Properties.NordevioOrderType.Sell;
            order.PortfolioNumber = position.PortfolioNumber;
            order.Symbol = nordevioSymbolInfo.NordevioSymbol;
             
            order.ExchangeCode = GetExchangeCode(nordevioSymbolInfo.TickerchartSymbol);
            order.Date = DateTime.Now;
            order.ExecutionType = TickerChartLive_Properties.NordevioOrderExecutionType.Limit;
            order.Quantity = position.FreeQuantity;
            order.DiscloseQuantity = 0;
            order.ExecutedQuantity = position.Quantity - position.FreeQuantity;
            order.Price = 0;
            order.ExpirationType = TickerChartLive_Properties.NordevioOrderExpirationType.Today;
            order.ExpirationTillDate = DateTime.Now; 
            order.StatusType = TickerChartLive_Properties.NordevioOrderStatusType.Working;
            order.LastActionStatusType = TickerChartLive_Properties.NordevioOrderLastActionStatusType.SentSuccessfully;
            return order;
        }

        /// <summary>
        /// Pass-through to the loader, which computes the buyable quantity from the order and the
        /// given buying power.
        /// </summary>
        public NordevioServiceResponse GetQuantityCanBuy(TickerChartLive_Properties.cls_NordevioOrderInfo orderInfo, decimal buyingPower)
        {
            return _DataLoader.GetQuantityCanBuy(orderInfo, buyingPower);
        }

        /// <summary>
        /// Maps the order side to translated display text. Values without a case return null.
        /// </summary>
        public static string TranslateNordevioOrderType(TickerChartLive_Properties.NordevioOrderType nordevioOrderType)
        {
            switch (nordevioOrderType)
            {
                case TickerChartLive_Properties.NordevioOrderType.Buy:
                    return TcTextTranslation.ArabizingFormText("سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا", 14);
                case TickerChartLive_Properties.NordevioOrderType.Sell:
                    return TcTextTranslation.ArabizingFormText("سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا", 13);
            }
            return null;
        }

        /// <summary>
        /// Several related statuses map to one caption. Rejected, Hold, New and Pending break out
        /// of the switch and, like unlisted values, return null, so display code must accept null.
        /// </summary>
        public static string TranslateNordevioOrderStatus(TickerChartLive_Properties.NordevioOrderStatusType orderStatusType)
        {
            switch (orderStatusType)
            {
                case TickerChartLive_Properties.NordevioOrderStatusType.NotFilled:
                case TickerChartLive_Properties.NordevioOrderStatusType.NotFilledPendingNewOrder:
                case TickerChartLive_Properties.NordevioOrderStatusType.NotFilledPendingModify:
                    return TcTextTranslation.ArabizingFormText("ﻒﻴﻗﻮﺗ مﺎﻌﺗ", 10);
                case TickerChartLive_Properties.NordevioOrderStatusType.PartiallyFilled:
                case TickerChartLive_Properties.NordevioOrderStatusType.PartiallyFilledPendingNewOrder:
                case TickerChartLive_Properties.NordevioOrderStatusType.PartiallyFilledPendingModify:
                    return TcTextTranslation.ArabizingFormText("ﻲﺋﺰﺟ ﻩﺬﻨﺗ", 27);
                case TickerChartLive_Properties.NordevioOrderStatusType.Filled:
                case TickerChartLive_Properties.NordevioOrderStatusType.FilledPendingCancel:
                case TickerChartLive_Properties.NordevioOrderStatusType.FilledPendingNewOrder:
                case TickerChartLive_Properties.NordevioOrderStatusType.FilledPendingModify:
                case TickerChartLive_Properties.NordevioOrderStatusType.PartiallyFilledPendingCancel:
                    return TcTextTranslation.ArabizingFormText("لﺎﻤﻛا  ﻲﻟإ تﻮﻓر", 28);
                case TickerChartLive_Properties.NordevioOrderStatusType.Canceled:
                case TickerChartLive_Properties.NordevioOrderStatusType.CanceledPendingNewOrder:
                case TickerChartLive_Properties.NordevioOrderStatusType.CanceledPendingModify:
                    return TcTextTranslation.ArabizingFormText("حﻼﻐﻤﻟا", 18);
                case TickerChartLive_Properties.NordevioOrderStatusType.Expired:
                case TickerChartLive_Properties.NordevioOrderStatusType.ExpiredPendingModify:
                    return TcTextTranslation.ArabizingFormText("ﺪﻘﻨﻄﺨﻤﻟا", 19);
                case TickerChartLive_Properties.NordevioOrderStatusType.Rejected:
                    break;
                case TickerChartLive_Properties.NordevioOrderStatusType.Hold:
                    break;
                case TickerChartLive_Properties.NordevioOrderStatusType.Working:
                    return TcTextTranslation.ArabizingFormText("لﺎﻤﺘﻜﻣ", 15);
                case TickerChartLive_Properties.NordevioOrderStatusType.New:
                    break;
                case TickerChartLive_Properties.NordevioOrderStatusType.Pending:
                    break;
                case TickerChartLive_Properties.NordevioOrderStatusType.PendingNewWorking:
                    return TcTextTranslation.ArabizingFormText("ﻞﻘﻌﻣ", 17);
                case TickerChartLive_Properties.NordevioOrderStatusType.PendingModifyWorking:
                    return TcTextTranslation.ArabizingFormText("ﻞﻘﻌﻣ", 16);
                case TickerChartLive_Properties.NordevioOrderStatusType.CanceledPendingCancel:
                    return TcTextTranslation.ArabizingFormText("ﻂﻠﻐﻣ", 20);
                case TickerChartLive_Properties.NordevioOrderStatusType.CancelError:
                    return TcTextTranslation.ArabizingFormText("زﺎﺠﻨﻟا ﻲﻓ ﺄﻄﺧ", 21);
                case TickerChartLive_Properties.NordevioOrderStatusType.HoldPending:
                    return TcTextTranslation.ArabizingFormText("ﻖﺣﺎﻟ", 22);
            }
            return null;
        }

        /// <summary>
        /// Maps a status filter group to its caption. Unlisted groups return null.
        /// </summary>
        public static string TranslateNordevioOrderStatusGroups(TickerChartLive_Properties.NordevioOrderStatusGroups nordevioOrderStatusGroups)
        {
            switch (nordevioOrderStatusGroups)
            {
                case TickerChartLive_Properties.NordevioOrderStatusGroups.All:
                    return TcTextTranslation.ArabizingFormText("لﻛ", 9);
                case TickerChartLive_Properties.NordevioOrderStatusGroups.Active:
                    return TcTextTranslation.ArabizingFormText("ﻂﺸﻨﻣ", 10);
                case TickerChartLive_Properties.NordevioOrderStatusGroups.Fulfilled:
                    return TcTextTranslation.ArabizingFormText("ﺎﻤﻠﻛ ﺬﻔﻨﻣ", 11);
                case TickerChartLive_Properties.NordevioOrderStatusGroups.NonFulfilled:
                    return TcTextTranslation.ArabizingFormText("ﺎﻤﻠﻛ ﺬﻔﻨﻣ ﺮﻴﻏ", 12);
            }
            return null;
        }

        /// <summary>
        /// Maps each expiration type to its caption. Unlisted values return null.
        /// </summary>
        public static string TranslateNordevioOrderExpirationType(TickerChartLive_Properties.NordevioOrderExpirationType nordevioOrderExpirationType)
        {
            switch (nordevioOrderExpirationType)
            {
                case TickerChartLive_Properties.NordevioOrderExpirationType.Today:
                    return TcTextTranslation.ArabizingFormText("مﻮﻴﻟا", 25);
                case TickerChartLive_Properties.NordevioOrderExpirationType.TillDate:
                    return TcTextTranslation.ArabizingFormText("دﺪﺤﻣ مﻮﻴﻟﺎﺑ", 26);
                case TickerChartLive_Properties.NordevioOrderExpirationType.tillCanceled:
                    return TcTextTranslation.ArabizingFormText("ﻪﻠﻜﺑ ﻊﻨﻘﻣ", 27);
                case TickerChartLive_Properties.NordevioOrderExpirationType.FillOrKill:
                    return TcTextTranslation.ArabizingFormText("ﻚﻨﻴﻋ وا ﺔﻓﻮﻠﻣ", 28);
                case TickerChartLive_Properties.NordevioOrderExpirationType.Immediate:
                    return TcTextTranslation.ArabizingFormText("ﻒﻳر وا مﺎﻴﻗ", 29);
            }
            return null;
        }
        
        /// <summary>
        /// Only Limit and Market have captions. Any other value returns null.
        /// </summary>
        public static string TranslateNordevioOrderExecutionType(TickerChartLive_Properties.NordevioOrderExecutionType nordevioOrderExecutionType)
        {
            switch (nordevioOrderExecutionType)
            {
                case TickerChartLive_Properties.NordevioOrderExecutionType.Limit:
                    return TcTextTranslation.ArabizingFormText("قﻮﺴﻟا رﻊﺴﺑ", 23);
                case TickerChartLive_Properties.NordevioOrderExecutionType.Market:
                    return TcTextTranslation.ArabizingFormText("رﺪﺤﺑ", 24);
            }
            return null;
        }

        /// <summary>
        /// Maps the fill type to its caption. Unlisted values return null.
        /// </summary>
        public static string TranslateNordevioOrderFillType(TickerChartLive_Properties.NordevioOrderFillType nordevioOrderFillType)
        {
            switch (nordevioOrderFillType)
            {
                case TickerChartLive_Properties.NordevioOrderFillType.Full:
                    return TcTextTranslation.ArabizingFormText("كﺮﺘﺘﻟا ﺎﻓﻮﻠﻣ", 42);
                case TickerChartLive_Properties.NordevioOrderFillType.Partial:
                    return TcTextTranslation.ArabizingFormText("كﺮﺘﺘﻟا ﻲﺋﺰﺟ", 43);
                case TickerChartLive_Properties.NordevioOrderFillType.AllOrNone:
                    return TcTextTranslation.ArabizingFormText("اﺪﺣاو ﻞﻜﻟ كﺮﺘﺘﻟا", 44);
            }
            return null;
        }

        /// <summary>
        /// Caption for an entry in the order details history. Unlisted action types return null.
        /// </summary>
        public static string TranslateNordevioOrderDetailsActionTypeType(TickerChartLive_Properties.NordevioOrderDetailsActionTypeType nordevioOrderDetailsActionTypeType)
        {
            switch (nordevioOrderDetailsActionTypeType)
            {
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.Executed:
                    return TcTextTranslation.ArabizingFormText("ﺬﻴﻔﻨﺗ", 45);
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.Modified:
                    return TcTextTranslation.ArabizingFormText("لﺪﻌﻤﻣ", 46);
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.PartiallyExecuted:
                    return TcTextTranslation.ArabizingFormText("ﻲﺋﺰﺟ ﺬﻴﻔﻨﺗ", 47);
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.Queued:
                    return TcTextTranslation.ArabizingFormText("خﺪﻣ", 48);
                case TickerChartLive_Properties.NordevioOrderDetailsActionTypeType.Cancelled:
                    return TcTextTranslation.ArabizingFormText("ﻦﺤﻠﻐﻣ", 49);
            }
            return null;
        }

        /// <summary>
        /// Caption for the last action's delivery status. Unlisted values return null.
        /// </summary>
        public static string TranslateNordevioOrderLastActionStatusType(TickerChartLive_Properties.NordevioOrderLastActionStatusType nordevioOrderLastActionStatusType)
        {
            switch (nordevioOrderLastActionStatusType)
            {
                case TickerChartLive_Properties.NordevioOrderLastActionStatusType.SentError:
                    return TcTextTranslation.ArabizingFormText("كﺮﺘﺘﻟا ﻲﻓ أﻮﻄﺨﻟا", 50);
                case TickerChartLive_Properties.NordevioOrderLastActionStatusType.SentSuccessfully:
                    return TcTextTranslation.ArabizingFormText("حﻮﺠﻨﺑ مﺪﻗ", 51);
                case TickerChartLive_Properties.NordevioOrderLastActionStatusType.Accepted:
                    return TcTextTranslation.ArabizingFormText("ﻞﺒﻗ", 52);
                case TickerChartLive_Properties.NordevioOrderLastActionStatusType.Executed:
                    return TcTextTranslation.ArabizingFormText("ﺬﻴﻔﻨﺗ", 53);
                case TickerChartLive_Properties.NordevioOrderLastActionStatusType.Waiting:
                    return TcTextTranslation.ArabizingFormText("ﻞﻴﻇﺎﺗ", 54);
                case TickerChartLive_Properties.NordevioOrderLastActionStatusType.Rejected:
                    return TcTextTranslation.ArabizingFormText("ﻞﺒﻘﻳ ﻢﻟ", 55);
            }
            return null;
        }
        
        /// <summary>
        /// Maps the PowerCurrency code to translated text by exact string match. Any exception, for
        /// example from a null argument, is logged to the server logger rather than thrown.
        /// </summary>
        public static string GetPurchasePowerCurrencyText(TickerChartLive_Properties.cls_NordevioPurchasePowerInfo purchasePowerInfo)
        {
            try
            {
                string value = "";
                switch (purchasePowerInfo.PowerCurrency)
                {
                    case "1":
                        value = TcTextTranslation.ArabizingFormText("دﺮﻘﻨﻟا   لﺎﺣ ﻲﻓ ﻊﺑﺎﻄﻣ ﺮﻴﻏ", 30);
                        break;
                    case "2":
                        value = TcTextTranslation.ArabizingFormText("دﺮﻘﻨﻟا لﺎﺣ ﻲﻓ ﻊﺑﺎﻄﻣ", 31);
                        break;
                    case "3":
                        value = TcTextTranslation.ArabizingFormText("ﺎﻧﺎﻐﻳﺮﻳا تﺎﺑ", 32);
                        break;
                    case "4":
                        value = TcTextTranslation.ArabizingFormText("بﻮﻨﺟ ﺎﻳﺮﻴﻛ تﺎﺑ", 33);
                        break;
                    case "5":
                        value = TcTextTranslation.ArabizingFormText("ﻲﺋﺰﺟ لﺎﺣ ﻲﻓ بﻮﺴﺤﻣ", 34);
                        break;
                    case "6":
                        value = TcTextTranslation.ArabizingFormText("ىﺮﺧأ ﺔﺠﻟﺎﻌﻣ تﻼﻋ ﺪﺳرﻮﻨﺗ ﺔﺠﻟﺎﻌﻣ", 34);
                        break;
                    case "7":
                        value = TcTextTranslation.ArabizingFormText("ﺔﻴﺳارﺎﻐﻧإ ﻪﻤﻳدﺎﻗ  ﻩﺬﻫ ﻊﻴﻤﺟ تﺎﺑ", 36);
                        break;
                    case "8":
                        value = TcTextTranslation.ArabizingFormText("دوﺮﻜﻟا  > 9 ﺔﻴﻧﺎﺜﻟا", 37);
                        break;
                    case "9":
                        value = TcTextTranslation.ArabizingFormText("", 38);
                        break;
                }
                return value;
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp);
            }
            return "";

        }

        /// <summary>
        /// Gate used before acting on any loader response. It returns true only when the internet
        /// is up, the broker connection flag is on and the response succeeded. With
        /// showFeedBackMessage false it only returns the verdict: no dialogs and no login attempts.
        /// </summary>
        public bool ValidateResponse(NordevioServiceResponse serviceResponse, bool showFeedBackMessage = true)
        {
            // Checks run from the broadest condition to the most specific, so a lost internet
            // connection or a disconnected broker is reported instead of a generic request
            // failure.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                if (showFeedBackMessage)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("تﺎﺒﻠﻄﻟا ﺬﻴﻔﻨﺗ", 0)
                                , "", TcTextTranslation.ArabizingFormText("ﻲﺣﺎﻤﺘﻧإ", 5)), TcAppSharedMethods.MainForm, false);
                }
                return false;
            }
            if (!ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker)
            {
                if (showFeedBackMessage)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا  ﺔﻛﺮﺷ", 0) 
                                , "", TcTextTranslation.ArabizingFormText("تﺎﺒﻠﻄﻟا ﺢﻴﺤﺻ ﻚﻨﻜﻤﻳ  ﻻ", 10)), TcAppSharedMethods.MainForm, false);
                }
                return false;
            }
            // A null response is the loader's answer when no usable result came back. Without a
            // token a login is started on a worker thread; with a token a generic error is shown.
            if (serviceResponse == null)
            {
                if (showFeedBackMessage)
                {
                    if (!IsLoggedIn())
                    {
                        new MethodInvoker(LoginInternally).BeginInvoke(null, null);
                    }
                    else
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا ﻊﻣ تﻼﺼﺘﻟا ءﺎﻨﺛا  ﻞﻓﺎﻔﻟا ﺄﻄﺨﻟا", 0)
                                , "", TcTextTranslation.ArabizingFormText("ﻲﻟﺎﺣ ﺊﺠﻔﻤﻟا ﺄﻄﺨﻟا  داﺪﺻإ", 11)), TcAppSharedMethods.MainForm, false);
                    }
                }
                return false;
            }
            if (!serviceResponse.IsSuccess)
            {
                if (showFeedBackMessage)
                {
                    // This branch applies both to a null response and to a failed one: without a
                    // token the user is sent to login rather than shown the server text.
                    if (!IsLoggedIn())
                    {
                        new MethodInvoker(LoginInternally).BeginInvoke(null, null);
                    }
                    else
                    {
                        // An expired session forces a fresh login on a worker thread. Other
                        // failures show the server's own text taken from Result.
                        if (serviceResponse.IsSessionExpired)
                        {
                            new MethodInvoker(ForceReLoginIntoNordevio).BeginInvoke(null, null);
                        }
                        else
                        {
                            ShowErrorMessageFromNordevio(serviceResponse);
                        }
                    }
                }
                return false;
            }
            return true;
        }


        /// <summary>
        /// Exchanges the stored refresh token for a new pair. The loader must already hold a token,
        /// because its RefreshToken is read without a null check.
        /// </summary>
        public void RefreshToken()
        {
            var tokenInfo = _DataLoader.RefreshToken(NordevioTokenUrl, _DataLoader.ClientId, _DataLoader.ClientSecret, _DataLoader.NordevioTokenInfo.RefreshToken);

            // The old token is kept unless both keys come back, so a partial reply never leaves an
            // access token without a refresh token.
            if (tokenInfo == null || !tokenInfo.ContainsKey("access_token") || !tokenInfo.ContainsKey("refresh_token"))
            {
                return;
            }

            _DataLoader.NordevioTokenInfo = new TickerChartLive_Properties.NordevioTokenInfo(tokenInfo["access_token"], tokenInfo["refresh_token"]);
        }

        /// <summary>
        /// Clears the token and reruns the session check. The check then fails immediately and
        /// queues the callback, which opens the connecting dialog on the UI thread.
        /// </summary>
        private void ForceReLoginIntoNordevio()
        {
            LogoutOnThisThread();
            LoginInternally();
        }
        
        /// <summary>
        /// Does nothing; IsAccountBalanceScreenSupported returns false for this broker.
        /// </summary>
        public void OpenAccountBalance()
        {
        }

        /// <summary>
        /// Does nothing; the matching Is...Supported check returns false.
        /// </summary>
        public void OpenCashTransferFromPortfolio()
        {
        }
        public void OpenCashTransferBetweenPortfolios()
        {
        }

        public void OpenCashTransferBetweenAccounts()
        {
        }

        public bool IsSettingsSupported()
        {
            return true;
        }

        /// <summary>
        /// Requires a token; without one it shows an error and returns. On OK it copies two
        /// settings into NordevioInfo, saves the application properties and tells every registered
        /// buy/sell screen about the change.
        /// </summary>
        public void OpenSettings(Form parentForm, string currentTab = null)
        {
            if (!IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا", 0)
                            , "", TcTextTranslation.ArabizingFormText("ﻲﻟﺎﺣ ﺊﺠﻔﻤﻟا ﺄﻄﺨﻟا  داﺪﺻإ", 10)), parentForm, false);
                return;
            }
            var settingsDialog = new NordevioSettingsDialog();
            if (!string.IsNullOrEmpty(currentTab))
            {
                settingsDialog.CurrentTab = currentTab;
            }
            if (settingsDialog.ShowDialog(parentForm) == DialogResult.OK)
            {
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowAddSmartOrderDialogAfterAddingAlert = settingsDialog.ShowAddSmartOrderDialogAfterAddingAlert;
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.RememberMe = settingsDialog.RememberMe;
                // The properties are saved before the screens are notified, so a screen that
                // rereads the settings sees the stored values.
                TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
                HandleNordevioGeneralSettingsChanged();
            }
        }

        /// <summary>
        /// Null-safe check of the raw loader response flag.
        /// </summary>
        public static bool IsSuccess(NordevioLoaderBaseResponse response)
        {
            return response != null && response.isSuccess;
        }
        /// <summary>
        /// Returns the server message only for a failed response. A null response or a successful
        /// one yields null.
        /// </summary>
        public static string ExtractErrorMessage(NordevioLoaderBaseResponse response)
        {
            return (response != null && !response.isSuccess ? response.message : null);
        }

        public bool CanSellStock(string companySymbol)
        {
            return true;
        }


        /// <summary>
        /// Ends the broker session: it turns off the connection flag, stops the streamer, disposes
        /// the service, clears the token in the background, closes trading screens and removes the
        /// portfolio watchlists.
        /// </summary>
        public void Logout()
        {
            // Portfolio numbers are copied first because Dispose below sets Portfolios to null.
            var portfoliosIds = new List<string>();
            foreach (var portfolio in Portfolios.Portfolios)
            {
                portfoliosIds.Add(portfolio.PortfolioNumber);
            }
            ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker = false;
            StopNordevioStreamer();
            // Dispose clears the singleton, so any later Instance access builds a new service.
            // This object still finishes the remaining steps with its own loader.
            Dispose();
            MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(false);
            // Token clearing runs on a thread-pool thread through LogOutFromNordevio, which logs
            // exceptions instead of throwing them.
            new MethodInvoker(LogOutFromNordevio).BeginInvoke(null, null);
            CloseNordevioOpenedScreen();
            foreach (var portfolioId in portfoliosIds)
            {
                // Each former portfolio is announced as a deleted watchlist. The toolbar
                // subscribers are notified once after the loop.
                WatchlistsService.Instance.NotifySubscribers_WatchlistDeleted(portfolioId);
            }
            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
        }

        /// <summary>
        /// Worker-thread wrapper that logs any exception from LogoutOnThisThread, so a failure
        /// cannot escape on the thread-pool thread.
        /// </summary>
        private void LogOutFromNordevio()
        {
            try
            {
                LogoutOnThisThread();
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Drops the in-memory token when one exists. Without a token it returns without doing
        /// anything.
        /// </summary>
        public void LogoutOnThisThread()
        {
            if (!IsLoggedIn())
            {
                return;
            }
            _DataLoader.NordevioTokenInfo = null;
        }


        /// <summary>
        /// Opens the portfolio screen through DockableScreensService, which receives only the
        /// screen's parameter type.
        /// </summary>
        public void OpenMyPortfolio()
        {
            DockableScreensService.Instance.OpenDockableWindow(new NordevioMyPortfolioScreenParams());
        }

        public void OpenMyOrders()
        {
            DockableScreensService.Instance.OpenDockableWindow(new NordevioMyOrdersScreenParams());
        }
        
        /// <summary>
        /// Turns the floating buy/sell toolbar on: it stores the flag, shows the theme's checked
        /// images on the menu item and opens the dialog unless it is already open.
        /// </summary>
        public void ShowBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowBuySellFloatingToolbar = true;
            MDI.Instance.MainMenu._MainMenuTadawul_ShowBuySellTape.ItemImage = ObtaRia.Main.CurrentTheme.Nordevio_MainMenu_Checked;
            MDI.Instance.MainMenu._MainMenuTadawul_ShowBuySellTape.ItemHoverImage = ObtaRia.Main.CurrentTheme.Nordevio_MainMenu_Checked_MouseEnter;
            if (NordevioFloatingBuySellDialog.Instance == null)
            {
                NordevioFloatingBuySellDialog.GetInstance.Show();
            }
        }

        /// <summary>
        /// Reverse of ShowBuySellTape: clearing the images removes the checked look from the menu
        /// item.
        /// </summary>
        public void HideBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowBuySellFloatingToolbar = false;
            MDI.Instance.MainMenu._MainMenuTadawul_ShowBuySellTape.ItemImage = null;
            MDI.Instance.MainMenu._MainMenuTadawul_ShowBuySellTape.ItemHoverImage = null;
            if (NordevioFloatingBuySellDialog.Instance != null)
            {
                NordevioFloatingBuySellDialog.Instance.Close();
            }
        }

        public bool IsBuySellTapeIsVisible()
        {
            return ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowBuySellFloatingToolbar;
        }

        /// <summary>
        /// Exposes each portfolio as a watchlist whose ID is the portfolio number. The list is
        /// empty when the broker is disconnected or no portfolios are loaded. It reads through
        /// Instance, not this.
        /// </summary>
        public List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
        {
            var result = new List<UserWatchlistInfo>();
            if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker
                && Instance.Portfolios.Portfolios != null && Instance.Portfolios.Portfolios.Count > 0)
            {
                foreach (var portfolio in Instance.Portfolios.Portfolios)
                {
                    var portfolioInfo = new UserWatchlistInfo();
                    portfolioInfo.ID = portfolio.PortfolioNumber;
                    portfolioInfo.Name = GetPortfolioName(portfolio);
                    var symbols = Instance.Portfolios.GetPortfolioSymbols(portfolio.PortfolioNumber);
                    if (symbols != null && symbols.Count > 0)
                    {
                        // Symbols keeps its default when the portfolio holds no symbols.
                        portfolioInfo.Symbols = symbols;
                    }
                    result.Add(portfolioInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// 0 when disconnected or when nothing is loaded; otherwise the number of loaded
        /// portfolios.
        /// </summary>
        public int GetPortfoliosCount()
        {
            int portfoliosCount = 0;
            if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker
                && Instance.Portfolios.Portfolios != null && Instance.Portfolios.Portfolios.Count > 0)
            {
                portfoliosCount += Instance.Portfolios.Portfolios.Count;
            }
            return portfoliosCount;
        }

        /// <summary>
        /// Empty list unless connected with portfolios loaded; otherwise whatever Portfolios
        /// returns for that id.
        /// </summary>
        public List<string> GetPortfolioSymbols(string portfolioId)
        {
            var result = new List<string>();
            if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker
                && Instance.Portfolios.Portfolios != null && Instance.Portfolios.Portfolios.Count > 0)
            {
                result = Instance.Portfolios.GetPortfolioSymbols(portfolioId);
            }
            return result;
        }

        /// <summary>
        /// A watchlist id belongs to this broker when GetPortfolioName finds a portfolio with that
        /// number. That only happens while connected with portfolios loaded.
        /// </summary>
        public bool IsBrokerWatchlist(string watchlistId)
        {
            if (string.IsNullOrEmpty(watchlistId))
            {
                return false;
            }
            string id = watchlistId;
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            return GetPortfolioName(id) != null;
        }

        /// <summary>
        /// One order-and-position overlay per open chart, keyed by the chart's WindowGUID.
        /// RefreshOrdersOnAllCharts rebuilds the whole set, and ChartRemoved drops single entries.
        /// </summary>
        private Dictionary<string, PositionsAndOrdersOnChartControl> _PositionsAndOrdersOnChartController;
        
        /// <summary>
        /// The rebuild is queued to the UI thread, and it recreates controls for every open chart,
        /// not just the new one.
        /// </summary>
        public void NewChartOpened(ChartScreen chartScreen)
        {
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
            {
                RefreshOrdersOnAllCharts();
            }));
        }
        
        /// <summary>
        /// Disposes and forgets the closed chart's overlay. A chart without an entry is ignored.
        /// </summary>
        public void ChartRemoved(ChartScreen chartScreen)
        {
            if (_PositionsAndOrdersOnChartController.ContainsKey(chartScreen.WindowGUID))
            {
                _PositionsAndOrdersOnChartController[chartScreen.WindowGUID].Dispose();
                _PositionsAndOrdersOnChartController[chartScreen.WindowGUID] = null;
                _PositionsAndOrdersOnChartController.Remove(chartScreen.WindowGUID);
            }
        }

        

        /// <summary>
        /// With RememberMe the token stays as it is; otherwise it is dropped, so IsLoggedIn reports
        /// false.
        /// </summary>
        public void OnClosingApplication()
        {
            if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.RememberMe)
            {
                // leave the ingormation to restore it next itme
                return;
            }
            _DataLoader.NordevioTokenInfo = null;
            return;
        }
        /// <summary>
        /// Disposes every overlay and builds a new one per open chart, but only while portfolios
        /// exist. Each overlay's order events are wired to this service.
        /// </summary>
        public void RefreshOrdersOnAllCharts()
        {
            var openedCharts = BrokersController.GetAllOpenedChart();
            DisposeOrdersOnChart();
            foreach (var chart in openedCharts)
            {
                if (this.Portfolios != null && this.Portfolios.Portfolios.Count > 0)
                {
                    var control = new PositionsAndOrdersOnChartControl(chart);
                    control.OrderChanged += OrderOnChartOnOrderChanged;
                    control.OrderClosed += OrderOnChartOnOrderClosed;
                    control.OrderDoubleClick += OrderOnChartOnOrderDoubleClick;
                    control.OrderOnChartSettings = chart.ChartControlProperties.DrawingsInfo;
                    // WindowGUID must be unique among open charts, since Dictionary.Add throws on
                    // a duplicate key. The dictionary was replaced by an empty one just above.
                    _PositionsAndOrdersOnChartController.Add(chart.WindowGUID, control);
                }
                // Every chart is asked to redraw, even when no overlay was added, so charts
                // repaint after their overlays were disposed.
                chart.tickerChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Pushes the chart's current drawing settings into its existing overlay. A chart without
        /// an overlay is ignored.
        /// </summary>
        public void RefreshOrdersOnChart(ChartScreen chartScreen)
        {
            if (!_PositionsAndOrdersOnChartController.ContainsKey(chartScreen.WindowGUID))
            {
                return;
            }
            _PositionsAndOrdersOnChartController[chartScreen.WindowGUID].OrderOnChartSettings = chartScreen.ChartControlProperties.DrawingsInfo;
        }

        /// <summary>
        /// Disposes all overlays and starts a new empty dictionary, so entries marked null never
        /// stay behind.
        /// </summary>
        public void DisposeOrdersOnChart()
        {
            // Iterates a copy of the keys because assigning through the indexer changes the
            // dictionary while its keys would otherwise be enumerated.
            foreach (var windowGUID in new List<string>(this._PositionsAndOrdersOnChartController.Keys))
            {
                if (this._PositionsAndOrdersOnChartController[windowGUID] != null)
                {
                    this._PositionsAndOrdersOnChartController[windowGUID].Dispose();
                    this._PositionsAndOrdersOnChartController[windowGUID] = null;
                }
            }
            this._PositionsAndOrdersOnChartController = new Dictionary<string, PositionsAndOrdersOnChartControl>();
        }

        /// <summary>
        /// Handles an order line dragged to a new price. It needs edit authorization and an order
        /// tag, then opens the edit dialog with a copy that carries the new price.
        /// </summary>
        private void OrderOnChartOnOrderChanged(object tag, TickerChartLive_Properties.ChartOrderType chartOrderType, double newPrice)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingEditOrders, AuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingEditOrders
                    , TcAppSharedMethods.MainForm
                    , reason, AuthorizedMarketAbrv);
                return;
            }

            // Exact type match: a position tag or a subclass of the order type is ignored here.
            if (tag == null || tag.GetType() != typeof(TickerChartLive_Properties.cls_NordevioOrderInfo))
            {
                return;
            }
            var orderInfo = (TickerChartLive_Properties.cls_NordevioOrderInfo)tag;
            // The dialog edits a clone, so the stored order keeps its old price if the dialog is
            // cancelled.
            var updatedOrderInfo = (TickerChartLive_Properties.cls_NordevioOrderInfo)Common.ObjectUtils.CloneObject(orderInfo);
            updatedOrderInfo.Price = newPrice;
            if (OpenBuySellScreenEditMode(orderInfo.PortfolioNumber, updatedOrderInfo) != DialogResult.OK)
            {
                // Any result other than OK rebuilds every chart's overlays from scratch.
                RefreshOrdersOnAllCharts();
            }
        }

        /// <summary>
        /// Handles the close action on a chart item. It needs delete authorization. An order goes
        /// through a confirmation and the delete dialog, and a position opens a sell order for its
        /// free quantity.
        /// </summary>
        private void OrderOnChartOnOrderClosed(ChartScreen chartScreen, object tag)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingDeleteOrders, AuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingDeleteOrders
                    , chartScreen
                    , reason, AuthorizedMarketAbrv);
                return;
            }
            if (tag == null)
            {
                return;
            }

            if (tag.GetType() == typeof(TickerChartLive_Properties.cls_NordevioOrderInfo))
            {
                var orderInfo = (TickerChartLive_Properties.cls_NordevioOrderInfo)tag;
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("ﻞﻐﻟا دﻮﻘﻌﻣ ﺔﻇﻮﻔﺤﻣ", 0)
                    , "", TcTextTranslation.ArabizingFormText("؟دﻮﻘﻌﻤﻟا ﻩﺬﻫ ءﺎﻐﻟإ ﺪﻳﺮﺗ ﻞﻫ", 9)), chartScreen, false) != DialogResult.Yes)
                {
                    return;
                }
                var portfolioId = orderInfo.PortfolioNumber;
                var orders = new List<TickerChartLive_Properties.cls_NordevioOrderInfo>();
                orders.Add(orderInfo);
                // The delete dialog takes a list, so the single order is wrapped in one.
                new NordevioDeleteSeveralOrdersDialog(portfolioId, orders).ShowDialog();
            }
            else
            {
                // Any tag that is not an order is cast to a position. A tag of any other type
                // throws InvalidCastException.
                var position = (TickerChartLive_Properties.cls_NordevioPositionInfo)tag;
                var orderInfo = Instance.CreateNewOrderFromPosition(position);

                if (orderInfo == null)
                {
                    return;
                }
                OpenBuySellScreen(chartScreen, orderInfo.PortfolioNumber, orderInfo, null);
            }
        }

        /// <summary>
        /// Double click needs edit authorization. An order opens the edit dialog with a clone, and
        /// a position opens a closing sell order, the same way as the close action.
        /// </summary>
        private void OrderOnChartOnOrderDoubleClick(ChartScreen chartScreen, TickerChartLive_Properties.ChartOrderType chartOrderType, object tag)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingEditOrders, AuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingEditOrders
                    , TcAppSharedMethods.MainForm
                    , reason, AuthorizedMarketAbrv);
                return;
            }
            if (tag == null)
            {
                return;
            }
            if (tag.GetType() == typeof(TickerChartLive_Properties.cls_NordevioOrderInfo))
            {
                var orderInfo = (TickerChartLive_Properties.cls_NordevioOrderInfo)tag;
                var updatedOrderInfo = (TickerChartLive_Properties.cls_NordevioOrderInfo)Common.ObjectUtils.CloneObject(orderInfo);
                if (Instance.OpenBuySellScreenEditMode(orderInfo.PortfolioNumber, updatedOrderInfo) != DialogResult.OK)
                {
                    RefreshOrdersOnAllCharts();
                }
            }
            else
            {
                var position = (TickerChartLive_Properties.cls_NordevioPositionInfo)tag; 
                var orderInfo = CreateNewOrderFromPosition(position);

                if (orderInfo == null)
                {
                    return;
                }
                OpenBuySellScreen(chartScreen, orderInfo.PortfolioNumber, orderInfo, null);
            }
        }

        /// <summary>
        /// Display name for a portfolio number, or null when disconnected, when nothing is loaded
        /// or when the number is unknown. IsBrokerWatchlist and InValidatePortfolioNumber rely on
        /// that null.
        /// </summary>
        public string GetPortfolioName(string portfolioId)
        {
            if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker
               && this.Portfolios.Portfolios != null && Portfolios.Portfolios.Count > 0)
            {
                var portfolioInfo = Portfolios.GetPortfolioInfo(portfolioId);
                if (portfolioInfo != null)
                {
                    return GetPortfolioName(portfolioInfo);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live list held by Portfolios, not a copy. A new empty list is returned only
        /// when Portfolios is null, as after Dispose.
        /// </summary>
        public List<TickerChartLive_Properties.cls_NordevioPortfolioInfo> GetAllPortfolios()
        {
            if (this.Portfolios == null)
            {
                return new List<TickerChartLive_Properties.cls_NordevioPortfolioInfo>();
            }
            return this.Portfolios.Portfolios;
        }

        public string GetBrokerName()
        {
            return TcTextTranslation.ArabizingFormText("    ﺔﻛﺮﺸﻤﻟا ﺮﺒﺨﻟا ﺬﺧ", 0);
        }
        
        /// <summary>
        /// Chooses the dock panel from the parent's top form; without a panel nothing opens.
        /// </summary>
        public void OpenBuyScreen(Form parent, string symbol, string price, int quantity)
        {
            DockPanel dockPanel = GetActiveDockPanel(parent);
            if (dockPanel == null)
            {
                return;
            }

            // A live buy/sell screen that is already active is reused. Only its side and quantity
            // change, and the symbol and price arguments are ignored.
            if (dockPanel.ActiveContent is NordevioBuyAndSellScreen && !((NordevioBuyAndSellScreen)dockPanel.ActiveContent).IsDisposed)
            {
                ((NordevioBuyAndSellScreen)dockPanel.ActiveContent).ChangeOrderType(TickerChartLive_Properties.NordevioOrderType.Buy, quantity);
                return;
            }
            var orderInfo = CreateNewOrder(TickerChartLive_Properties.NordevioOrderType.Buy, symbol, quantity);
            OpenBuySellScreen(parent, null, orderInfo, price);
        }
        
        /// <summary>
        /// Same flow as OpenBuyScreen, but it opens or switches to a Sell order.
        /// </summary>
        public void OpenSellScreen(Form parent, string symbol, string price, int quantity)
        {
            DockPanel dockPanel = GetActiveDockPanel(parent);
            if (dockPanel == null)
            {
                return;
            }
            
            // The active buy/sell screen is reused the same way and switched to Sell.
            if (dockPanel.ActiveContent is NordevioBuyAndSellScreen)
            {
                ((NordevioBuyAndSellScreen)dockPanel.ActiveContent).ChangeOrderType(TickerChartLive_Properties.NordevioOrderType.Sell, quantity);
                return;
            }
            var orderInfo = CreateNewOrder(TickerChartLive_Properties.NordevioOrderType.Sell, symbol, quantity);
            
            OpenBuySellScreen(parent, null, orderInfo, price);
        }

        /// <summary>
        /// Chooses the portfolio, then opens the buy/sell screen as a dockable window inside the
        /// parent's dock panel. The order passed in must be non-null.
        /// </summary>
        public void OpenBuySellScreen(Form parent, string portfolioId, TickerChartLive_Properties.cls_NordevioOrderInfo orderInfo, string price = null)
        {
            // Portfolio choice order: the explicit argument, then SelectedPortfolioForBuy, then
            // LastUsedPortfolio. The selected value is consumed, so if it is "P1" this call uses
            // "P1" and the next call falls back to the last used portfolio.
            if (string.IsNullOrEmpty(portfolioId) && orderInfo != null)
            {
                if (!string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.SelectedPortfolioForBuy))
                {
                    portfolioId = ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.SelectedPortfolioForBuy;
                    ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.SelectedPortfolioForBuy = null;
                }
                else
                {
                    portfolioId = ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.LastUsedPortfolio;
                }
            }
            // Derivatives symbols always go to the first derivatives portfolio when one exists,
            // overriding any portfolio chosen above.
            if (MarketsInfoService.Instance.IsCompanyInDerivativesMarket(string.Format("{0}.{1}", orderInfo.Symbol, AuthorizedMarketAbrv)))
            {
                var derivativesPortfolioNumber = Portfolios.GetFirstDerivativesPortfolioNumber();
                if (!string.IsNullOrEmpty(derivativesPortfolioNumber))
                {
                    portfolioId = derivativesPortfolioNumber;
                }
            }
            var dockableParams = new NordevioBuyAndSellScreenParams()
            {
                PortfolioID = portfolioId,
                OrderInfo = orderInfo,
                SuggestedPrice = price,
                AutoLink = AutoLinkColor.None,
                DockPanel = GetActiveDockPanel(parent),
                ParentForm = LastParent(parent)
            };
            // A screen opened from Chart Center may only float.
            if (dockableParams.ParentForm is ChartCenterScreen)
            {
                dockableParams.DockAreas = DockAreas.Float;
            }
            DockableScreensService.Instance.OpenDockableWindow(dockableParams);
        }

        /// <summary>
        /// Opens the edit dialog modally without an owner form and returns its result, which the
        /// chart handlers check for OK.
        /// </summary>
        public DialogResult OpenBuySellScreenEditMode(string portfolioNumber, TickerChartLive_Properties.cls_NordevioOrderInfo orderInfo)
        {
            var screen = new NordevioBuyAndSellDialog(portfolioNumber, orderInfo);
            return screen.ShowDialog();
        }

        public ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
        {
            return new ChartCenterNordevioBuyAndSellScreen();
        }

        public bool IsSmartOrderSupported()
        {
            return true;
        }

        public bool NeedShowAddSmartOrderDialog()
        {
            return ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowAddSmartOrderDialogAfterAddingAlert;
        }

        /// <summary>
        /// The setting is saved to storage at once, not only kept in memory.
        /// </summary>
        public void SetNeedShowAddSmartOrderDialog(bool value)
        {
            ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ShowAddSmartOrderDialogAfterAddingAlert = value;
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
        }

        /// <summary>
        /// Places an order for a triggered alert without any dialogs. It picks a price, checks
        /// shares for a sell or buying power for a buy, then pre-confirms and confirms. Failures
        /// set FailedReasonType, and a custom message where one exists; success returns the broker
        /// order number.
        /// </summary>
        public bool ApplySmartOrder(TickerChartLive_Properties.clsAlertInfo alertInfo, ref TickerChartLive_Properties.clsSmartOrderInfo smartOrder, out string orderID)
        {
            orderID = null;
            var portfolioInfo = Portfolios.GetPortfolioInfo(smartOrder.AccountId);
            if (portfolioInfo == null)
            {
                smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.InvalidAcount;
                return false;
            }

            // Only the first alert symbol is traded, so alertInfo.Symbols must be non-empty. An
            // unknown company returns false without setting a failure reason.
            string symbol = alertInfo.Symbols[0];
            double orderPrice = 0;
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return false;
            }
            // A Fixed order uses its stored price. Otherwise a sell takes BESTBID1 and a buy takes
            // BESTASK1 from the quote snapshot.
            if (smartOrder.OrderType == TickerChartLive_Properties.SmartOrderType.Fixed)
            {
                orderPrice = smartOrder.OrderPrice;
            }
            else
            {
                var snapshot = QuotesTopicService.Instance.GetCompanySnapshot(symbol);
                if (smartOrder.OrderSide == TickerChartLive_Properties.SmartOrderSide.SELL)
                {
                    if (snapshot != null && snapshot.ContainsKey("BESTBID1"))
                    {
                        orderPrice = snapshot["BESTBID1"].DoubleValue;
                    }
                }
                else
                {
                    if (snapshot != null && snapshot.ContainsKey("BESTASK1"))
                    {
                        orderPrice = snapshot["BESTASK1"].DoubleValue;
                    }
                }
                // A missing best quote leaves 0, and a NaN value counts the same; both fall back
                // to LAST. If LAST is also absent, the price stays 0.
                if (double.IsNaN(orderPrice) || orderPrice == 0)
                {
                    if (snapshot != null && snapshot.ContainsKey("LAST"))
                    {
                        orderPrice = snapshot["LAST"].DoubleValue;
                    }
                }
            }
            int type;
            // type is 2 for a sell and 1 for a buy. It only chooses which pre-check runs below.
            if (smartOrder.OrderSide == TickerChartLive_Properties.SmartOrderSide.SELL)
            {
                type = 2;
            }
            else
            {
                type = 1;
            }

            var exchnageCode = GetExchangeCode(symbol);
            var nordevioSymbol = companyInfo.SymbolWithoutAbrv;
            if (type == 2)
            {
                // A sell needs a position with enough free quantity. For example, 100 held with 60
                // free rejects a 70-share sell with NotEnoughStockQuantity.
                if (!portfolioInfo.Positions.ContainsKey(nordevioSymbol)
                    || portfolioInfo.Positions[nordevioSymbol].FreeQuantity < smartOrder.Quantity)
                {
                    smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.NotEnoughStockQuantity;
                    return false;
                }
            }
            else
            {
                var response = GetPurchasePower(portfolioInfo.PortfolioNumber, exchnageCode, nordevioSymbol);
                // An expired session is checked before general failure, so it gets its own reason
                // instead of the server text.
                if (response != null && response.IsSessionExpired)
                {
                    smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.SessionExpired;
                    return false;
                }
                if (response == null || !response.IsSuccess)
                {
                    smartOrder.FailedReasonCustomMessage = response != null ? ConversionUtils.ToString(response.Result) : null;
                    smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.SpecificMessage;
                    return false;
                }
                var purchasePowerInfo = (TickerChartLive_Properties.cls_NordevioPurchasePowerInfo)response.Result;

                // For example, price 25.5 and quantity 100 give an order value of 2550. Purchase
                // power below that fails with NotEnoughMoney.
                var orderValue = (decimal)orderPrice * smartOrder.Quantity;
                if (purchasePowerInfo.PowerValue < orderValue)
                {
                    smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.NotEnoughMoney;
                    return false;
                }
            }
            var order = new TickerChartLive_Properties.cls_NordevioOrderInfo();
            // Id "-1" marks a new order, so IsNewOrder treats it as new, and PreConfirmOrder and
            // ConfirmOrder take the add path.
            order.Id = "-1";
            order.PortfolioNumber = portfolioInfo.PortfolioNumber;
            order.ExchangeCode = exchnageCode;
            order.Symbol = nordevioSymbol;
            order.Type = smartOrder.OrderSide == TickerChartLive_Properties.SmartOrderSide.BUY ? TickerChartLive_Properties.NordevioOrderType.Buy : TickerChartLive_Properties.NordevioOrderType.Sell;
            // A Fixed smart order becomes a Limit order; every other type becomes a Market order.
            order.ExecutionType = smartOrder.OrderType == TickerChartLive_Properties.SmartOrderType.Fixed ? TickerChartLive_Properties.NordevioOrderExecutionType.Limit : TickerChartLive_Properties.NordevioOrderExecutionType.Market;
            order.Quantity = smartOrder.Quantity;
            order.Price = orderPrice;
            order.ExpirationTillDate = DateTime.Now;
            order.ExpirationType = TickerChartLive_Properties.NordevioOrderExpirationType.Today;
            var response2 = PreConfirmOrder(order);
            // Passing false keeps this unattended path silent: no dialogs or login attempts start.
            // Failures are reported through smartOrder instead.
            var result = ValidateResponse(response2, false);
            if (result)
            {
                var response3 = ConfirmOrder(order);
                result = ValidateResponse(response3, false);
                if (result)
                {
                    NordevioLoaderOrderPlaceResponse response4 = (NordevioLoaderOrderPlaceResponse)response3.Result;
                    // The order number comes from the loader's place response held in Result.
                    orderID = ConversionUtils.ToString(response4.data.orderNumber);
                }
                else
                {
                    if (response3 != null && response3.IsSessionExpired)
                    {
                        smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.SessionExpired;
                        return false;
                    }
                    smartOrder.FailedReasonCustomMessage = response3 != null ? ConversionUtils.ToString(response3.Result) : null;
                    smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.SpecificMessage;
                    return false;
                }
            }
            else
            {
                if (response2 != null && response2.IsSessionExpired)
                {
                    smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.SessionExpired;
                    return false;
                }
                smartOrder.FailedReasonCustomMessage = response2 != null ? ConversionUtils.ToString(response2.Result) : null;
                smartOrder.FailedReasonType = TickerChartLive_Properties.SmartOrderFailedReasonType.SpecificMessage;
                return false;
            }
            return result;
        }

        public DialogResult OpenSmartOrderScreen(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
        {
            // Modal smart order dialog for the alert, owned by parent.
            var dialog = new NordevioSmartOrderDialog(alertInfo);
            return dialog.ShowDialog(parent);
        }
        
        public DialogResult EditSmartOrderWithAlert(Form parent, TickerChartLive_Properties.clsAlertInfo alertInfo)
        {
            // Opens the same dialog type as AddSmartOrderWithAlert, but loaded with an existing
            // alert instead of a symbol and price.
            var dialog = new NordevioSmartOrderWithAlertDialog();
            dialog.AlertInfo = alertInfo;

            return dialog.ShowDialog(parent);
        }

        public DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
        {
            var dialog = new NordevioSmartOrderWithAlertDialog();
            dialog.Symbol = symbol;
            dialog.Price = price;

            return dialog.ShowDialog(parent);
        }

        /// <summary>
        /// Screens belong in Chart Center's own dock panel when the parent's top form is Chart
        /// Center, and in the main window's panel otherwise.
        /// </summary>
        public DockPanel GetActiveDockPanel(Form parent)
        {
            DockPanel dockPanel;
            if (LastParent(parent)  is ChartCenterScreen)
            {
                dockPanel = ChartCenterScreen.Instance.DockPanel1;
            }
            else
            {
                dockPanel = TcAppSharedMethods.MainForm_DockPanel;
            }
            return dockPanel;
        }

        /// <summary>
        /// Finds the top-level form for a parent, which must be non-null. Docked content resolves
        /// through its dock panel; other forms follow the Owner chain.
        /// </summary>
        public Form LastParent(Form parent)
        {
            var dockContentObject = parent;
            if (dockContentObject is TCDockContent)
            {
                // For docked content, the top form is whichever form hosts its DockPanel.
                return ((TCDockContent)dockContentObject).DockPanel.FindForm();
            }
            // Climbs Owner links until a form without an owner is reached.
            while (dockContentObject.Owner != null)
            {
                dockContentObject = dockContentObject.Owner;
            }
            return dockContentObject;
        }

        public bool IsAddStopSupported()
        {
            return false;
        }

        /// <summary>
        /// Stop orders are not offered, matching IsAddStopSupported returning false.
        /// </summary>
        public void OpenAddStopScreen(Form parent, string symbol, string price)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Tradable means a known company that is not an index and whose market abbreviation equals
        /// AuthorizedMarketAbrv, ignoring case.
        /// </summary>
        public bool IsCompanyIsAllowedToTrade(string symbol)
        {
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return false;
            }
            if (companyInfo.IsIndex == "1")
            {
                return false;
            }

            return string.Equals(companyInfo.Market.Abrv, AuthorizedMarketAbrv, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Tears the service down. It disposes the shared smart order service, refreshes alerts
        /// when authorized, disposes and drops Portfolios and the topic list, and clears the
        /// singleton.
        /// </summary>
        public void Dispose()
        {
            SmartOrdersService.Instance.Dispose();
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.RefreshAlerts(true);
            }
            Portfolios.Dispose();
            Portfolios = null;
            _RemovedTopicsOnLogin = null;
            // The next Instance access constructs a new service. This object must not be used for
            // portfolio work afterwards, since Portfolios is now null.
            _Instance = null;
        }

        public bool IsAllowToAddStop(string symbol)
        {
            return true;
        }
        
        /// <summary>
        /// Keeps a portfolio number that names a known portfolio. Otherwise it substitutes the
        /// first portfolio number, or returns the input unchanged when there is none. For example,
        /// unknown "X" with portfolios [P1, P2] gives "P1".
        /// </summary>
        public string InValidatePortfolioNumber(string portfolioNumber)
        {
            if (GetPortfolioName(portfolioNumber) == null)
            {
                var firstPortfolioNumber = Portfolios.GetFirstPortfolioNumber();
                if (!string.IsNullOrEmpty(firstPortfolioNumber))
                {
                    portfolioNumber = firstPortfolioNumber;
                }
            }
            return portfolioNumber;
        }

        public bool ShowPositionsAndOrdersOnChart()
        {
            return true;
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
            return null;
        }

        public bool IsAccountBalanceScreenSupported()
        {
            return false;
        }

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
        public bool IsAllowedToUpdateOrderOnChartWithoutShowingBuyAndSellScreen()
        {
            return false;
        }
        /// <summary>
        /// Shows the smart order's details modally, owned by parent.
        /// </summary>
        public void OpenSmartOrderDetailsScreen(Form parent, TickerChartLive_Properties.clsSmartOrderInfo smartOrderInfo)
        {
            var dialog = new NordevioSmartOrderDetailsDialog(smartOrderInfo);
            
            dialog.ShowDialog(parent);
        }
        
        /// <summary>
        /// Pushed portfolio notifications are applied only while connected and holding a token.
        /// Otherwise they are dropped.
        /// </summary>
        public void NordevioPortfolioNotificationRecieved(NordevioNotificationResponse response)
        {
            if (ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker && IsLoggedIn())
            {
                Portfolios.PortfolioNotificationsRecieved(response);
            }
        }

        /// <summary>
        /// Notifies all owners after a full portfolio reload: it refreshes alerts, rebuilds chart
        /// overlays, re-announces each portfolio and refreshes the open orders and portfolio
        /// screens.
        /// </summary>
        public void PortfoliosUpdated_NotifyAllOwners()
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.RefreshAlerts(true);
            }
            RefreshOrdersOnAllCharts();
            // Each portfolio is re-announced as an added watchlist and pushed to every registered
            // buy/sell screen.
            for (int i = 0; i < this.Portfolios.Portfolios.Count; i++)
            {
                WatchlistsService.Instance.NotifySubscribers_WatchlistAdded(Portfolios.Portfolios[i].PortfolioNumber);
                HandlePortfolioChangedBuyAndSellScreens(Portfolios.Portfolios[i].PortfolioNumber);
            }
            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
            if (NordevioMyOrdersScreen.IsInitialized)
            {
                NordevioMyOrdersScreen._Instance.RefreshData();
            }
            if (NordevioMyPortfolioScreen.IsInitialized)
            {
                NordevioMyPortfolioScreen._Instance.RefreshData();
            }
        }

        /// <summary>
        /// Lighter notify path after a pushed notification. Only portfolios named in the map are
        /// checked, and a watchlist update is sent only when its symbol set differs.
        /// </summary>
        public void AfterPushedNotification_NotifyOwners(Dictionary<string, HashSet<string>> portfoliosSymbols)
        {
            RefreshOrdersOnAllCharts();
            foreach (var portfolioId in portfoliosSymbols.Keys)
            {
                var list = GetPortfolioSymbols(portfolioId);
                // SetEquals ignores order and duplicates. For example, {A, B} against the current
                // [A, B, C] differs, so an update is sent; [B, A] would not send one.
                if (!portfoliosSymbols[portfolioId].SetEquals(list))
                {
                    WatchlistsService.Instance.NotifySubscribers_WatchlistUpdated(portfolioId);
                }
                HandlePortfolioChangedBuyAndSellScreens(portfolioId);
            }
            if (NordevioMyOrdersScreen.IsInitialized)
            {
                NordevioMyOrdersScreen._Instance.RefreshData();
            }
            if (NordevioMyPortfolioScreen.IsInitialized)
            {
                NordevioMyPortfolioScreen._Instance.RefreshData();
            }
        }
        
        /// <summary>
        /// Screens registered through RegisterBuyAndSellScreen; each subscriber appears at most
        /// once.
        /// </summary>
        private List<INordevioBuyAndSellScreen> _RegisteredBuyAndSellScreens;

        /// <summary>
        /// Adding an already registered screen does nothing.
        /// </summary>
        public void RegisterBuyAndSellScreen(INordevioBuyAndSellScreen subscriber)
        {
            if (!_RegisteredBuyAndSellScreens.Contains(subscriber))
            {
                _RegisteredBuyAndSellScreens.Add(subscriber);
            }
        }

        /// <summary>
        /// Removing a screen that is not registered does nothing.
        /// </summary>
        public void UnRegisterBuyAndSellScreen(INordevioBuyAndSellScreen subscriber)
        {
            if (_RegisteredBuyAndSellScreens.Contains(subscriber))
            {
                _RegisteredBuyAndSellScreens.Remove(subscriber);
            }
        }

        /// <summary>
        /// Iterates a copy so a screen can unregister itself from inside CloseScreen without
        /// breaking the loop.
        /// </summary>
        private void CloseAllBuyAndSellScreens()
        {
            foreach (var screen in new List<INordevioBuyAndSellScreen>(this._RegisteredBuyAndSellScreens))
            {
                screen.CloseScreen();
            }
        }
        /// <summary>
        /// Tells every registered screen that the given portfolio changed, iterating a copy for the
        /// same reason as CloseAllBuyAndSellScreens.
        /// </summary>
        private void HandlePortfolioChangedBuyAndSellScreens(string portfolioNumber)
        {
            foreach (var screen in new List<INordevioBuyAndSellScreen>(this._RegisteredBuyAndSellScreens))
            {
                screen.AfterPortfolioChanged(portfolioNumber);
            }
        }

        /// <summary>
        /// Broadcasts a settings change to every registered screen; OpenSettings calls it after
        /// saving.
        /// </summary>
        public void HandleNordevioGeneralSettingsChanged()
        {
            foreach (var screen in new List<INordevioBuyAndSellScreen>(this._RegisteredBuyAndSellScreens))
            {
                screen.HandleNordevioGeneralSettingsChanged();
            }
        }

        /// <summary>
        /// Formats the name as a translated label, ": " and the portfolio's name. For example, a
        /// portfolio named "Main" becomes the label followed by ": Main".
        /// </summary>
        public string GetPortfolioName(TickerChartLive_Properties.cls_NordevioPortfolioInfo portfolioInfo)
        {
            return TcTextTranslation.ArabizingFormText("  ﺔﻤﻋﺎﺤﻟا ﻢﻗﺮﻟا", 1) + ": " + portfolioInfo.PortfolioName;
        }

        public bool ShowTransactionsOnChart()
        {
            return false;
        }

        /// <summary>
        /// The server's text is taken from Result and shown in a modal dialog.
        /// </summary>
        public void ShowErrorMessageFromNordevio(NordevioServiceResponse serviceResponse)
        {
            new MessageFromNordevioServerDialog(ConversionUtils.ToString(serviceResponse.Result)).ShowDialog();
        }

        /// <summary>
        /// Returns true only when the user answers Yes.
        /// </summary>
        public bool ShowFastOrderWarningMessage(IWin32Window parent)
        {
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("ﺖﻴﻘﻟا ﺔﻧﺎﻋﺇ", 0), "", TcTextTranslation.ArabizingFormText("دﻮﻘﻌﻤﻟا  ﺮﻣاﻸﻟ ﻲﺋﺎﻘﻠﺘﻠﻟ ﺔﻘﺻاﺮﻤﻟا ﻪﻳﺬﻫ لﺎﻌﻔﺗ ﺖﺤﺘﺴﺗﻻ", 6), TcTextTranslation.ArabizingFormText("ﻪﻠﻜﺑ هﻻدﻻا تﺄﻏإ", 7), TcTextTranslation.ArabizingFormText("لوﺎﺤﻟا نﻻ ﺔﻓرﺎﻌﻤﻟا تﻼﺻﻮﻟا ﺮﻀﺤﺗ ﻻ", 8), false, false), parent, false) != DialogResult.Yes)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the exchange code for a chart symbol. The Nomu parallel market check comes
        /// first, so a symbol matching both checks gets "4". Anything else defaults to "1".
        /// </summary>
        public string GetExchangeCode(string symbol)
        {
            if (MarketsInfoService.Instance.IsCompanyInNomuParallelMarket(symbol))
            {
                return "4";
            }
            if (MarketsInfoService.Instance.IsCompanyInDerivativesMarket(symbol))
            {
                return "2";
            }
            return "1";
        }

        #region Nordevio Streamer
        /// <summary>
        /// Current notification streamer. It stays null until the first successful portfolio load
        /// starts one.
        /// </summary>
        private NordevioNotificationsStreamer _notificationsStreamerProvider;

        /// <summary>
        /// Connects the notification streamer and subscribes the portfolio topics. Every exception
        /// is logged, so a streamer failure never breaks login.
        /// </summary>
        private void StartNordevioStreamerAndSubscribePortfolios()
        {
            try
            {
                // Any earlier streamer is stopped before a new one replaces it, so repeated logins
                // keep a single connection.
                if (_notificationsStreamerProvider != null)
                {
                    StopNordevioStreamer();
                }
                _notificationsStreamerProvider = new NordevioNotificationsStreamer("", OnStreamHubStatusChanged, OnStreamHubConnectionLog, OnStreamHubHeartBeat);
                _notificationsStreamerProvider.Host = "";
                _notificationsStreamerProvider.Port = "";
                _notificationsStreamerProvider.Domain = NordevioNotificationsStreamerDomain;
                // Wait blocks until the start task finishes. The callers in this class reach this
                // method from worker threads.
                _notificationsStreamerProvider.ManualStart().Wait();
                if (_notificationsStreamerProvider.IsConnected)
                {
                    // Subscribes only when the connection came up. Otherwise the failure is logged
                    // and shown, and the method returns before any portfolio topic is added.
                    _notificationsStreamerProvider.SubscribeStaticTopics();
                }
                else
                {
                    ServerLogger.Instance.LogInfoLocally("can't connect to the portfolio streamer");
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ﺔﻛﺮﺸﻤﻟا سﻮﻨﻳﺮﻴﺘﺳﺎﻨﻳا", 0)
                            , "", TcTextTranslation.ArabizingFormText("ﻲﻟﺎﺣ ﺊﺠﻔﻤﻟا ﺄﻄﺨﻟا  داﺪﺻإ", 5)), TcAppSharedMethods.MainForm, false);
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.NordevioConnectNotification, _notificationsStreamerProvider.MarketAbrv, _notificationsStreamerProvider.ConnectionGUID);
                // Portfolio topics are added only after the static topics and the connect log
                // entry.
                UpdateSubscribedPortfolioTopics();
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Handler required by the streamer constructor; heartbeats are ignored.
        /// </summary>
        public void OnStreamHubHeartBeat()
        {
        }

        /// <summary>
        /// Status changes from the streamer are ignored.
        /// </summary>
        public void OnStreamHubStatusChanged(bool action)
        {
        }

        /// <summary>
        /// Connection log messages from the streamer are ignored.
        /// </summary>
        public void OnStreamHubConnectionLog(string Message)
        {
        }

        /// <summary>
        /// Stops the streamer if one exists and logs any exception. The field keeps the stopped
        /// object until StartNordevioStreamerAndSubscribePortfolios replaces it.
        /// </summary>
        private void StopNordevioStreamer()
        {
            try
            {
                if (_notificationsStreamerProvider != null)
                {
                    _notificationsStreamerProvider.ManualStop();
                }
            }
            catch (Exception exp)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Portfolio topics from the previous subscription. They are removed from the streamer
        /// before new ones are added, so queues from an earlier login are not kept.
        /// </summary>
        List<string> _RemovedTopicsOnLogin; 
        /// <summary>
        /// Swaps the streamer's portfolio topics for fresh ones: the old topics are unsubscribed,
        /// new queues are created, one topic per queue is built, and the new topics are subscribed
        /// and remembered.
        /// </summary>
        public void UpdateSubscribedPortfolioTopics()
        {
            if (_RemovedTopicsOnLogin.Count > 0)
            {
                _notificationsStreamerProvider.RemoveSubscription(_RemovedTopicsOnLogin);
                _RemovedTopicsOnLogin.Clear();
            }
            var queueIds = CreatePortfoliosQueue();
            // When queue creation fails, the old topics are still gone and no new topic is added.
            if (queueIds != null && queueIds.IsSuccess)
            {
                var userName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                foreach (var queueId in (HashSet<string>)queueIds.Result)
                {
                    // Topic name joins the queue id and the application's login user name. For
                    // example, queue "Q1" and user "u" give "mt.p.Q1.u".
                    var topicSymbol = string.Format("mt.p.{0}.{1}", queueId, userName);
                    _RemovedTopicsOnLogin.Add(topicSymbol);
                    
                }
            }
            var topics = new Dictionary<string, ITopicService>();
            foreach (var topic in _RemovedTopicsOnLogin)
            {
                topics.Add(topic, null);
            }
            if (topics.Count > 0)
            {
                _notificationsStreamerProvider.AddSubscription(topics);
            }
        }

        /// <summary>
        /// Asks the loader for one queue id per portfolio, trying each portfolio up to three times.
        /// A portfolio that fails all three tries makes the whole call return null, which drops
        /// queues already created for the others.
        /// </summary>
        private NordevioServiceResponse CreatePortfoliosQueue()
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.NordevioTryCreatePortoflioQueue, "", "");
            var result = new HashSet<string>();
            foreach (var portfolio in Portfolios.Portfolios)
            {
                var accountNumber = portfolio.PortfolioNumber;
                for (int i = 0; ; i++)
                {
                    // Checked at the top of the loop, so exactly three requests are made before
                    // giving up.
                    if (i == 3)
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.NordevioErrorCreatePortoflioQueueAfterTrying, ConversionUtils.ToString(i), "");
                        return null;
                    }
                    var response = _DataLoader.CreatePortfolioQueueID(accountNumber);
                    
                    if (response != null && response.IsSuccess)
                    {
                        var queue = (NordevioPortfolioQueueResponse)response.Result;
                        ServerLogger.Instance.LogAction(ServerLogMessageType.NordevioSuccessCreatePortoflioQueue, "", "");
                        result.Add(queue.QueueID);
                        break;
                    }
                    ServerLogger.Instance.LogAction(ServerLogMessageType.NordevioErrorCreatePortoflioQueue, "", "");
                    // Waits longer after each failure: 1000 ms after the first, 4000 ms after the
                    // second and 7000 ms after the third, so up to 12 seconds per portfolio on
                    // this thread.
                    System.Threading.Thread.Sleep(1000 * ((i * 3) + 1));
                }
            }
            // The set drops duplicate queue ids. With no portfolios the set is empty and null is
            // returned, the same as on failure.
            if (result.Count > 0)
            {
                return new NordevioServiceResponse(true, false, result);
            }
            return null;
        }
        #endregion

       
        /// <summary>
        /// Commission percentage is not available for this broker; every call throws.
        /// </summary>
        public decimal CalculateCommissionPct(string AccountID)
        {
            throw new NotSupportedException();
        }

      
        /// <summary>
        /// Tells the floating toolbar, when it is open, which docked screen is now active.
        /// </summary>
        public void SetFloatingBuyAndSellActivateWindow(TCDockContent curScreen)
        {
            if (NordevioFloatingBuySellDialog.Instance != null)
            {
                NordevioFloatingBuySellDialog.Instance.SetActiveWindow(curScreen);
            }
        }
    }
}
