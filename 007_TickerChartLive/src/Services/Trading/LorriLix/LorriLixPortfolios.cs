/*
 * Keeps an in-memory cache of a trading customer's portfolios, positions per portfolio, purchase
 * power per portfolio and orders, filled through the loader and read by screens through the public
 * getters. The cache must be filled in a fixed order: portfolios first, then positions, purchase
 * power and orders, because each later fetch loops over the cached portfolio list.
 * RefreshPortfolios does a full reload and then starts a WinForms timer. Each tick runs a
 * background pass that reloads orders, swaps them in on the UI thread only when they differ, then
 * reloads portfolios, positions and purchase power. Timer changes and screen updates are all
 * posted to the main form's UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens;
using TickerChartLive.Views.Screens.Trading.LorriLix;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.LorriLix
{
    using ChartCenter = TickerChartLive.Views.Screens.ChartCenter;
    using TickerChartDockContent = TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartMDI = TickerChartLive.Views.Screens.TickerChartMDI;

    /// <summary>
    /// Instances are used from both the UI thread and the background auto-refresh thread; the fetch
    /// methods clear and refill the shared collections in place, while session loss and logout
    /// replace them with new empty instances.
    /// </summary>
    public class LorriLixPortfolios
    {
        /// <summary>
        /// Filled from the loader's result by FetchPortfolios; its order sets which portfolio
        /// GetFirstPortfolioId returns.
        /// </summary>
        private List<LorriLixPortfolioInfo> lstPortfolios;
        /// <summary>
        /// Keyed by the portfolio number used in the request; a portfolio whose position list came
        /// back empty gets no key at all.
        /// </summary>
        private Dictionary<string, List<LorriLixPositionInfo>> positionsPerPortfolio;
        /// <summary>
        /// One entry per portfolio; if two portfolios share a number, the first fetched value is
        /// kept.
        /// </summary>
        private Dictionary<string, LorriLixPurchasePowerInfo> purchasePowerPerPortfolio;
        /// <summary>
        /// Orders of every cached portfolio in one list, sorted newest OrderDate first after each
        /// fetch.
        /// </summary>
        private List<LorriLixOrderInfo> lstOrders;
        private Timer autoRefreshTimer;
        private LorriLixLoader loader;
        /// <summary>
        /// Set by ForceCallingAutoRefresh so the next background pass skips the IsAutoRefreshNeeded
        /// checks once; the pass resets it.
        /// </summary>
        private bool isFirstTime = false;
        /// <summary>
        /// Holds the last IsAutoRefreshNeeded result, so the "turn off" reasons are logged only on
        /// the first failing check after a passing one, not on every tick.
        /// </summary>
        private bool isFirstTimeForLog = true;
        /// <summary>
        /// Guards against null because HandleSessionExpired and RefreshPortfolios reassign the list
        /// reference.
        /// </summary>
        public int Count
        {
            get
            {
                if (lstPortfolios == null)
                    return 0;

                return lstPortfolios.Count;
            }
        }
        /// <summary>
        /// All collections start empty, not null, so the Fetch methods can call Clear without a
        /// null check.
        /// </summary>
        public LorriLixPortfolios(LorriLixLoader loader)
        {
            this.loader = loader;
            this.lstPortfolios = new List<LorriLixPortfolioInfo>();
            this.positionsPerPortfolio = new Dictionary<string, List<LorriLixPositionInfo>>();
            this.lstOrders = new List<LorriLixOrderInfo>();
            this.purchasePowerPerPortfolio = new Dictionary<string, LorriLixPurchasePowerInfo>();
        }
        /// <summary>
        /// An order counts as open when it can still be changed or cancelled; with no cached orders
        /// the answer is false.
        /// </summary>
        public bool DoesUserHaveOpenOrders()
        {
            foreach (LorriLixOrderInfo curOrder in this.lstOrders)
            {
                if (curOrder.IsChangeAllowed || curOrder.IsCancelAllowed)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns a copy, so callers may change it without touching the cache, though the
        /// portfolio objects in it are shared.
        /// </summary>
        public List<LorriLixPortfolioInfo> GetAllPortfolios()
        {
            if (this.lstPortfolios == null)
                return new List<LorriLixPortfolioInfo>();

            return new List<LorriLixPortfolioInfo>(this.lstPortfolios);
        }
        /// <summary>
        /// Linear search returning the first portfolio with an equal number, or null when none
        /// matches.
        /// </summary>
        public LorriLixPortfolioInfo GetPortfolio(string portfolioNumber)
        {
            if (this.lstPortfolios == null)
                return null;

            foreach (LorriLixPortfolioInfo portfolio in this.lstPortfolios)
            {
                if (portfolio.PortfolioNumber == portfolioNumber)
                    return portfolio;
            }

            return null;
        }
        public LorriLixPurchasePowerInfo GetPurchasePower(string portfolioNumber)
        {
            if (string.IsNullOrEmpty(portfolioNumber))
                return null;

            if (this.purchasePowerPerPortfolio.ContainsKey(portfolioNumber) == false)
                return null;

            return this.purchasePowerPerPortfolio[portfolioNumber];
        }
        /// <summary>
        /// ContainsKey throws ArgumentNullException for a null portfolioNumber, so callers must
        /// pass a non-null value; an unknown number gives an empty list.
        /// </summary>
        public List<string> GetPortfolioSymbols(string portfolioNumber)
        {
            List<string> lstSymbols = new List<string>();
            if (this.positionsPerPortfolio.ContainsKey(portfolioNumber) == false)
                return lstSymbols;

            foreach (LorriLixPositionInfo curPosition in this.positionsPerPortfolio[portfolioNumber])
            {
                lstSymbols.Add(curPosition.Symbol);
            }
            return lstSymbols;
        }
        public string GetFirstPortfolioId()
        {
            if (this.lstPortfolios.Count == 0)
                return null;

            return this.lstPortfolios[0].PortfolioNumber;
        }
        /// <summary>
        /// Returns the PortfolioNumber stored on the first matching position, searching portfolio
        /// lists in dictionary enumeration order; null when no position holds the symbol.
        /// </summary>
        public string GetFirstPortfolioIdThatContainSymbol(string symbol)
        {
            string result = null;

            foreach (List<LorriLixPositionInfo> positions in this.positionsPerPortfolio.Values)
            {
                foreach (LorriLixPositionInfo curPosition in positions)
                {
                    if (curPosition.Symbol == symbol)
                    {
                        return curPosition.PortfolioNumber;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the cached list itself, not a copy, so changes made by the caller change the
        /// cache; an unknown number gives a new empty list.
        /// </summary>
        public List<LorriLixPositionInfo> GetPositions(string portfolioNumber)
        {
            if (this.positionsPerPortfolio.ContainsKey(portfolioNumber))
                return this.positionsPerPortfolio[portfolioNumber];

            return new List<LorriLixPositionInfo>();
        }
        public List<LorriLixPositionInfo> GetAllPositions()
        {
            List<LorriLixPositionInfo> lstPositions = new List<LorriLixPositionInfo>();
            foreach (List<LorriLixPositionInfo> curPositions in this.positionsPerPortfolio.Values)
            {
                lstPositions.AddRange(curPositions);
            }
            return lstPositions;
        }
        /// <summary>
        /// Falls back to the first cached portfolio when the given one is unknown. For example,
        /// with portfolios P1 and P2 cached, "P9" becomes "P1" and "P2" stays "P2"; with no
        /// portfolios cached the input comes back unchanged.
        /// </summary>
        public string InvalidatePortfolioId(string portfolioId)
        {
            if (this.GetPortfolio(portfolioId) == null)
            {
                string firstPortfolioId = this.GetFirstPortfolioId();
                if (string.IsNullOrEmpty(firstPortfolioId) == false)
                {
                    portfolioId = firstPortfolioId;
                }
            }

            return portfolioId;
        }
        /// <summary>
        /// Collects matching positions from every portfolio in dictionary enumeration order.
        /// </summary>
        public List<LorriLixPositionInfo> GetSortedPositionsForSymbol(string symbol)
        {
            List<LorriLixPositionInfo> lstPositions = new List<LorriLixPositionInfo>();
            foreach (List<LorriLixPositionInfo> positions in this.positionsPerPortfolio.Values)
            {
                foreach (LorriLixPositionInfo curPosition in positions)
                {
                    if (curPosition.Symbol == symbol)
                    {
                        lstPositions.Add(curPosition);
                    }
                }
            }
            return lstPositions;
        }
        public LorriLixPositionInfo GetPositionInfo(string portfolioNumber, string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
                return null;

            if (string.IsNullOrEmpty(portfolioNumber))
                return null;

            if (this.positionsPerPortfolio.ContainsKey(portfolioNumber) == false)
                return null;

            foreach (LorriLixPositionInfo curPosition in this.positionsPerPortfolio[portfolioNumber])
            {
                if (curPosition.Symbol == symbol)
                    return curPosition;
            }

            return null;
        }
        /// <summary>
        /// Matches the symbol exactly, then keeps only orders that can still be changed or
        /// cancelled; the result follows the newest-first order of the cache.
        /// </summary>
        public List<LorriLixOrderInfo> GetSortedActiveOrders(string symbol)
        {
            List<LorriLixOrderInfo> lstActiveOrders = new List<LorriLixOrderInfo>();

            foreach (LorriLixOrderInfo curOrder in this.lstOrders)
            {
                if (symbol != curOrder.Symbol)
                    continue;

                if (curOrder.IsChangeAllowed || curOrder.IsCancelAllowed)
                {
                    lstActiveOrders.Add(curOrder);
                }
            }

            return lstActiveOrders;
        }
        /// <summary>
        /// Returns a copy of every cached order, whatever its status.
        /// </summary>
        public List<LorriLixOrderInfo> GetAllOpenOrders()
        {
            return new List<LorriLixOrderInfo>(this.lstOrders);
        }
        /// <summary>
        /// Filters by portfolio number only; order status is not checked here.
        /// </summary>
        public List<LorriLixOrderInfo> GetOpenOrders(string portfolioNumber)
        {
            return (from curOrder in this.lstOrders
                    where curOrder.PortfolioNumber == portfolioNumber
                    select curOrder).ToList();
        }
        /// <summary>
        /// Looks orders up by OrderClordId; null when no cached order matches.
        /// </summary>
        public LorriLixOrderInfo GetOrderInfo(string orderRefrenceNumber)
        {
            foreach (LorriLixOrderInfo curOrder in this.lstOrders)
            {
                if (orderRefrenceNumber == curOrder.OrderClordId)
                {
                    return curOrder;
                }
            }
            return null;
        }
        /// <summary>
        /// Clears the shared collections in place, so lists already handed out by GetPositions are
        /// emptied too; the timer stop is only posted to the UI thread and happens later.
        /// </summary>
        public void Dispose()
        {
            this.lstPortfolios.Clear();
            this.positionsPerPortfolio.Clear();
            this.lstOrders.Clear();
            this.purchasePowerPerPortfolio.Clear();
            this.StopAutoRefreshTimer();
        }
        /// <summary>
        /// Full reload of portfolios, positions, purchase power and orders. The first failing or
        /// null response is returned at once and the timer is left stopped, since it is restarted
        /// only after every step succeeds. With no cached portfolios the per-portfolio fetches
        /// return null, which this method treats as failure.
        /// </summary>
        public LorriLixResponse RefreshPortfolios()
        {
            LorriLixResponse response = null;
            LorriLixResponse orderResponse = null;

            // Stopped first so a tick cannot start a background pass that writes to the
            // collections while this reload is writing to them.
            this.StopAutoRefreshTimer();
            //to protect if user log-out while we are refreshing.
            if (ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker == false || 
                LorriLixService.Instance.IsLoggedIn() == false)
            {
                // New empty instances rather than Clear, so getters return empty data after logout
                // and lists handed out earlier keep their contents.
                this.lstPortfolios = new List<LorriLixPortfolioInfo>();
                this.positionsPerPortfolio = new Dictionary<string, List<LorriLixPositionInfo>>();
                this.lstOrders = new List<LorriLixOrderInfo>();
                this.purchasePowerPerPortfolio = new Dictionary<string, LorriLixPurchasePowerInfo>();

                return null;
            }

            // Portfolios must be fetched first; the next three fetches loop over the list this
            // call fills.
            response = this.FetchPortfolios();
            if (response == null || response.IsSuccess == false)
                return response;

            LorriLixResponse positionsResponse = this.FetchPositions();
            if (positionsResponse == null || positionsResponse.IsSuccess == false)
                return positionsResponse;

            LorriLixResponse purchasePowerResponse = FetchPurchasePower();
            if (purchasePowerResponse == null || purchasePowerResponse.IsSuccess == false)
                return purchasePowerResponse;

            orderResponse = this.FetchOrders();
            if (orderResponse == null || orderResponse.IsSuccess == false)
                return orderResponse;

            // Screen updates are posted to the UI thread because this method may run off it; the
            // delegate runs later and reads the captured response variables.
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                LorriLixService.Instance.RefreshLorriLixRelatedScreens();
                //Refresh all screens that connected with the trading system.
                if (LorriLixMyOrdersScreen.IsInitialized)
                    LorriLixMyOrdersScreen._Instance.HandlePortfoliosRefreshed(orderResponse);
                if (LorriLixAccountBalanceScreen._Instance != null)
                    LorriLixAccountBalanceScreen._Instance.HandlePortfoliosRefreshed();
                if (LorriLixMyPortfolioScreen.IsInitialized)
                    LorriLixMyPortfolioScreen._Instance.HandlePositionsRefreshed(response, false);
            });

            // Reached only after all four fetches succeed.
            this.StartAutoRefreshTimer();

            // The returned response is the order response for the last portfolio fetched, not one
            // that combines all portfolios.
            return orderResponse;
        }
        /// <summary>
        /// Reloads only portfolios and positions; purchase power and orders keep their old values
        /// and the timer is not touched.
        /// </summary>
        public LorriLixResponse RefreshPositions()
        {
            LorriLixResponse response = FetchPortfolios();
            if (response != null && response.IsSuccess)
            {
                response = FetchPositions();
            }
            // Posted even when a fetch failed, so the balance and portfolio screens are always
            // told, and the portfolio screen receives the failing response.
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                if (response != null && response.IsSuccess)
                {
                    LorriLixService.Instance.RefreshLorriLixRelatedScreens();
                }
                if (LorriLixAccountBalanceScreen._Instance != null)
                    LorriLixAccountBalanceScreen._Instance.HandlePositionsRefreshed();
                if (LorriLixMyPortfolioScreen.IsInitialized)
                    LorriLixMyPortfolioScreen._Instance.HandlePositionsRefreshed(response, true);
            });
            return response;
        }
        /// <summary>
        /// Reloads orders without stopping the timer; the UI update is posted whether or not the
        /// fetch succeeded.
        /// </summary>
        public LorriLixResponse RefreshOrders()
        {
            LorriLixResponse response = FetchOrders();

            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                LorriLixService.Instance.RefreshLorriLixRelatedScreens();
                //Refresh all screens that connected with the trading system.
                if (LorriLixMyOrdersScreen.IsInitialized)
                    LorriLixMyOrdersScreen._Instance.HandleOrdersRefreshed(response,real: true);
            });
            return response;
        }
        #region Private Methods
        private LorriLixResponse FetchPortfolios()
        {
            // Cleared before the call, so after a failed or null response the cache holds no
            // portfolios.
            this.lstPortfolios.Clear();
            // A success stores the loader's result list itself as the cache, so it is not copied.
            LorriLixResponse response = this.loader.GetPortfolios(LorriLixService.Instance.LorriLixUserInfo.CustomerNumber);
            if (response == null || response.IsSuccess == false)
                return response;

            // A success result is expected to hold a List of LorriLixPortfolioInfo. Any other type
            // throws InvalidCastException.
            this.lstPortfolios = (List<LorriLixPortfolioInfo>)response.Result;
            return response;
        }
        private LorriLixResponse FetchPositions()
        {
            // Clearing first means a failure part way through leaves positions for only the
            // portfolios fetched before it.
            this.positionsPerPortfolio.Clear();
            LorriLixResponse response = null;
            // Loops over a copy so the foreach does not break if the portfolio list changes during
            // the network calls.
            List<LorriLixPortfolioInfo> lstPortfolios = new List<LorriLixPortfolioInfo>(this.lstPortfolios);
            foreach (LorriLixPortfolioInfo curPortfolio in lstPortfolios)
            {
                response = this.loader.GetPositions(curPortfolio.PortfolioNumber);
                if (response == null || response.IsSuccess == false)
                    return response;

                foreach (LorriLixPositionInfo curPosition in (List<LorriLixPositionInfo>)response.Result)
                {
                    // The key is created only when the first position arrives, which is why empty
                    // portfolios have no entry.
                    if (this.positionsPerPortfolio.ContainsKey(curPortfolio.PortfolioNumber) == false)
                        this.positionsPerPortfolio.Add(curPortfolio.PortfolioNumber, new List<LorriLixPositionInfo>());

                    this.positionsPerPortfolio[curPortfolio.PortfolioNumber].Add(curPosition);
                }
            }

            return response;
        }
        private LorriLixResponse FetchPurchasePower()
        {
            // Like FetchPositions, a failure part way through leaves purchase power for the
            // earlier portfolios only.
            this.purchasePowerPerPortfolio.Clear();
            LorriLixResponse response = null;
            List<LorriLixPortfolioInfo> lstPortfolios = new List<LorriLixPortfolioInfo>(this.lstPortfolios);

            foreach (LorriLixPortfolioInfo curPortfolio in lstPortfolios)
            {
                response = this.loader.GetPortfolioPurshasePower(curPortfolio.PortfolioNumber);
                if (response == null || response.IsSuccess == false)
                    return response;

                // Skips portfolios already added, so a duplicate portfolio number keeps its first
                // value instead of making Add throw.
                if (this.purchasePowerPerPortfolio.ContainsKey(curPortfolio.PortfolioNumber) == false)
                {
                    this.purchasePowerPerPortfolio.Add(curPortfolio.PortfolioNumber, (LorriLixPurchasePowerInfo)response.Result);
                }
            }

            return response;
        }
        private LorriLixResponse FetchOrders()
        {
            // Cleared up front; on failure the cache keeps only orders from portfolios fetched
            // before the failing one.
            this.lstOrders.Clear();
            LorriLixResponse response = null;
            List<LorriLixPortfolioInfo> lstPortfolios = new List<LorriLixPortfolioInfo>(this.lstPortfolios);
            foreach (LorriLixPortfolioInfo curPortfolio in lstPortfolios)
            {
                response = this.loader.GetOrders(curPortfolio.PortfolioNumber);
                if (response == null || response.IsSuccess == false)
                    return response;

                List<LorriLixOrderInfo> lstOrders = (List<LorriLixOrderInfo>)response.Result;
                this.lstOrders.AddRange(lstOrders);
            }

            // Arguments are swapped in the comparison to sort newest first: orders dated 10:00 and
            // 11:00 end up with 11:00 at index 0.
            this.lstOrders.Sort((p, q) => DateTime.Compare(q.OrderDate, p.OrderDate));
            return response;
        }

        /// <summary>
        /// Drops all cached data by replacing the collections, then posts a timer stop, so no
        /// further background passes are scheduled from this point.
        /// </summary>
        public void HandleSessionExpired()
        {
            this.lstPortfolios = new List<LorriLixPortfolioInfo>();
            this.positionsPerPortfolio = new Dictionary<string, List<LorriLixPositionInfo>>();
            this.lstOrders = new List<LorriLixOrderInfo>();
            this.purchasePowerPerPortfolio = new Dictionary<string, LorriLixPurchasePowerInfo>();

            this.StopAutoRefreshTimer();
        }
        #endregion Private Methods
        #region Timer
        /// <summary>
        /// The stop and the create are both posted with BeginInvoke in that order, so the old timer
        /// is removed on the UI thread before the new one is made.
        /// </summary>
        public void StartAutoRefreshTimer()
        {
            this.StopAutoRefreshTimer();
            if (BrokersController.IsLoggedIn() == false || BrokersController.GetCurrentTraderType() != Trader.LorriLix)
                return;

            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                // A zero or negative interval leaves no timer at all, so auto-refresh stays off.
                if (LorriLixService.AutoRefreshIntervalInSeconds > 0)
                {
                    this.autoRefreshTimer = new Timer();
                    this.autoRefreshTimer.Tick += AutoRefreshTimer_TimerTick;
                    this.autoRefreshTimer.Enabled = true;

                    // The interval is given in seconds and the timer takes milliseconds: 30
                    // seconds becomes 30000.
                    this.autoRefreshTimer.Interval = LorriLixService.AutoRefreshIntervalInSeconds * 1000;
                    this.autoRefreshTimer.Start();
                }
            });
        }

        /// <summary>
        /// Does nothing when no timer exists, such as after a failed full refresh or a session
        /// loss.
        /// </summary>
        public void ForceCallingAutoRefresh()
        {
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                if (this.autoRefreshTimer == null)
                    return;

                //Stop the timer
                this.autoRefreshTimer.Enabled = false;
                //set the first time flag
                this.isFirstTime = true;
                // Makes the next tick come about one second later; that pass skips the need checks
                // because isFirstTime is set.
                this.autoRefreshTimer.Interval = 1000;
                this.autoRefreshTimer.Enabled = true;
                this.autoRefreshTimer.Start();
            });
        }

        /// <summary>
        /// Posted to the UI thread because the WinForms timer belongs to it; the handler is
        /// detached so a dropped timer can no longer start a pass.
        /// </summary>
        private void StopAutoRefreshTimer()
        {
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                if (this.autoRefreshTimer != null)
                {
                    this.autoRefreshTimer.Enabled = false;
                    this.autoRefreshTimer.Tick -= AutoRefreshTimer_TimerTick;
                    this.autoRefreshTimer = null;
                }
            });
        }

        /// <summary>
        /// Ticks arrive on the UI thread; the work is handed to a thread-pool thread through the
        /// delegate's BeginInvoke so network calls do not block the UI.
        /// </summary>
        private void AutoRefreshTimer_TimerTick(object sender, EventArgs e)
        {
            HandleAutoRefreshDelegate handleRefreshDel = new HandleAutoRefreshDelegate(this.HandleAutoRefreshOnNewThread);
            handleRefreshDel.BeginInvoke(null, null);
        }
        private void HandleAutoRefreshOnNewThread()
        {
            try
            {
                // Stopping at the start keeps ticks from overlapping a running pass; the finally
                // block always schedules a new timer.
                this.StopAutoRefreshTimer();

                // When the skip flag is not set, the need checks run and their result is kept for
                // the logging rule in IsAutoRefreshNeeded.
                if (this.isFirstTime == false)
                {
                    this.isFirstTimeForLog = IsAutoRefreshNeeded();
                    if (this.isFirstTimeForLog == false)
                    {
                        return;
                    }
                }
                this.isFirstTime = false;

                //Fetch new orders.
                LorriLixResponse response = null;
                // Orders go into a local list so the shared cache stays untouched until the
                // comparison shows a change.
                List<LorriLixOrderInfo> lstOrders = new List<LorriLixOrderInfo>();
                foreach (LorriLixPortfolioInfo curPortfolio in this.lstPortfolios)
                {
                    response = this.loader.GetOrders(curPortfolio.PortfolioNumber);
                    if (response == null || response.IsSuccess == false)
                    {
                        if (response != null)
                        {
                            // A session-expired error is forwarded to the service on the UI
                            // thread; any other failure just ends the pass, and the timer is still
                            // restarted.
                            if (response.ErrorCode == LorriLixErrorCode.SessionExpired)
                            {
                                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                                {
                                    LorriLixService.Instance.OnSessionExpired();
                                });
                            }
                        }
                        return;
                    }

                    List<LorriLixOrderInfo> lstNewOrders = (List<LorriLixOrderInfo>)response.Result;
                    lstOrders.AddRange(lstNewOrders);
                }
                // Sorted newest first, the same order as FetchOrders, so the count and field
                // comparison sees the lists in matching form.
                lstOrders.Sort((p, q) => DateTime.Compare(q.OrderDate, p.OrderDate));

                //compare Orders.
                if (this.IsOrdersChanged(lstOrders, this.lstOrders) == false)
                {
                    return;
                }

                //Refresh orders.
                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                {
                    // The new list replaces the cache on the UI thread; the response passed on is
                    // the one for the last portfolio.
                    this.lstOrders = lstOrders;
                    LorriLixService.Instance.RefreshOrdersOnAllCharts();
                    if (LorriLixMyOrdersScreen.IsInitialized)
                        LorriLixMyOrdersScreen._Instance.HandlePortfoliosRefreshed(response);
                });

                // Waits five seconds on the background thread before reloading the rest.
                System.Threading.Thread.Sleep(5000);

                //Refresh portfolios.
                LorriLixResponse responsePorts = this.FetchPortfolios();
                // These fetches write to the shared collections directly from this background
                // thread; a failure stops the pass without a UI update.
                if (responsePorts == null || responsePorts.IsSuccess == false)
                    return;

                LorriLixResponse responsePos = this.FetchPositions();
                if (responsePos == null || responsePos.IsSuccess == false)
                    return;

                LorriLixResponse responsePP = FetchPurchasePower();
                if (responsePP == null || responsePP.IsSuccess == false)
                    return;

                //Update UI
                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                {
                    LorriLixService.Instance.RefreshLorriLixRelatedScreens();
                    //Refresh all screens that connected with the trading system.
                    if (LorriLixAccountBalanceScreen._Instance != null)
                        LorriLixAccountBalanceScreen._Instance.HandlePortfoliosRefreshed();
                    if (LorriLixMyPortfolioScreen.IsInitialized)
                        LorriLixMyPortfolioScreen._Instance.HandlePositionsRefreshed(responsePorts, false);
                });
            }
            catch (Exception ex)
            {
                // Any exception in the pass is logged instead of being thrown, and the finally
                // block still restarts the timer.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the timer keeps ticking and
                // the checks are repeated on the next tick.
                this.StartAutoRefreshTimer();
            }
        }
        /// <summary>
        /// Checks run in a fixed order and the first one that fails decides the result: market
        /// status, open orders, user idle time, minimized window, then open screens.
        /// </summary>
        private bool IsAutoRefreshNeeded()
        {
            MarketSummaryStatus marketStatus = MarketSummaryTopicService.Instance.GetMarketStatus("015");
            if (marketStatus == MarketSummaryStatus.PreClose || marketStatus == MarketSummaryStatus.Closed)
            {
                if (this.isFirstTimeForLog)
                    ServerLogger.Instance.LogInfoLocally("Turn off Auto Refresh until preClose is done");
                return false;
            }
            if (this.DoesUserHaveOpenOrders() == false)
            {
                if (this.isFirstTimeForLog)
                    ServerLogger.Instance.LogInfoLocally("Turn off Auto Refresh because there are no open orders to check");
                return false;
            }
            // Idle time is compared in seconds: 121 seconds without input turns refresh off, while
            // exactly 120 still passes.
            if (Common.LastUserInput.GetIdleTimeInSeconds() > 120)
            {
                if (this.isFirstTimeForLog)
                    ServerLogger.Instance.LogInfoLocally("Turn off Auto Refresh because there user is idle for more than 2 minutes");
                return false;
            }
            if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
            {
                if (this.isFirstTimeForLog)
                    ServerLogger.Instance.LogInfoLocally("Turn off Auto Refresh because the App is minimized");
                return false;
            }
            // An initialized chart center screen is enough to keep refresh on, so the dock panel
            // is not scanned.
            if (ChartCenter.ChartCenterScreen.IsInitialized)
                return true;
            foreach (TickerChartDockContent.TCDockContent curDockContent in TickerChartMDI.MDI.Instance.dockPanel.Contents)
            {
                if (curDockContent.Type == ScreenType.LorriLixMyOrders ||
                    curDockContent.Type == ScreenType.LorriLixMyPortfolio ||
                    curDockContent.Type == ScreenType.LorriLixAccountBalance ||
                    curDockContent.Type == ScreenType.LorriLixBuyAndSell ||
                    curDockContent.Type == ScreenType.ChartLive)
                {
                    return true;
                }
            }

            // Reached only when no docked content is one of the listed types.
            if (this.isFirstTimeForLog)
                ServerLogger.Instance.LogInfoLocally("Turn off Auto Refresh because the core live screens are closed");
            return false;
        }
        /// <summary>
        /// Used only to run HandleAutoRefreshOnNewThread on a thread-pool thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void HandleAutoRefreshDelegate();
        #endregion Timer
        #region Private Methods
        /// <summary>
        /// Different counts mean a change at once; with equal counts each new order must be found
        /// by OrderClordId among the old ones and have every compared field equal.
        /// </summary>
        private bool IsOrdersChanged(List<LorriLixOrderInfo> newOrders, List<LorriLixOrderInfo> oldOrders)
        {
            if (newOrders.Count != oldOrders.Count)
                return true;
            // Building a lookup keeps the comparison linear instead of searching the old list for
            // each new order.
            Dictionary<string, LorriLixOrderInfo> dictOldOrders = this.ToDictionary(oldOrders);
            for (int i = 0; i < newOrders.Count; i++)
            {
                LorriLixOrderInfo newOrder = newOrders[i];
                if (dictOldOrders.ContainsKey(newOrder.OrderClordId) == false)
                    return true;

                LorriLixOrderInfo oldOrder = dictOldOrders[newOrder.OrderClordId];
                if (this.IsOrderChanged(newOrder, oldOrder))
                    return true;
            }
            return false;
        }
        private Dictionary<string, LorriLixOrderInfo> ToDictionary(List<LorriLixOrderInfo> lstOrders)
        {
            Dictionary<string, LorriLixOrderInfo> dictOrders = new Dictionary<string, LorriLixOrderInfo>();
            foreach (LorriLixOrderInfo curOrder in lstOrders)
            {
                // The indexer overwrites instead of throwing, so with duplicate OrderClordId
                // values the last order in the list wins.
                dictOrders[curOrder.OrderClordId] = curOrder;
            }
            return dictOrders;
        }
        /// <summary>
        /// Compares the listed fields one by one and returns true at the first difference; fields
        /// not listed here do not count as a change.
        /// </summary>
        private bool IsOrderChanged(LorriLixOrderInfo newOrder, LorriLixOrderInfo oldOrder)
        {
            if (newOrder.PortfolioNumber != oldOrder.PortfolioNumber)
                return true;
            if (newOrder.Account != oldOrder.Account)
                return true;
            if (newOrder.OrderId != oldOrder.OrderId)
                return true;
            if (newOrder.OrderClordId != oldOrder.OrderClordId)
                return true;
            if (newOrder.Symbol != oldOrder.Symbol)
                return true;
            if (newOrder.Side != oldOrder.Side)
                return true;
            if (newOrder.Quantity != oldOrder.Quantity)
                return true;
            if (newOrder.RemainingQuantity != oldOrder.RemainingQuantity)
                return true;
            if (newOrder.FillQuantity != oldOrder.FillQuantity)
                return true;
            if (newOrder.Price != oldOrder.Price)
                return true;
            if (newOrder.OrderDate != oldOrder.OrderDate)
                return true;
            if (newOrder.ExpiredDate != oldOrder.ExpiredDate)
                return true;
            if (newOrder.Status != oldOrder.Status)
                return true;
            if (newOrder.PriceType != oldOrder.PriceType)
                return true;
            if (newOrder.ExecutionInst != oldOrder.ExecutionInst)
                return true;
            if (newOrder.MinimumQuantity != oldOrder.MinimumQuantity)
                return true;
            if (newOrder.MaxFloor != oldOrder.MaxFloor)
                return true;
            if (newOrder.TimeParameterType != oldOrder.TimeParameterType)
                return true;
            if (newOrder.RejectedReason != oldOrder.RejectedReason)
                return true;
            if (newOrder.Commission != oldOrder.Commission)
                return true;
            if (newOrder.TotalValue != oldOrder.TotalValue)
                return true;
            if (newOrder.NetOrderValue != oldOrder.NetOrderValue)
                return true;
            if (newOrder.IsChangeAllowed != oldOrder.IsChangeAllowed)
                return true;
            if (newOrder.IsCancelAllowed != oldOrder.IsCancelAllowed)
                return true;
            if (newOrder.Text != oldOrder.Text)
                return true;

            return false;
        }
        #endregion Private Methods
    }
}
