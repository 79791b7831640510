/*
 * Holds the paper-trading service's shared state and its public operations: login, reloading,
 * logout, account and order requests, and the entry points that open trading screens. Login runs
 * SignIn on a pool thread. SignIn takes the session token, reloads accounts, positions, orders and
 * transactions in that order, and asks for a first account when none exist. AfterLogin then posts
 * to the UI thread to mark the broker connected and refresh toolbars, screens and charts. Most
 * order and account requests attach request_SessionExpired, so an expired session signs in again
 * and retries once. Logout tears everything down, and Dispose clears the singleton.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl;
using TickerChartLive.Services.Screens;
using Newtonsoft.Json.Linq;
using TickerChartLive_Properties;
using ObtaRia;
using Newtonsoft.Json;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.AuthorizedFeatures;

namespace TickerChartLive.Services.Trading.PaperTrading
{
    public partial class PaperTradingService : IBroker
    {
        #region Service

        private string _DefaultSymbol;
        /// <summary>
        /// Static and kept across Dispose. Every request function builds its URL from it, so it
        /// must be set before the first request.
        /// </summary>
        public static string PaperTradingBaseUrl { get; set; }
        public static string PaperTradingInfoUrl { get; set; }
        //Singleton
        private static PaperTradingService _PaperTradingService;
        /// <summary>
        /// Caches accounts, positions, orders and transactions, filled by RefreshAccounts. Dispose
        /// sets it to null, which GetPortfoliosCount, GetPortfolioName and GetAccountCurrency check
        /// for.
        /// </summary>
        public PaperTradingAccounts Accounts;
        
        /// <summary>
        /// SignIn copies this from the session service, and it is read each time a request's
        /// parameters are built. It is set to null on a failed login and on logout.
        /// </summary>
        private string _AuthorizationToken;
        /// <summary>
        /// A fixed list of markets and their currencies. The constructor fills it once, and the
        /// currency lookups search it linearly, taking the first match.
        /// </summary>
        private List<cls_TradingMarket> _TradingMarkets;
        /// <summary>
        /// OpenSettings sets this to the first cached account object itself, not a copy.
        /// HandleSubmittingSettingsChanges compares it with the dialog's edited first account.
        /// </summary>
        private cls_PaperTradingAccountInfo _ClonedAccount;
        /// <summary>
        /// Registered buy and sell screens. Every loop over the list iterates a copy, so a screen
        /// may register or unregister during its callback without breaking the enumeration.
        /// </summary>
        private List<IPaperTradingBuyAndSellScreen> _BuyAndSellScreens;
        /// <summary>
        /// Chart order controls keyed by chart WindowGUID. RefreshOrdersOnAllCharts rebuilds them,
        /// and DisposeOrdersOnChart replaces the map with an empty dictionary.
        /// </summary>
        private Dictionary<string, PositionsAndOrdersOnChartControl> _PositionsAndOrdersOnChartControl;
        /// <summary>
        /// Returns the single service, creating it on first use or after Dispose has cleared it.
        /// </summary>
        public static PaperTradingService Instance
        {
            get
            {
                if (_PaperTradingService == null)
                {
                    _PaperTradingService = new PaperTradingService();
                }
                return _PaperTradingService;
            }
        }
        /// <summary>
        /// Private, so instances come only from Instance. A new service starts with no token, an
        /// empty account cache and the market list loaded.
        /// </summary>
        private PaperTradingService()
        {
            _TradingMarkets = new List<cls_TradingMarket>();
            _BuyAndSellScreens = new List<IPaperTradingBuyAndSellScreen>();
            _PositionsAndOrdersOnChartControl = new Dictionary<string, PositionsAndOrdersOnChartControl>();
            this._AuthorizationToken = null;
            this.Accounts = new PaperTradingAccounts();
            LoadTradingMarketsInfo();
        }
        /// <summary>
        /// Rebuilds the market list. Each entry pairs a market abbreviation with a currency type,
        /// translated names and a currency symbol, and the currency records its market abbreviation
        /// too. Clear comes first so a second call does not duplicate entries.
        /// </summary>
        private void LoadTradingMarketsInfo()
        {
            _TradingMarkets.Clear();

            cls_CurrencyInfo USDollarCurrency = new cls_CurrencyInfo(PaperTradingCurrencyType.USDollar, TextTranslation.TcTextTranslation.ArabizingFormText("US Dollar", 24), TextTranslation.TcTextTranslation.ArabizingFormText("USD", 6), "Ameritrade");
            cls_TradingMarket USmarket = new cls_TradingMarket("Ameritrade", TextTranslation.TcTextTranslation.ArabizingFormText("US Market", 34), USDollarCurrency);
            _TradingMarkets.Add(USmarket);

            cls_CurrencyInfo SaudiArabiaRiyalCurrency = new cls_CurrencyInfo(PaperTradingCurrencyType.ArabiaRiyal, TextTranslation.TcTextTranslation.ArabizingFormText("Saudi Arabia Riyal", 28), TextTranslation.TcTextTranslation.ArabizingFormText("SR", 97), "TDWL");
            _TradingMarkets.Add(new cls_TradingMarket("TDWL", TextTranslation.TcTextTranslation.ArabizingFormText("Tadawul", 33), SaudiArabiaRiyalCurrency));

            cls_CurrencyInfo EuroCurrency = new cls_CurrencyInfo(PaperTradingCurrencyType.Euro, TextTranslation.TcTextTranslation.ArabizingFormText("Euro", 27), TextTranslation.TcTextTranslation.ArabizingFormText("€", 101), "EURONEXT");
            _TradingMarkets.Add(new cls_TradingMarket("EURONEXT", TextTranslation.TcTextTranslation.ArabizingFormText("EURONEXT", 36), EuroCurrency));

            cls_CurrencyInfo UKPoundCurrency = new cls_CurrencyInfo(PaperTradingCurrencyType.Pound, TextTranslation.TcTextTranslation.ArabizingFormText("UK Pound", 26), TextTranslation.TcTextTranslation.ArabizingFormText("£", 99), "LSE");
            _TradingMarkets.Add(new cls_TradingMarket("LSE", TextTranslation.TcTextTranslation.ArabizingFormText("London Stock Exchange", 37), UKPoundCurrency));

            cls_CurrencyInfo QatarRialCurrency = new cls_CurrencyInfo(PaperTradingCurrencyType.QatarRial, TextTranslation.TcTextTranslation.ArabizingFormText("Qatar Rial", 29), TextTranslation.TcTextTranslation.ArabizingFormText("QRD", 100), "DSM");
            _TradingMarkets.Add(new cls_TradingMarket("DSM", TextTranslation.TcTextTranslation.ArabizingFormText("Qatar - Doha Stock Market", 38), QatarRialCurrency));

            cls_CurrencyInfo EmirateDirhamCurrency = new cls_CurrencyInfo(PaperTradingCurrencyType.UAEDirham, TextTranslation.TcTextTranslation.ArabizingFormText("Emirate Dirham", 25), TextTranslation.TcTextTranslation.ArabizingFormText("DHS", 98), "DFM");
            _TradingMarkets.Add(new cls_TradingMarket("DFM", TextTranslation.TcTextTranslation.ArabizingFormText("Dubai Financial Market", 35), EmirateDirhamCurrency));

            cls_CurrencyInfo EgyptianPoundCurrency = new cls_CurrencyInfo(PaperTradingCurrencyType.EgyptianPound, TextTranslation.TcTextTranslation.ArabizingFormText("Egyptian Pound", 52), TextTranslation.TcTextTranslation.ArabizingFormText("EGP", 116), "EGX");
            _TradingMarkets.Add(new cls_TradingMarket("EGX", TextTranslation.TcTextTranslation.ArabizingFormText("Egyptian Exchange (EGX)", 51), EgyptianPoundCurrency));
        }
        /// <summary>
        /// Returns the currency enum's name for the first market with this abbreviation, so the
        /// Euro entry's abbreviation gives "Euro". Unknown abbreviations give null.
        /// </summary>
        public string GetCurrenyAbrv(string marketAbrv)
        {
            foreach (cls_TradingMarket market in _TradingMarkets)
            {
                if (market.Abrv == marketAbrv)
                {

                    PaperTradingCurrencyType currencyType = market.CurrencyInfo.Abrv;
                    return currencyType.ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same search but returns the market's translated short currency name, such as
        /// the translated "£" for the pound entry. Returns null when nothing matches.
        /// </summary>
        public string GetCurrenyShortName(string marketAbrv)
        {
            foreach (cls_TradingMarket market in _TradingMarkets)
            {
                if (market.Abrv == marketAbrv)
                {
                    return market.CurrencyInfo.ShortName;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the currency of the first market whose currency matches the given type, or null
        /// if none does.
        /// </summary>
        public cls_CurrencyInfo GetCurrentCurrency(PaperTradingCurrencyType currencyType)
        {
            foreach (cls_TradingMarket market in _TradingMarkets)
            {
                if (market.CurrencyInfo.Abrv == currencyType)
                {
                    return market.CurrencyInfo;
                }
            }
            return null;
        }
        #endregion

        #region Public functions
        #region Login and Logout
        /// <summary>
        /// Delegate BeginInvoke runs the whole login on a thread-pool thread, so the caller returns
        /// before sign-in finishes.
        /// </summary>
        public void Login()
        {
            MethodInvoker m = delegate
            {
                LoginInternally();
            };

            m.BeginInvoke(null, null);
        }

        /// <summary>
        /// Logs in synchronously. SignIn blocks on network calls and any create-account dialog,
        /// then AfterLogin posts the result to the UI thread.
        /// </summary>
        public void LoginInternally()
        {
            PaperTradingResponse response = SignIn();
            AfterLogin(response);
        }

        /// <summary>
        /// DataRequest's SessionExpired handler, run on the request's thread. It signs in again and
        /// passes the new token back. A failed sign-in leaves IsSuccess false, so Perform does not
        /// retry.
        /// </summary>
        void request_SessionExpired(object sender, DataRequest.RequestEventArgs e)
        {
            PaperTradingResponse response = SignIn();
            e.IsSuccess = response.IsSuccess;
            if (response.IsSuccess)
            {
                e.AuthToken = this._AuthorizationToken;
            }
        }

        /// <summary>
        /// Signs in by taking the session token, reloading all account data without refreshing
        /// screens, and requiring at least one account. A failure returns the error code of the
        /// reload stage that failed.
        /// </summary>
        private PaperTradingResponse SignIn()
        {
            this._AuthorizationToken = AuthorizationSessionService.Instance.AuthorizationToken;
            // With no session token there is no server call at all, and the result is
            // INVALID_EMPTY_TOKEN.
            if (string.IsNullOrEmpty(_AuthorizationToken))
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_EMPTY_TOKEN);
            }

            // Passing false skips the screen refresh here, because AfterLoginOnThisThread
            // refreshes screens itself on success.
            PaperTradingResponse response = RefreshAccounts(false);
            if (response.IsSuccess == false)
            {
                return response;
            }

            DialogResult result = DialogResult.Cancel;
            // With no accounts, the create-account dialog runs modally on the UI thread through
            // Invoke while this thread waits. OK counts as a successful login. Any other result
            // fails with ErrorCode.NONE, so AfterLoginOnThisThread shows no message and only drops
            // the token.
            if (Accounts.Count == 0)
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    PaperTradingCreateAccountDialog dialog = new PaperTradingCreateAccountDialog();
                    result = dialog.ShowDialog(TcAppSharedMethods.MainForm);
                }));
                if (result == DialogResult.OK)
                {
                    return new PaperTradingResponse(true, null, ErrorCode.NONE);
                }
                return new PaperTradingResponse(false, null, ErrorCode.NONE);
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }
        /// <summary>
        /// Reloads accounts, then positions, then orders, stopping at the first failing stage with
        /// its code. Transactions load last and their result is returned. Screens are refreshed
        /// even when that last stage fails.
        /// </summary>
        public PaperTradingResponse RefreshAccounts(bool needToRefreshScreens = true)
        {
            PaperTradingResponse response = UpdateAccountsFromServer();
            if (response.IsSuccess == false)
            {
                return response;
            }
            response = UpdatePositionsFromServer();
            if (response.IsSuccess == false)
            {
                return response;
            }
            response = UpdateOrdersFromServer();
            if (response.IsSuccess == false)
            {
                return response;
            }
            response = UpdateTransactionsFromServer();
            if (needToRefreshScreens)
            {
                // Invoke runs the screen refresh on the UI thread and waits, so the caller returns
                // only after screens and chart orders are rebuilt.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(ReflectAccountRefreshToTradingScreens));
            }
            return response;
        }
        /// <summary>
        /// No SessionExpired handler is attached here. An expired session fails at once with
        /// INVALID_ACCOUNTS_RECEIVED, and there is no token check first.
        /// </summary>
        PaperTradingResponse UpdateAccountsFromServer()
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(GetAccountsHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ACCOUNTS_RECEIVED);
            }
            Accounts.LoadAccounts(response);
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }
        /// <summary>
        /// Loads positions account by account and stops at the first failure. Accounts handled
        /// before it keep their newly loaded positions.
        /// </summary>
        PaperTradingResponse UpdatePositionsFromServer()
        {
            foreach (cls_PaperTradingAccountInfo each in Accounts.ListAccounts)
            {
                PaperTradingResponse response = UpdatePositionsFromServer(each.ID);
                if (response.IsSuccess == false)
                {
                    return response;
                }
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }
        /// <summary>
        /// The same per-account loop for orders, returning the first failure.
        /// </summary>
        PaperTradingResponse UpdateOrdersFromServer()
        {
            foreach (cls_PaperTradingAccountInfo each in Accounts.ListAccounts)
            {
                PaperTradingResponse response = UpdateOrdersFromServer(each.ID);
                if (response.IsSuccess == false)
                {
                    return response;
                }
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }
        /// <summary>
        /// The same loop for transactions, whose requests do carry the session-expired handler.
        /// </summary>
        PaperTradingResponse UpdateTransactionsFromServer()
        {
            foreach (cls_PaperTradingAccountInfo each in Accounts.ListAccounts)
            {
                PaperTradingResponse response = GetAccountTransactions(each.ID);
                if (response.IsSuccess == false)
                {
                    return response;
                }
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }
        PaperTradingResponse UpdatePositionsFromServer(string accountID)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(GetPositionsHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);

            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_POSITIONS_RECEIVED);
            }
            // The Positions member of the reply is loaded into the cache for this account, and the
            // success response carries the account's sorted positions.
            Accounts.LoadPositions(accountID, response["Positions"]);
            return new PaperTradingResponse(true, Accounts.GetSortedPositions(accountID), ErrorCode.NONE);
        }

        PaperTradingResponse UpdateOrdersFromServer(string accountID)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(GetOrdersHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);

            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ORDERS_RECEIVED);
            }
            // The Orders member is loaded into the cache for the account, and the success response
            // carries the account's sorted orders.
            Accounts.LoadOrders(accountID, response["Orders"]);
            return new PaperTradingResponse(true, Accounts.GetSortedOrders(accountID), ErrorCode.NONE);
        }
        void AfterLogin(PaperTradingResponse response)
        {
            // BeginInvoke posts the UI work and returns, so the login thread ends without waiting
            // for it.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate { AfterLoginOnThisThread(response); }));
        }
        void AfterLoginOnThisThread(PaperTradingResponse response)
        {
            // ConnectWithBroker is set before the refreshes that follow.
            // GetPortfoliosAsWatchlistInfo returns an empty list while the flag is false.
            if (response.IsSuccess)
            {
                ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker = true;
                BrokersController.RefreshChartScreenDockedWindows();
                MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(true);
                ChartCenterScreen.Instance.RerefreshToolbars();
                // The floating toolbar opens only when the setting asks for it and none is open.
                // An open toolbar is resized for the market even if the setting is off.
                if (ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowBuySellFloatingToolbar && PaperTradingFloatingBuySellDialog.Instance == null)
                {
                    PaperTradingFloatingBuySellDialog.GetInstance.Show();
                }
                else if (PaperTradingFloatingBuySellDialog.Instance != null)
                {
                    PaperTradingFloatingBuySellDialog.GetInstance.RecalculateSizeDependingOnMarket();
                }
                ReflectAccountRefreshToTradingScreens();
            }
            else
            {
                // On failure, shows the mapped message unless the code is NONE, and clears the
                // token so later requests carry none.
                this.ShowErrorMessage(TcAppSharedMethods.MainForm, response);
                this._AuthorizationToken = null;
            }
        }
        /// <summary>
        /// Runs on the UI thread after a reload. It refreshes alerts when authorized, then tells
        /// each registered screen about each account's purchase power, positions, orders and
        /// transactions. It then announces each account as a watchlist, updates the watchlist
        /// toolbar and rebuilds chart orders.
        /// </summary>
        private void ReflectAccountRefreshToTradingScreens()
        {
            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.RefreshAlerts(true);
            }
         
            foreach (cls_PaperTradingAccountInfo each in Accounts.ListAccounts)
            {
                RefreshPurchasePowerListeners(each.ID);
                RefreshPositionsListeners(each.ID);
                RefreshOrdersListeners(each.ID);
                RefreshTransactionsListeners(each.ID);
                TickerChartLive.Services.Watchlist.WatchlistsService.Instance.NotifySubscribers_WatchlistAdded(each.ID);
            }

            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
            RefreshOrdersOnAllCharts();
        }
        /// <summary>
        /// Each of these four listener refreshes loops over a copy of the screen list taken through
        /// Instance, so it reaches the current singleton's screens.
        /// </summary>
        public void RefreshPurchasePowerListeners(string accountID)
        {
            foreach (IPaperTradingBuyAndSellScreen screen in new List<IPaperTradingBuyAndSellScreen>(Instance._BuyAndSellScreens))
            {
                screen.RefreshPurchasePowerAndPortfolio(accountID);
            }
        }
        public void RefreshPositionsListeners(string accountID)
        {
            foreach (IPaperTradingBuyAndSellScreen screen in new List<IPaperTradingBuyAndSellScreen>(Instance._BuyAndSellScreens))
            {
                screen.RefreshPositions(accountID);
            }
        }
        public void RefreshOrdersListeners(string accountID)
        {
            foreach (IPaperTradingBuyAndSellScreen screen in new List<IPaperTradingBuyAndSellScreen>(Instance._BuyAndSellScreens))
            {
                screen.RefreshOrders(accountID);
            }
        }
        public void RefreshTransactionsListeners(string accountID)
        {
            foreach (IPaperTradingBuyAndSellScreen screen in new List<IPaperTradingBuyAndSellScreen>(Instance._BuyAndSellScreens))
            {
                screen.RefreshTransactions(accountID);
            }
        }
        /// <summary>
        /// Tears down in a set order. Account IDs are saved first, because Dispose clears Accounts.
        /// The token is dropped and the connected flag cleared before screens close. Watchlist
        /// deletions are announced with the saved IDs after Dispose.
        /// </summary>
        public void Logout()
        {
            List<string> accountsToDelete = new List<string>();
            foreach (cls_PaperTradingAccountInfo portfolio in Accounts.ListAccounts)
            {
                accountsToDelete.Add(portfolio.ID);
            }

            MDI.Instance.ToolsToolBar.UpdateItemsVisibililtyState(false);

            // The server's sign-out request, sent off the UI thread with the token being dropped.
            string token = this._AuthorizationToken;
            // The sign-out DataRequest has no SessionExpired handler, so an expired session is not
            // renewed just to sign out. The captured local keeps the token after the field is
            // cleared on the next line.
            new MethodInvoker(delegate { new DataRequest { RequestData = SignOutHttpRequest, Parameters = { { "AuthToken", token } } }.Perform(); }).BeginInvoke(null, null);
            this._AuthorizationToken = null;
            ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker = false;
            // Runs while Accounts is still loaded, so its chart rebuild still finds accounts.
            // Dispose below then removes those controls.
            ClosePaperTradingOpenedScreen();
            ChartCenterScreen.Instance.RerefreshToolbars();
            Dispose();

            foreach (var accountID in accountsToDelete)
            {
                WatchlistsService.Instance.NotifySubscribers_WatchlistDeleted(accountID);
            }
            TickerChartLive.Services.Watchlist.WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
        }
        /// <summary>
        /// Disposes chart controls and smart orders, refreshes alerts when authorized, and disposes
        /// and drops the account cache. It then clears the singleton, so the next Instance call
        /// creates a new service.
        /// </summary>
        public void Dispose()
        {
            this.DisposeOrdersOnChart();
            SmartOrdersService.Instance.Dispose();

            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.RefreshAlerts(true);
            }

            Accounts.Dispose();
            this.Accounts = null;
            PaperTradingService._PaperTradingService = null;
        }
        public void DisposeOrdersOnChart()
        {
            // Keys are copied first because the loop writes to the dictionary while walking it.
            // The map is then replaced by a new, empty one.
            foreach (string key in new List<string>(_PositionsAndOrdersOnChartControl.Keys))
            {
                _PositionsAndOrdersOnChartControl[key].Dispose();
                _PositionsAndOrdersOnChartControl[key] = null;
            }
            _PositionsAndOrdersOnChartControl = new Dictionary<string, PositionsAndOrdersOnChartControl>();
        }
        /// <summary>
        /// Closes every registered buy and sell screen, rebuilds chart orders, and closes each open
        /// singleton trading screen.
        /// </summary>
        public void ClosePaperTradingOpenedScreen()
        {
            CloseAllBuyAndSellScreens();
            RefreshOrdersOnAllCharts();

            if (PaperTradingFloatingBuySellDialog.Instance != null)
            {
                PaperTradingFloatingBuySellDialog.Instance.Close();
            }
            if (PaperTradingMyPortfolioScreen._Instance != null)
            {
                PaperTradingMyPortfolioScreen._Instance.Close();
            }
            if (PaperTradingMyOrdersScreen._Instance != null)
            {
                PaperTradingMyOrdersScreen._Instance.Close();
            }
            if (BrokerSmartOrdersCenterScreen._Instance != null)
            {
                BrokerSmartOrdersCenterScreen._Instance.Close();
            }
            if (PaperTradingAccountBalanceScreen._Instance != null)
            {
                PaperTradingAccountBalanceScreen._Instance.Close();
            }
        }
        private void CloseAllBuyAndSellScreens()
        {
            foreach (IPaperTradingBuyAndSellScreen screen in new List<IPaperTradingBuyAndSellScreen>(Instance._BuyAndSellScreens))
            {
                screen.CloseScreen();
            }
        }

        #endregion

        #region Accounts
        /// <summary>
        /// Creates an account without a session-expired handler. Language is "ar" or "en" according
        /// to the application's Arabic flag. Success returns the new ID read from the reply's
        /// Account.ID.
        /// </summary>
        public PaperTradingResponse AddTradingAccount(cls_PaperTradingAccountInfo accountInfo)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(AddTradingAccountHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("Name", accountInfo.Name);
            request.Parameters.Add("Capital", Common.ConversionUtils.ToString(accountInfo.Capital));
            request.Parameters.Add("Commission", Common.ConversionUtils.ToString(accountInfo.Commission));
            request.Parameters.Add("Currency", accountInfo.Currency);
            request.Parameters.Add("Language", GlobalFlags.IsArabic ? "ar" : "en");
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ADD_TRADING_ACCOUNT);
            }
            return new PaperTradingResponse(true, Common.ConversionUtils.ToString(response["Account"]["ID"]), ErrorCode.NONE);
        }
        #endregion
        #endregion

        #region Orders
        #region Create new order
        /// <summary>
        /// Builds a blank order for a symbol. Market and symbol come from the market data,
        /// expiration is one day from now, and price and type keep their defaults. An unknown
        /// symbol gives null.
        /// </summary>
        public cls_PaperTradingOrderInfo CreateNewOrder(PaperTradingOrderSide side, string symbol, int quantity)
        {
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return null;
            }
            cls_PaperTradingOrderInfo orderInfo = new cls_PaperTradingOrderInfo
            {
                MarketAbrv = companyInfo.Market.Abrv,
                Symbol = companyInfo.SymbolWithoutAbrv,
                Side = side,
                ExpirationDate = DateTime.Now.AddDays(1),
                Quantity = quantity,
            };
            return orderInfo;
        }
        /// <summary>
        /// Builds a limit sell for the whole position at price 0 with status OrderAchieved. Callers
        /// such as ClosePositionOnThisThread overwrite the type and price.
        /// </summary>
        public cls_PaperTradingOrderInfo CreateNewOrderFromPosition(cls_PaperTradingPositionInfo position)
        {
            cls_PaperTradingOrderInfo orderInfo = new cls_PaperTradingOrderInfo();
            orderInfo.Side = PaperTradingOrderSide.SELL;
            orderInfo.Symbol = position.Symbol;
            orderInfo.MarketAbrv = position.MarketAbrv;
            orderInfo.Quantity = position.Quantity;
            orderInfo.Price = 0f;
            orderInfo.Status = PaperTradingOrderStatus.OrderAchieved;
            orderInfo.Type = PaperTradingOrderType.LimitPrice;
            return orderInfo;
        }
        /// <summary>
        /// An order without an ID has not been sent yet. OpenBuySellScreenResubmitMode clears the
        /// ID to reuse an order as a new one.
        /// </summary>
        public bool IsNewOrder(cls_PaperTradingOrderInfo order)
        {
            return string.IsNullOrEmpty(order.ID);
        }
        #endregion

        #region Methods
        /// <summary>
        /// add new order for a certain account_id
        /// </summary>
        /// <param name="accountID">account id</param>
        /// <param name="orderInfo">order object</param>
        /// <returns>response</returns>

        public PaperTradingResponse AddOrder(string accountID, cls_PaperTradingOrderInfo orderInfo)
        {
            // The body depends on the order type. Limit and trigger orders send quantity and any
            // execution and expiration dates as dd/MM/yyyy HH:mm:ss. Market orders send quantity
            // only. Any other type, such as StopPrice, sends just the five base fields. Stop and
            // take-profit prices go out only for buys, and only when above 0.
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(AddOrderHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("MarketAbrv", orderInfo.MarketAbrv);
            request.Parameters.Add("Symbol", orderInfo.Symbol);
            request.Parameters.Add("Type", orderInfo.Type.ToString());
            request.Parameters.Add("Side", orderInfo.Side.ToString());
            request.Parameters.Add("Price", Common.ConversionUtils.ToString(orderInfo.Price));
            if (orderInfo.Type == PaperTradingOrderType.LimitPrice || orderInfo.Type == PaperTradingOrderType.TriggerPrice)
            {
                if (orderInfo.ExecutionDate != null)
                {
                    request.Parameters.Add("ExecutionDate", Common.ConversionUtils.ToString(orderInfo.ExecutionDate.Value, "dd/MM/yyyy HH:mm:ss"));
                }
                request.Parameters.Add("Quantity", Common.ConversionUtils.ToString(orderInfo.Quantity));
                if (orderInfo.ExpirationDate != null)
                {
                    request.Parameters.Add("ExpirationDate", Common.ConversionUtils.ToString(orderInfo.ExpirationDate.Value, "dd/MM/yyyy HH:mm:ss"));
                }
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    // A buy with StopPrice 48.2 and TakeProfitPrice 0 sends StopPrice only. A sell
                    // sends neither, whatever the values.
                    if (orderInfo.StopPrice > 0)
                    {
                        request.Parameters.Add("StopPrice", Common.ConversionUtils.ToString(orderInfo.StopPrice));
                    }
                }
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    if (orderInfo.TakeProfitPrice > 0)
                    {
                        request.Parameters.Add("TakeProfitPrice", Common.ConversionUtils.ToString(orderInfo.TakeProfitPrice));
                    }
                }
            }
            else if (orderInfo.Type == PaperTradingOrderType.MarketPrice)
            {
                request.Parameters.Add("Quantity", Common.ConversionUtils.ToString(orderInfo.Quantity));
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    if (orderInfo.StopPrice > 0)
                    {
                        request.Parameters.Add("StopPrice", Common.ConversionUtils.ToString(orderInfo.StopPrice));
                    }
                }
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    if (orderInfo.TakeProfitPrice > 0)
                    {
                        request.Parameters.Add("TakeProfitPrice", Common.ConversionUtils.ToString(orderInfo.TakeProfitPrice));
                    }
                }
            }
            // An expired session triggers SignIn and one retry with the new token.
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ADD_ORDER);
            }
            // Success carries the server's new order ID from Order.ID, which ApplySmartOrder
            // stores as the smart order's order ID.
            return new PaperTradingResponse(true, Common.ConversionUtils.ToString(response["Order"]["ID"]), ErrorCode.NONE);
        }

        /// <summary>
        /// The update rules differ from AddOrder. Only limit orders send quantity and expiration,
        /// and market orders send quantity. Trigger orders send just Price, like any other
        /// non-market type. Stop and take-profit follow the same buy-only, above-zero rule, which
        /// is how a leg cleared on a chart drops out of the request.
        /// </summary>
        public PaperTradingResponse UpdateOrder(string accountID, cls_PaperTradingOrderInfo orderInfo)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(UpdateOrderHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("OrderID", orderInfo.ID);
            request.Parameters.Add("Price", Common.ConversionUtils.ToString(orderInfo.Price));
            if (orderInfo.Type == PaperTradingOrderType.LimitPrice)
            {
                request.Parameters.Add("Quantity", Common.ConversionUtils.ToString(orderInfo.Quantity));

                if (orderInfo.ExpirationDate != null)
                {
                    request.Parameters.Add("ExpirationDate", Common.ConversionUtils.ToString(orderInfo.ExpirationDate.Value, "dd/MM/yyyy HH:mm:ss"));
                }
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    if (orderInfo.StopPrice > 0)
                    {
                        request.Parameters.Add("StopPrice", Common.ConversionUtils.ToString(orderInfo.StopPrice));
                    }
                }
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    if (orderInfo.TakeProfitPrice > 0)
                    {
                        request.Parameters.Add("TakeProfitPrice", Common.ConversionUtils.ToString(orderInfo.TakeProfitPrice));
                    }
                }
            }
            else if (orderInfo.Type == PaperTradingOrderType.MarketPrice)
            {
                request.Parameters.Add("Quantity", Common.ConversionUtils.ToString(orderInfo.Quantity));
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    if (orderInfo.StopPrice > 0)
                    {
                        request.Parameters.Add("StopPrice", Common.ConversionUtils.ToString(orderInfo.StopPrice));
                    }
                }
                if (orderInfo.Side == PaperTradingOrderSide.BUY)
                {
                    if (orderInfo.TakeProfitPrice > 0)
                    {
                        request.Parameters.Add("TakeProfitPrice", Common.ConversionUtils.ToString(orderInfo.TakeProfitPrice));
                    }
                }
            }
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_UPDATE_ORDER);
            }
            // The response result echoes back the order's own ID.
            return new PaperTradingResponse(true, orderInfo.ID, ErrorCode.NONE);
        }

        /// <summary>
        /// Deletes one order, and success returns the reply's Id member as text.
        /// </summary>
        public PaperTradingResponse DeleteOrder(string accountID, string orderID)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(DeleteOrderHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("OrderID", orderID);
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_DELETE_ORDER);
            }
            return new PaperTradingResponse(true, Common.ConversionUtils.ToString(response["Id"]), ErrorCode.NONE);
        }
        /// <summary>
        /// Fetches one order's history, and success carries the parsed OrderDetails.
        /// </summary>
        public PaperTradingResponse GetOrderDetails(string accountID, string orderID)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(GetOrderDetailsHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("OrderID", orderID);
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ORDERS_DETAILS_RECEIVED);
            }
            return new PaperTradingResponse(true, Accounts.ParseOrderDetails(response["OrderDetails"]), ErrorCode.NONE);
        }

        /// <summary>
        /// Loads an account's transactions into the cache and returns them sorted. It serves as the
        /// last stage of RefreshAccounts.
        /// </summary>
        private PaperTradingResponse GetAccountTransactions(string accountID)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(GetAccountTransactionsHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ACCOUNT_TRANSACTIONS_RECEIVED);
            }
            Accounts.LoadTransactions(accountID, response["Transactions"]);
            return new PaperTradingResponse(true, Accounts.GetSortedTransactions(accountID), ErrorCode.NONE);
        }
        #endregion
        #endregion
        #region Account Methods
        /// <summary>
        /// Deletes the account on the server, and success carries no result. AfterDeleteAccount
        /// then asks for a new account.
        /// </summary>
        public PaperTradingResponse DeleteAccount(string accountID)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(DeleteAccountHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_DELETE_ACCOUNT);
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }

        public PaperTradingResponse UpdateAccountName(string accountID, string name)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(UpdateAccountNameHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("Name", name);
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_UPDATE_ACCOUNT_NAME);
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }
        /// <summary>
        /// Changes capital. The action passes through as given, the amount is formatted by
        /// ConversionUtils, and the date as dd/MM/yyyy HH:mm:ss.
        /// </summary>
        public PaperTradingResponse UpdateAccountCapital(string accountID, string action, double amount, DateTime date)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(UpdateAccountCapitalHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("Action", action);
            request.Parameters.Add("Amount", Common.ConversionUtils.ToString(amount));
            request.Parameters.Add("Date", Common.ConversionUtils.ToString(date, "dd/MM/yyyy HH:mm:ss"));
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_UPDATE_ACCOUNT_CAPITAL);
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }

        /// <summary>
        /// Sends the commission as text, and success carries no result.
        /// </summary>
        public PaperTradingResponse UpdateAccountCommission(string accountID, double commission)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(UpdateAccountCommissionHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("Commission", Common.ConversionUtils.ToString(commission));
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_UPDATE_ACCOUNT_COMMISSION);
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }

        /// <summary>
        /// Sends the notification settings as the list built by AlertMethodsToString.
        /// </summary>
        public PaperTradingResponse UpdateAccountNotifications(string accountID, clsAlertMethods alertMethods)
        {
            DataRequest request = new DataRequest { RequestData = new DataRequest.RequestDataFunc(UpdateAccountNotificationsHttpRequest) };
            request.Parameters.Add("AuthToken", this._AuthorizationToken);
            request.Parameters.Add("AccountID", accountID);
            request.Parameters.Add("Methods", AlertMethodsToString(alertMethods));
            request.SessionExpired += new EventHandler<DataRequest.RequestEventArgs>(request_SessionExpired);
            JToken response = request.Perform();
            if (!request.IsSuccess)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_UPDATE_ACCOUNT_NOTIFICATIONS);
            }
            return new PaperTradingResponse(true, null, ErrorCode.NONE);
        }

        /// <summary>
        /// Builds one dictionary per enabled channel, each holding the channel's value and its
        /// Type, in the order application, email, SMS, mobile. With application and email on, the
        /// list has two entries. With none on, it is empty and serializes as [].
        /// </summary>
        private static List<Dictionary<string, string>> AlertMethodsToString(clsAlertMethods alertMethods)
        {
            List<Dictionary<string, string>> returnValue = new List<Dictionary<string, string>>();
            if (alertMethods.SendToApplication())
            {
                Dictionary<string, string> method = new Dictionary<string, string>();
                method.Add("Alert", alertMethods.Application_Method.ToString());
                method.Add("Type", alertMethods.Application_Method.MethodType.ToString());
                returnValue.Add(method);
            }
            if (alertMethods.SendToEmail())
            {
                Dictionary<string, string> method = new Dictionary<string, string>();
                method.Add("Email", alertMethods.Email_Method.ToString());
                method.Add("Type", alertMethods.Email_Method.MethodType.ToString());
                returnValue.Add(method);
            }
            if (alertMethods.SendToSMS())
            {
                Dictionary<string, string> method = new Dictionary<string, string>();
                method.Add("Mobile", alertMethods.SMS_Method.ToString());
                method.Add("Type", alertMethods.SMS_Method.MethodType.ToString());
                returnValue.Add(method);
            }
            if (alertMethods.SendToMobile())
            {
                Dictionary<string, string> method = new Dictionary<string, string>();
                method.Add("Uid", "");
                method.Add("Type", alertMethods.Mobile_Method.MethodType.ToString());
                returnValue.Add(method);
            }
            return returnValue;
        }

        #endregion

        #region DeleteOrder Methods
        /// <summary>
        /// Delegate BeginInvoke runs the delete and reload on a thread-pool thread and returns at
        /// once. The outcome is reported later on the UI thread.
        /// </summary>
        public void DeleteOrderOnNewThread(Form form, string accountID, string orderID)
        {
            PaperTradingDeleteOrderDelegate paperTradingDeleteOrderDelegate = new PaperTradingDeleteOrderDelegate(PaperTradingDeleteOrder);
            paperTradingDeleteOrderDelegate.BeginInvoke(form, accountID, orderID, null, null);
        }

        void PaperTradingDeleteOrder(Form form, string accountID, string orderID)
        {
            PaperTradingResponse response = Instance.DeleteOrder(accountID, orderID);
            // Accounts are reloaded whether or not the delete succeeded, so screens reflect the
            // server either way.
            RefreshAccounts(true);
            PaperTradingDeleteResponseDelegate paperTradingDeleteResponseDelegate = new PaperTradingDeleteResponseDelegate(PaperTradingDeleteOrderCallBack);
            // BeginInvoke posts the result message to the main form's thread without waiting.
            TcAppSharedMethods.MainForm.BeginInvoke(paperTradingDeleteResponseDelegate, new object[] { form, response , orderID });
        }
        void PaperTradingDeleteOrderCallBack(Form form, PaperTradingResponse response,string orderID)
        {
            if (response.IsSuccess)
            {
                // {0} takes the order ID, so in the untranslated text order 5 reads "Order 5
                // deleted successfully".
                string message = TextTranslation.TcTextTranslation.ArabizingFormText("Order {0} deleted successfully", 26).ToString();
                message = string.Format(message, orderID);
                MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0), "", message), form, false);
            }
            else
            {
                Instance.ShowErrorMessage(form, response);
            }
        }

        private delegate void PaperTradingDeleteOrderDelegate(Form form, string accountID, string orderID);
        private delegate void PaperTradingDeleteResponseDelegate(Form form, PaperTradingResponse response, string orderID);
        #endregion

        #region Close Position
        /// <summary>
        /// Closes a position synchronously with a market sell for its full quantity at the
        /// position's current price. The position's account must be in the cache, or
        /// INVALID_ADD_ORDER is returned without a request.
        /// </summary>
        public PaperTradingResponse ClosePositionOnThisThread(cls_PaperTradingPositionInfo positionInfo)
        {
            cls_PaperTradingOrderInfo orderInfo = CreateNewOrderFromPosition(positionInfo);
            orderInfo.Type = PaperTradingOrderType.MarketPrice;
            orderInfo.AccountID = positionInfo.AccountID;
            orderInfo.Price = positionInfo.CurrentPrice;
            if (orderInfo == null)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ADD_ORDER);
            }
            cls_PaperTradingAccountInfo accountInfo = Accounts.GetAccountInfo(orderInfo.AccountID);
            if (accountInfo == null)
            {
                return new PaperTradingResponse(false, null, ErrorCode.INVALID_ADD_ORDER);
            }
            return AddOrder(accountInfo.ID, orderInfo);
        }
        #endregion

        #region Broker Watch lists
        /// <summary>
        /// Returns 0 when Dispose has dropped the account cache.
        /// </summary>
        public int GetPortfoliosCount()
        {
            if (this.Accounts == null)
            {
                return 0;
            }

            return this.Accounts.Count;
        }
        /// <summary>
        /// Lists accounts as watchlists. The list is empty while disconnected and otherwise has one
        /// entry per account. Symbols is assigned only when the account has at least one symbol.
        /// </summary>
        public List<UserWatchlistInfo> GetPortfoliosAsWatchlistInfo()
        {
            List<UserWatchlistInfo> portfolios = new List<UserWatchlistInfo>();
            if (ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ConnectWithBroker == false)
            {
                return portfolios;
            }
            foreach (cls_PaperTradingAccountInfo each in Instance.Accounts.ListAccounts)
            {
                UserWatchlistInfo portfolio = new UserWatchlistInfo();
                portfolio.ID = each.ID;
                portfolio.Name = this.GetPortfolioName(each.ID);
                List<string> symbols = Instance.Accounts.GetSymbols(each.ID);
                if (symbols != null && symbols.Count > 0)
                {
                    portfolio.Symbols = symbols;
                }
                portfolios.Add(portfolio);
            }
            return portfolios;
        }
        public List<string> GetPortfolioSymbols(string accountID)
        {
            return Accounts.GetSymbols(accountID);
        }
        /// <summary>
        /// An ID not found in the cache is swapped for the first account's ID. With no accounts,
        /// the original ID is returned unchanged.
        /// </summary>
        public string InValidateAccountID(string accountID)
        {
            if (Accounts.GetAccountInfo(accountID) == null)
            {
                string firstAccount = Accounts.GetFirstAccountID();
                if (!string.IsNullOrEmpty(firstAccount))
                {
                    accountID = firstAccount;
                }
            }
            return accountID;
        }
        public string GetPortfolioName(string accountID)
        {
            if (Accounts == null)
            {
                return null;
            }
            return Accounts.GetName(accountID);
        }
        public string GetAccountCurrency(string accountID)
        {
            if (Accounts == null)
            {
                return null;
            }
            return Accounts.GetCurrency(accountID);
        }
        public string GetBrokerName()
        {
            return TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0);
        }
        #endregion

        #region Other

        /// <summary>
        /// This and the other screen openers show a Not logged in error instead of the screen when
        /// IsLoggedIn fails.
        /// </summary>
        public void OpenAccountBalance()
        {
            if (!IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("Not logged in", 2)), TcAppSharedMethods.MainForm, false);
            }
            else
            {
                DockableScreensService.Instance.OpenDockableWindow(new PaperTradingAccountBalanceScreenParams());
            }
        }
        /// <summary>
        /// Unsupported, matching IsCashTransferFromPortfolioSupported and the other cash-transfer
        /// checks, which return false.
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

        public void OpenMyPortfolio()
        {
            if (!IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("Not logged in", 2)), TcAppSharedMethods.MainForm, false);
            }
            else
            {
                DockableScreensService.Instance.OpenDockableWindow(new PaperTradingMyPortfolioScreenParams());
            }
        }
        /// <summary>
        /// Opens the portfolio screen, then asks that screen to show its manual portfolio control.
        /// </summary>
        public void OpenMyPortfolioWithManualPortfolioControlScreen()
        {
            if (!IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("Not logged in", 2)), TcAppSharedMethods.MainForm, false);
            }
            else
            {
                DockableScreensService.Instance.OpenDockableWindow(new PaperTradingMyPortfolioScreenParams());
                PaperTradingMyPortfolioScreen._Instance.ShowManualPortfolioControlScreen();
            }
        }
        public void OpenMyOrders()
        {
            if (!IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Paper Trading", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("Not logged in", 2)), TcAppSharedMethods.MainForm, false);
            }
            else
            {
                DockableScreensService.Instance.OpenDockableWindow(new PaperTradingMyOrdersScreenParams());
            }
        }

        #region Buy and Sell Toolbar

        /// <summary>
        /// Turns the floating toolbar on. It sets the flag, shows the checked menu images, and
        /// opens the toolbar if it is not already open.
        /// </summary>
        public void ShowBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowBuySellFloatingToolbar = true;
            MDI.Instance.MainMenu._PaperTradingShowBuySellTapeMenuItem.ItemImage = Main.CurrentTheme.PaperTrading_MainMenu_Checked;
            MDI.Instance.MainMenu._PaperTradingShowBuySellTapeMenuItem.ItemHoverImage = Main.CurrentTheme.PaperTrading_MainMenu_Checked_MouseEnter;

            if (PaperTradingFloatingBuySellDialog.Instance == null)
            {
                PaperTradingFloatingBuySellDialog.GetInstance.Show();
            }
        }

        /// <summary>
        /// The reverse of ShowBuySellTape: clears the flag and menu images and closes an open
        /// toolbar.
        /// </summary>
        public void HideBuySellTape()
        {
            ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowBuySellFloatingToolbar = false;
            MDI.Instance.MainMenu._PaperTradingShowBuySellTapeMenuItem.ItemImage = null;
            MDI.Instance.MainMenu._PaperTradingShowBuySellTapeMenuItem.ItemHoverImage = null;

            if (PaperTradingFloatingBuySellDialog.Instance != null)
            {
                PaperTradingFloatingBuySellDialog.Instance.Close();
            }
        }

        #endregion


        public bool IsSettingsSupported()
        {
            return true;
        }
        /// <summary>
        /// The dialog gets clones of the cached accounts, so edits stay out of the cache until the
        /// server accepts them. On OK, the smart-order setting is saved through
        /// WriteApplicationProperties and account changes are submitted.
        /// </summary>
        public void OpenSettings(Form parentForm, string currentTab = null)
        {
            if (!IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Settings", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("Not logged in", 2)), parentForm, false);
            }
            else
            {
                List<cls_PaperTradingAccountInfo> copiedAccounts = new List<cls_PaperTradingAccountInfo>();
                foreach (cls_PaperTradingAccountInfo each in Accounts.ListAccounts)
                {
                    // After the loop this field refers to the cached account that was enumerated
                    // first.
                    if (copiedAccounts.Count == 0)
                    {
                        this._ClonedAccount = each;
                    }
                    copiedAccounts.Add((cls_PaperTradingAccountInfo)Common.ObjectUtils.CloneObject(each));
                }

                PaperTradingSettingsDialog dialog = new PaperTradingSettingsDialog(copiedAccounts);
                if (!string.IsNullOrEmpty(currentTab))
                {
                    dialog.CurrentTab = currentTab;
                }
                if (dialog.ShowDialog(parentForm) == DialogResult.OK)
                {
                    ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowAddSmartOrderDialogAfterAddingAlert = dialog.ShowAddSmartOrderDialogAfterAddingAlert;
                    clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
                    HandleSubmittingSettingsChanges(dialog.Accounts, dialog.AccountIdThatNeedsAReset);
                }
            }
        }

        /// <summary>
        /// A reset request takes precedence: the account is deleted on a pool thread and nothing
        /// else is submitted. Otherwise only the first account is compared with _ClonedAccount. A
        /// change opens HandleUpdatingAccountsDialog with all accounts, then triggers a reload.
        /// </summary>
        private void HandleSubmittingSettingsChanges(List<cls_PaperTradingAccountInfo> accounts, string accountIdThatNeedsAReset)
        {
            if (!string.IsNullOrEmpty(accountIdThatNeedsAReset))
            {
                RemoveAccountRequestDelegate rpc = new RemoveAccountRequestDelegate(DeleteAccountRequested);
                rpc.BeginInvoke(accountIdThatNeedsAReset, null, null);
                return;
            }

            if (IsAccountInfoChanged(_ClonedAccount, accounts[0]))
            {
                HandleUpdatingAccountsDialog dialog = new HandleUpdatingAccountsDialog(accounts);
                dialog.ShowDialog();

                Instance.RefreshAccounts(true);
            }
        }
        /// <summary>
        /// Name or commission differences count as a change. Popup and sound differences count only
        /// when both sides send to the application, and an email address only when both send email.
        /// Switching email or mobile on or off also counts: email on before and off now returns
        /// true at the on/off check.
        /// </summary>
        private bool IsAccountInfoChanged(cls_PaperTradingAccountInfo oldaccountInfo, cls_PaperTradingAccountInfo newAccountInfo)
        {
            if (oldaccountInfo.Name != newAccountInfo.Name || oldaccountInfo.Commission != newAccountInfo.Commission)
            {
                return true;
            }

            if (oldaccountInfo.AlertMethods.SendToApplication() && newAccountInfo.AlertMethods.SendToApplication())
            {
                if (oldaccountInfo.AlertMethods.Application_Method.ShowPopUp != newAccountInfo.AlertMethods.Application_Method.ShowPopUp ||
                    oldaccountInfo.AlertMethods.Application_Method.Alert != newAccountInfo.AlertMethods.Application_Method.Alert)
                {
                    return true;
                }
            }
            if (oldaccountInfo.AlertMethods.SendToEmail() && newAccountInfo.AlertMethods.SendToEmail() && oldaccountInfo.AlertMethods.Email_Method.Email != newAccountInfo.AlertMethods.Email_Method.Email)
            {
                return true;
            }

            if (oldaccountInfo.AlertMethods.SendToEmail() != newAccountInfo.AlertMethods.SendToEmail())
            {
                return true;
            }
            if (oldaccountInfo.AlertMethods.SendToMobile() != newAccountInfo.AlertMethods.SendToMobile())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on a pool thread. It deletes the account, then posts the result to the UI thread.
        /// </summary>
        private void DeleteAccountRequested(string accountId)
        {
            PaperTradingResponse response = DeleteAccount(accountId);
            DeleteAccountResponseDelegate dr = new DeleteAccountResponseDelegate(AfterDeleteAccount);
            TcAppSharedMethods.MainForm.BeginInvoke(dr, new object[] { response });
        }

        /// <summary>
        /// After a successful delete the user must create a new account. OK reruns the post-login
        /// UI refresh with the delete's successful response, and cancelling logs out through
        /// BrokersController.
        /// </summary>
        private void AfterDeleteAccount(PaperTradingResponse response)
        {
            if (response.IsSuccess)
            {
                PaperTradingCreateAccountDialog dialog = new PaperTradingCreateAccountDialog();
                if (dialog.ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
                {
                    AfterLoginOnThisThread(response);
                }
                else
                {
                    BrokersController.Logout();
                }
            }
            else
            {
                ShowErrorMessage(TcAppSharedMethods.MainForm, response);
            }
        }

        private delegate void RemoveAccountRequestDelegate(string accountId);
        private delegate void DeleteAccountResponseDelegate(PaperTradingResponse response);

        #endregion

        #region Order On Chart

        #region New and Edit Order
        /// <summary>
        /// Open Buy and sell screen on the buy side.
        /// </summary>
        /// <param name="symbol">target symbol</param>
        /// <param name="price">price of the target symbol</param>
        /// <param name="quantity">quantity requested</param>
        public void OpenBuyScreen(Form parent, string symbol, string price, int quantity)
        {
            // A live buy and sell screen in the active dock panel is reused and switched to the
            // buy side with the requested quantity. Otherwise a new order is built and a screen
            // opened. With no dock panel, nothing opens.
            DockPanel dockPanel = GetActiveDockPanel(parent);
            if (dockPanel == null)
            {
                return;
            }
            if (dockPanel.ActiveContent is PaperTradingBuyAndSellScreen && !((PaperTradingBuyAndSellScreen)dockPanel.ActiveContent).IsDisposed)
            {
                ((PaperTradingBuyAndSellScreen)dockPanel.ActiveContent).ChangeOrderSide(PaperTradingOrderSide.BUY, false, quantity);
            }
            else
            {
                cls_PaperTradingOrderInfo orderInfo = CreateNewOrder(PaperTradingOrderSide.BUY, symbol, quantity);
                OpenBuySellScreen(parent, null, orderInfo, price);
            }
        }
        /// <summary>
        /// Open Buy and sell screen on the sell side.
        /// </summary>
        /// <param name="symbol">target symbol</param>
        /// <param name="price">price of the target symbol</param>
        /// <param name="quantity">quantity requested</param>
        public void OpenSellScreen(Form parent, string symbol, string price, int quantity)
        {
            // Sell counterpart of OpenBuyScreen, with the same choice between reusing the active
            // screen and opening a new one.
            DockPanel dockPanel = GetActiveDockPanel(parent);
            if (dockPanel == null)
            {
                return;
            }
            if (dockPanel.ActiveContent is PaperTradingBuyAndSellScreen)
            {
                ((PaperTradingBuyAndSellScreen)dockPanel.ActiveContent).ChangeOrderSide(PaperTradingOrderSide.SELL, false, quantity);
            }
            else
            {
                cls_PaperTradingOrderInfo orderInfo = CreateNewOrder(PaperTradingOrderSide.SELL, symbol, quantity);
                OpenBuySellScreen(parent, null, orderInfo, price);
            }
        }
        #endregion
        #region Smart Order
        public bool IsSmartOrderSupported()
        {
            return true;
        }
        /// <summary>
        /// Reads the stored preference that OpenSettings and SetNeedShowAddSmartOrderDialog write.
        /// </summary>
        public bool NeedShowAddSmartOrderDialog()
        {
            return ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowAddSmartOrderDialogAfterAddingAlert;
        }
        /// <summary>
        /// Saves the preference to the application properties immediately.
        /// </summary>
        public void SetNeedShowAddSmartOrderDialog(bool value)
        {
            ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowAddSmartOrderDialogAfterAddingAlert = value;
            clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
        }
        /// <summary>
        /// Turns a triggered smart order into a real paper order. It finds the account, picks a
        /// price, checks quantity or buying power, then builds and adds the order and reloads on
        /// success. Failures set FailedReasonType, and the new order ID comes back through orderID.
        /// </summary>
        public bool ApplySmartOrder(clsAlertInfo alertInfo, ref clsSmartOrderInfo smartOrder, out string orderID)
        {
            orderID = null;

            cls_PaperTradingAccountInfo accountInfo = Accounts.GetAccountInfo(smartOrder.AccountId);
            if (accountInfo == null)
            {
                smartOrder.FailedReasonType = SmartOrderFailedReasonType.ThirdPartyAccountDoesnotExist;
                return false;
            }
            // Only the alert's first symbol is traded.
            string symbol = alertInfo.Symbols[0];
            double targetPrice = 0;
            // SpecificPrice uses the smart order's own price. Otherwise a sell reads the bid and a
            // buy the ask from the live snapshot.
            if (smartOrder.OrderType == SmartOrderType.SpecificPrice)
            {
                targetPrice = smartOrder.OrderPrice;
            }
            else
            {
                ConcurrentDictionary<string, FieldInfo> quoteInfo = QuotesTopicService.Instance.GetCompanySnapshot(symbol);
                if (smartOrder.OrderSide == SmartOrderSide.SELL)
                {
                    if (quoteInfo != null && quoteInfo.ContainsKey("BidPrice"))
                    {
                        targetPrice = quoteInfo["BidPrice"].DoubleValue;
                    }
                }
                else
                {
                    if (quoteInfo != null && quoteInfo.ContainsKey("AskPrice"))
                    {
                        targetPrice = quoteInfo["AskPrice"].DoubleValue;
                    }
                }
                // A missing, NaN or zero bid or ask falls back to the last price. If there is no
                // last price either, the earlier value stays.
                if (double.IsNaN(targetPrice) || targetPrice == 0)
                {
                    if (quoteInfo != null && quoteInfo.ContainsKey("LastPrice"))
                    {
                        targetPrice = quoteInfo["LastPrice"].DoubleValue;
                    }
                }
            }


            PaperTradingOrderSide orderSide = smartOrder.OrderSide == SmartOrderSide.SELL ? PaperTradingOrderSide.SELL : PaperTradingOrderSide.BUY;
            if (orderSide == PaperTradingOrderSide.SELL)
            {
                // A sell needs at least the ordered quantity free in the account for that symbol.
                if (Accounts.GetFreeQuantity(accountInfo.ID, symbol) < smartOrder.Quantity)
                {
                    smartOrder.FailedReasonType = SmartOrderFailedReasonType.QuantityNotAvailable;
                    return false;
                }
            }
            else
            {
                // With ask 10, quantity 100 and commission 0.001, the order value is 1000 and
                // commission 1, a total of 1001. The purchase power must reach that total.
                decimal quantity = smartOrder.Quantity;
                decimal targetPrice_decimal = (decimal)targetPrice;
                decimal commissionPct = (decimal)Accounts.GetCommissionPct(smartOrder.AccountId);

                decimal orderValue = GetOrderValue(targetPrice_decimal, quantity);
                decimal commissionValue = GetOrderCommissionValue(orderValue, commissionPct);
                double totalValue = (double)GetOrderTotalValue(orderSide, orderValue, commissionValue);
                if (accountInfo.PurchasePower < totalValue)
                {
                    smartOrder.FailedReasonType = SmartOrderFailedReasonType.InsufficientPurchasingPower;
                    return false;
                }
            }

            cls_PaperTradingOrderInfo orderInfo = new cls_PaperTradingOrderInfo();
            orderInfo.AccountID = smartOrder.AccountId;
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                // An unknown symbol fails without setting a FailedReasonType.
                return false;
            }
            orderInfo.MarketAbrv = companyInfo.Market.Abrv;
            orderInfo.Symbol = companyInfo.SymbolWithoutAbrv;
            // SpecificPrice becomes a limit order at that price. Every other smart order type
            // becomes a market order at the quote price found above. Expiry is one day out.
            orderInfo.Type = (smartOrder.OrderType == SmartOrderType.SpecificPrice) ? PaperTradingOrderType.LimitPrice : PaperTradingOrderType.MarketPrice;
            orderInfo.Side = orderSide;
            orderInfo.Price = targetPrice;
            orderInfo.Quantity = smartOrder.Quantity;
            orderInfo.ExpirationDate = DateTime.Now.AddDays(1);

            PaperTradingResponse response = AddOrder(smartOrder.AccountId, orderInfo);
            if (response.IsSuccess)
            {
                // After a successful add, orderID comes from the ID that AddOrder returned, and
                // the accounts are then refreshed.
                orderID = Common.ConversionUtils.ToString(response.Result);
                RefreshAccounts(true);
            }
            else
            {
                // The translated error text is saved on the smart order alongside the failure
                // reason.
                smartOrder.FailedReasonType = SmartOrderFailedReasonType.AddSmartOrderFailed;
                smartOrder.FailedReasonCustomMessage = GetErrorMessageAccordingToErrorCode(response);
            }
            return response.IsSuccess;
        }
        /// <summary>
        /// Open Buy and Sell screen for smart order on alert
        /// </summary>
        /// <param name="alertInfo">alert info</param>
        /// <returns></returns>
        public DialogResult OpenSmartOrderScreen(Form parent, clsAlertInfo alertInfo)
        {
            PaperTradingSmartOrderDialog dialog = new PaperTradingSmartOrderDialog(alertInfo);
            return dialog.ShowDialog(parent);
        }

        #region Add Smart Order with alert
        /// <summary>
        /// create alert on a certain symbol and price
        /// </summary>
        /// <param name="symbol">symbol </param>
        /// <param name="price">price</param>
        /// <returns>dialog result</returns>
        public DialogResult AddSmartOrderWithAlert(Form parent, string symbol, double price)
        {
            // Shows a modal dialog for a new alert with a smart order, preset to the given symbol
            // and price.
            PaperTradingSmartOrderWithAlertDialog dialog = new PaperTradingSmartOrderWithAlertDialog();
            dialog.Symbol = symbol;
            dialog.Price = price;
            return dialog.ShowDialog(parent);
        }
        /// <summary>
        /// edit an existing alert with its smart order
        /// </summary>
        /// <param name="alertInfo">alert info</param>
        /// <returns>dialog result</returns>
        public DialogResult EditSmartOrderWithAlert(Form parent, clsAlertInfo alertInfo)
        {
            PaperTradingSmartOrderWithAlertDialog dialog = new PaperTradingSmartOrderWithAlertDialog();
            dialog.AlertInfo = alertInfo;
            return dialog.ShowDialog(parent);
        }
        #endregion

        #endregion

        #region Add Stop
        public bool IsAddStopSupported()
        {
            return true;
        }
        /// <summary>
        /// Reuses an active buy and sell screen by switching it to a sell with the stop flag and
        /// quantity 0. Otherwise it builds a stop-price sell sized to the position held in
        /// LastUsedAccountID, or 0 when there is none, and opens a screen with the suggested price.
        /// </summary>
        public void OpenAddStopScreen(Form parent, string symbol, string price)
        {
            DockPanel dockPanel = GetActiveDockPanel(parent);
            if (dockPanel == null)
            {
                return;
            }
            if (dockPanel.ActiveContent is PaperTradingBuyAndSellScreen)
            {
                ((PaperTradingBuyAndSellScreen)dockPanel.ActiveContent).ChangeOrderSide(PaperTradingOrderSide.SELL, true, 0);
            }
            else
            {
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (companyInfo == null)
                {
                    return;
                }
                cls_PaperTradingPositionInfo position = Instance.Accounts.GetPositionInfoBySymbol(LastUsedAccountID, symbol);
                cls_PaperTradingOrderInfo orderInfo = new cls_PaperTradingOrderInfo
                {
                    Side = PaperTradingOrderSide.SELL,
                    Symbol = companyInfo.SymbolWithoutAbrv,
                    MarketAbrv = companyInfo.Market.Abrv,
                    Quantity = position != null ? position.Quantity : 0,
                    Price = 0,
                    Status = PaperTradingOrderStatus.OrderAchieved,
                    Type = PaperTradingOrderType.StopPrice
                };
                Instance.OpenBuySellScreen(parent, LastUsedAccountID, orderInfo, price);
            }
        }
        #endregion
        /// <summary>
        /// An empty account ID falls back to LastUsedAccountID. The screen docks in the parent's
        /// active panel with no auto-link. It is limited to the chart center's document area when
        /// the parent is the chart center.
        /// </summary>
        public void OpenBuySellScreen(Form parent, string accountID, cls_PaperTradingOrderInfo orderInfo, string price)
        {
            if (string.IsNullOrEmpty(accountID))
            {
                accountID = LastUsedAccountID;
            }

            PaperTradingBuyAndSellScreenParams screenParams = new PaperTradingBuyAndSellScreenParams();
            screenParams.PortfolioID = accountID;
            screenParams.OrderInfo = orderInfo;
            screenParams.SuggestedPrice = price;
            screenParams.AutoLink = AutoLinkColor.None;
            screenParams.DockPanel = GetActiveDockPanel(parent);
            screenParams.ParentForm = LastParent(parent);
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                screenParams.DockAreas = DockAreas.ChartCenterDocumentBlock;
            }
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }
        public DialogResult OpenBuySellScreenEditMode(string accountID, cls_PaperTradingOrderInfo orderInfo, ChartOrderType chartOrderType = ChartOrderType.SmartOrder_Buy)
        {
            // Shows the edit dialog modally. The chart handlers rebuild chart orders when it
            // returns anything but OK.
            return new PaperTradingBuyAndSellDialog(accountID, orderInfo, chartOrderType).ShowDialog();
        }
        /// <summary>
        /// Clearing the ID makes IsNewOrder true, so the screen submits a new order. The caller's
        /// object itself is changed, and its price is passed on as the suggested price.
        /// </summary>
        public void OpenBuySellScreenResubmitMode(Form parent, string accountID, cls_PaperTradingOrderInfo orderInfo)
        {
            orderInfo.ID = null;
            string price = Common.ConversionUtils.ToString(orderInfo.Price);
            OpenBuySellScreen(parent, accountID, orderInfo, price);
        }
        public ChartCenterBuyAndSellScreen GetChartCenterBuyAndSellScreen()
        {
            return new ChartCenterPaperTradingBuyAndSellScreen();
        }

        #endregion

        #region translators
        public static string TranslatePaperTradingOrderStatus(PaperTradingOrderStatus orderStatusType)
        {
            // Statuses not listed give null.
            switch (orderStatusType)
            {
                case PaperTradingOrderStatus.New:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("New", 9);
                case PaperTradingOrderStatus.OrderAchieved:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Achieved", 39);
                case PaperTradingOrderStatus.PartlyFilled:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Partly filled", 40);
                case PaperTradingOrderStatus.REJECTED:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Rejected", 43);
                case PaperTradingOrderStatus.EXPIRED:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Expired", 41);
                case PaperTradingOrderStatus.InQueue:
                    return TextTranslation.TcTextTranslation.ArabizingFormText("InQueue", 79);
            }
            return null;
        }
        public static string TranslatePaperTradingOrderSide(PaperTradingOrderSide side)
        {
            if (side == PaperTradingOrderSide.BUY)
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("Buy", 14);
            }
            if (side == PaperTradingOrderSide.SELL)
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("Sell", 13);
            }
            return null;
        }
        /// <summary>
        /// Transactions with an order ID read as a buy or sell sentence with quantity, company name
        /// and price, with the Stop text appended for trigger orders. Transactions without an order
        /// ID are cash movements: Added for Buy and Withdraw for Sell.
        /// </summary>
        public static string TranslatePaperTradingAccountTransactionType(cls_PaperTradingAccountTransactions accountTransaction)
        {
            if (!string.IsNullOrEmpty(accountTransaction.OrderID))
            {
                string result = null;
                string symbol = MarketsInfoService.Instance.GetCompanyName(accountTransaction.FullSymbol);
                switch (accountTransaction.AccountTransactionType)
                {
                    case PaperTradingAccountTransactionType.Buy:
                       result= string.Format(TextTranslation.TcTextTranslation.ArabizingFormText("bought {0} {1} stocks on {2}  price", 12), accountTransaction.Quantity, symbol, accountTransaction.OrderPrice);
                        break;
                    case PaperTradingAccountTransactionType.Sell:
                        result= string.Format(TextTranslation.TcTextTranslation.ArabizingFormText("sold {0} {1} stocks on {2}  price", 13), accountTransaction.Quantity, symbol, accountTransaction.OrderPrice);
                        break;
                }

                // If the type matched neither Buy nor Sell, result is still null, and += on null
                // yields just the Stop text.
                if (accountTransaction.OrderType == PaperTradingOrderType.TriggerPrice)
                {
                    result += TextTranslation.TcTextTranslation.ArabizingFormText("Stop", 14);
                }
                return result;
            }
            else
            {
                switch (accountTransaction.AccountTransactionType)
                {
                    case PaperTradingAccountTransactionType.Buy:
                        return TextTranslation.TcTextTranslation.ArabizingFormText("Added", 7);
                    case PaperTradingAccountTransactionType.Sell:
                        return TextTranslation.TcTextTranslation.ArabizingFormText("Withdraw", 8);
                }
            }
            return null;
        }

        public static string TranslatePaperTradingOrderType(PaperTradingOrderType type)
        {
            if (type == PaperTradingOrderType.LimitPrice) //'Limit price'
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("Limit price", 1);
            }
            if (type == PaperTradingOrderType.MarketPrice) //'Market price'
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("Market price", 0);
            }
            if (type == PaperTradingOrderType.StopPrice) //'Stop price'
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("Stop price", 2);
            }
            if (type == PaperTradingOrderType.TriggerPrice) //'Trigger price'
            {
                return TextTranslation.TcTextTranslation.ArabizingFormText("Trigger price", 3);
            }
            return null;
        }

        public static string TranslatePaperTradingActionTypeDescription(PaperTradingActionType actionType)
        {
            switch (actionType)
            {
                case PaperTradingActionType.Created: //"Order Created"
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Order Created", 77); 
                case PaperTradingActionType.Deleted://"Order Deleted";
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Order Deleted", 80);
                case PaperTradingActionType.InQueue://"Order InQueue";
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Order InQueue", 79);
                case PaperTradingActionType.Matched://"Order Matched";
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Order Matched", 78);
                case PaperTradingActionType.Partial://"Partial Payment";
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Partial Payment", 68);
                case PaperTradingActionType.Updated://"Order Updated";
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Order Updated", 89);
            }
            return null;
        }
        #endregion
    }
}
