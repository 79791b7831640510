/*
 * Keeps an in-memory cache of a broker's portfolios, positions, open orders and per-portfolio
 * purchase power, fills it through a loader, and answers lookups over those lists.
 * RefreshPortfolios fetches in a fixed order (portfolios, then purchase power, then open orders),
 * stops at the first failed response, then posts screen updates to the main form and restarts an
 * auto-refresh timer. Each timer tick hands its work to an asynchronous delegate call. That call
 * fetches open orders, compares them field by field with the cache, and only on a change refetches
 * portfolios and purchase power and publishes the new orders on the UI thread. Timer creation,
 * stopping and interval changes are all posted to the main form with BeginInvoke, so the timer
 * itself is only touched on the UI thread. The cached collections are mostly swapped for new
 * instances rather than edited in place; Dispose is the one place that clears them in place.
 */
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Loaders.Trading.TalsaTro;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.Trading.TalsaTro;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TalsaTro
{    
    public class TalsaTroPortfolios
    {
        /// <summary>
        /// Portfolios from the last successful FetchPortfolios; replaced as a whole, and may hold
        /// whatever list the loader returned, which is why Count and GetAllPortfolios check for
        /// null.
        /// </summary>
        private List<TalsaTroPortfolioInfo> lstPortfolios;
        /// <summary>
        /// Positions of all portfolios in one list; lookups filter by PortfolioNumber and Symbol
        /// with a linear scan.
        /// </summary>
        private List<TalsaTroPositionInfo> lstPositions;
        /// <summary>
        /// Open orders, sorted newest first by OrderDate after each fetch; the auto-refresh
        /// compares fresh orders against this list to decide whether anything changed.
        /// </summary>
        private List<TalsaTroOrderInfo> lstOpenOrders;
        /// <summary>
        /// Keyed by portfolio number and replaced by the loader's dictionary on each successful
        /// purchase-power fetch.
        /// </summary>
        private Dictionary<string, TalsaTroPurchasePowerInfo> dicPortfoliosPurchasePower;
        /// <summary>
        /// Null while stopped; created by StartAutoRefreshTimer and dropped by
        /// StopAutoRefreshTimer, both only on the UI thread.
        /// </summary>
        private Timer autoRefreshTimer;
        private TalsaTroLoader loader;
        /// <summary>
        /// Set by CallTheAutoRefreshAfterSpecificInterval so that the next tick skips
        /// IsAutoRefreshNeeded and always fetches; cleared once that tick passes the check.
        /// </summary>
        private bool stopAutoRefreshTimerForOnce;
        /// <summary>
        /// Holds the previous IsAutoRefreshNeeded result, starting true, so a skip reason is logged
        /// only on the first of a run of skipped ticks: needed, then no open orders, logs once;
        /// later skipped ticks log nothing until a tick is needed again.
        /// </summary>
        private bool isFirstTimeForAutoRefresh;
        public int Count
        {
            get
            {
                // Guards against a null list coming from the loader result; reports 0 rather than
                // throwing.
                if (lstPortfolios == null)
                {
                    return 0;
                }

                return lstPortfolios.Count;
            }
        }

        /// <summary>
        /// Starts with empty collections so every lookup works before the first refresh; the timer
        /// is not started here.
        /// </summary>
        public TalsaTroPortfolios(TalsaTroLoader loader)
        {
            this.lstPortfolios = new List<TalsaTroPortfolioInfo>();
            this.lstPositions = new List<TalsaTroPositionInfo>();
            this.lstOpenOrders = new List<TalsaTroOrderInfo>();
            this.dicPortfoliosPurchasePower = new Dictionary<string, TalsaTroPurchasePowerInfo>();
            this.isFirstTimeForAutoRefresh = true;
            this.loader = loader;
        }

        /// <summary>
        /// An order counts as open only when at least one of change, cancel or delete is still
        /// allowed; an empty list gives false. IsAutoRefreshNeeded uses this to skip ticks.
        /// </summary>
        public bool DoesUserHaveOpenOrders()
        {
            foreach (TalsaTroOrderInfo order in lstOpenOrders)
            {
                if (order.IsChangeAllowed || order.IsCancelAllowed || order.IsDeleteAllowed)
                {
                    return true;
                }
            }
            return false;
        }

        #region Public Method
        public List<TalsaTroPortfolioInfo> GetAllPortfolios()
        {
            if (this.lstPortfolios == null)
            {
                return new List<TalsaTroPortfolioInfo>();
            }

            // Returns a copy so callers can add or remove items without touching the cache; the
            // portfolio objects themselves are shared.
            return new List<TalsaTroPortfolioInfo>(this.lstPortfolios);
        }

        /// <summary>
        /// Linear search by exact, case-sensitive string match; returns the first match, or null
        /// when nothing matches or the list is null.
        /// </summary>
        public TalsaTroPortfolioInfo GetPortfolio(string portfolioNumber)
        {
            if (lstPortfolios == null)
            {
                return null;
            }

            foreach (TalsaTroPortfolioInfo portfolio in lstPortfolios)
            {
                if (portfolio.PortfolioNumber == portfolioNumber)
                {
                    return portfolio;
                }
            }

            return null;
        }

        public TalsaTroPurchasePowerInfo GetPurchasePower(string portfolioNumber)
        {
            // Rejects null or empty first, because Dictionary.ContainsKey throws on a null key; a
            // number with no purchase-power entry also gives null.
            if (string.IsNullOrEmpty(portfolioNumber))
            {
                return null;
            }

            if (!this.dicPortfoliosPurchasePower.ContainsKey(portfolioNumber))
            {
                return null;
            }

            return this.dicPortfoliosPurchasePower[portfolioNumber];
        }

        /// <summary>
        /// Gives one symbol per matching position, so two positions with the same symbol in one
        /// portfolio yield that symbol twice; a null or empty number gives an empty list.
        /// </summary>
        public List<string> GetPortfolioSymbols(string portfolioNumber)
        {
            List<string> lstSymbols = new List<string>();

            if (string.IsNullOrEmpty(portfolioNumber))
            {
                return lstSymbols;
            }

            foreach (TalsaTroPositionInfo position in lstPositions)
            {
                if (position.PortfolioNumber == portfolioNumber)
                {
                    lstSymbols.Add(position.Symbol);
                }
            }

            return lstSymbols;
        }

        public string GetFirstPortfolioId()
        {
            // Unlike Count, this assumes the list is not null; an empty list gives null.
            if (this.lstPortfolios.Count == 0)
            {
                return null;
            }

            return this.lstPortfolios[0].PortfolioNumber;
        }

        /// <summary>
        /// Picks the portfolio of the first position in cache order whose symbol matches; null when
        /// no position holds the symbol.
        /// </summary>
        public string GetFirstPortfolioIdThatContainSymbol(string symbol)
        {
            string portfolioNumber = null;

            foreach (TalsaTroPositionInfo positionInfo in this.lstPositions)
            {
                if (positionInfo.Symbol == symbol)
                {
                    portfolioNumber = positionInfo.PortfolioNumber;
                    break;
                }
            }

            return portfolioNumber;
        }

        public List<TalsaTroPositionInfo> GetPositions(string portfolioNumber)
        {
            // This local shadows the field of the same name; the loop below reads the field
            // through this.
            List<TalsaTroPositionInfo> lstPositions = new List<TalsaTroPositionInfo>();

            if (string.IsNullOrEmpty(portfolioNumber))
            {
                return lstPositions;
            }

            foreach (TalsaTroPositionInfo position in this.lstPositions)
            {
                if (position.PortfolioNumber == portfolioNumber)
                {
                    lstPositions.Add(position);
                }
            }

            return lstPositions;
        }

        /// <summary>
        /// Returns the live cached list, not a copy, so callers see Dispose clearing it; a later
        /// FetchPortfolios swaps the field, leaving a held reference on the old list.
        /// </summary>
        public List<TalsaTroPositionInfo> GetAllPositions()
        {
            return this.lstPositions;
        }

        /// <summary>
        /// Keeps a known id, otherwise falls back to the first portfolio: "A" with portfolios [B,
        /// C] gives "B". With no portfolios the unknown id is returned unchanged.
        /// </summary>
        public string InvalidatePortfolioId(string portfolioId)
        {
            string validPortfolioId = portfolioId;

            if (GetPortfolio(portfolioId) == null)
            {
                string firstPortfolioId = GetFirstPortfolioId();

                if (!string.IsNullOrEmpty(firstPortfolioId))
                {
                    validPortfolioId = firstPortfolioId;
                }
            }

            return validPortfolioId;
        }

        /// <summary>
        /// The result keeps the order of the cached position list, with every portfolio's position
        /// for that symbol.
        /// </summary>
        public List<TalsaTroPositionInfo> GetSortedPositionsForSymbol(string symbol)
        {
            List<TalsaTroPositionInfo> lstSortedPositions = new List<TalsaTroPositionInfo>();

            foreach (TalsaTroPositionInfo positionInfo in this.lstPositions)
            {
                if (positionInfo.Symbol == symbol)
                {
                    lstSortedPositions.Add(positionInfo);
                }
            }

            return lstSortedPositions;
        }

        public TalsaTroPositionInfo GetPositionInfo(string portfolioNumber, string symbol)
        {
            if (string.IsNullOrEmpty(portfolioNumber) || string.IsNullOrEmpty(symbol))
            {
                return null;
            }

            foreach (TalsaTroPositionInfo positionInfo in this.lstPositions)
            {
                if (positionInfo.PortfolioNumber == portfolioNumber && positionInfo.Symbol == symbol)
                {
                    return positionInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Works on a copy of the open orders, which FetchOpenOrders sorts newest first, so the
        /// result is newest first too; an order is included by the same allowed-action rule as
        /// DoesUserHaveOpenOrders.
        /// </summary>
        public List<TalsaTroOrderInfo> GetSortedActiveOrders(string symbol)
        {
            List<TalsaTroOrderInfo> lstOrders = new List<TalsaTroOrderInfo>();

            List<TalsaTroOrderInfo> lstOpenOrders = this.GetOpenOrders();

            foreach (TalsaTroOrderInfo orderInfo in lstOpenOrders)
            {
                if (symbol == orderInfo.Symbol)
                {
                    if (orderInfo.IsChangeAllowed || orderInfo.IsCancelAllowed || orderInfo.IsDeleteAllowed)
                    {
                        lstOrders.Add(orderInfo);
                    }
                }
            }

            return lstOrders;
        }

        public List<TalsaTroOrderInfo> GetOpenOrders()
        {
            return new List<TalsaTroOrderInfo>(this.lstOpenOrders);
        }

        /// <summary>
        /// Returns the first order whose reference number matches exactly, or null.
        /// </summary>
        public TalsaTroOrderInfo GetOrderInfo(string orderRefrenceNumber)
        {
            foreach (TalsaTroOrderInfo orderInfo in this.lstOpenOrders)
            {
                if (orderRefrenceNumber == orderInfo.OrderRefrenceNumber)
                {
                    return orderInfo;
                }
            }

            return null;
        }

        public void Dispose()
        {
            // Clears the current collections in place, so lists already handed out by
            // GetAllPositions are emptied as well; the timer stop is only queued on the UI thread.
            this.lstPortfolios.Clear();
            this.lstPositions.Clear();
            this.lstOpenOrders.Clear();
            this.dicPortfoliosPurchasePower.Clear();
            this.StopAutoRefreshTimer();
        }
        #endregion

        #region Get Server Data
        public TalsaTroResponse RefreshPortfolios()
        {
            TalsaTroResponse result = null;

            TalsaTroResponse resultGetOrders = null;

            // Queued first so no timer stays alive through a refresh; the timer is restarted only
            // at the end of a fully successful run.
            this.StopAutoRefreshTimer();

            // When trading is off or the session is not logged in, the cache is reset to empty
            // collections and null is returned, leaving the timer stopped.
            if (!ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker || !TalsaTroService.Instance.IsLoggedIn())
            {
                this.lstPortfolios = new List<TalsaTroPortfolioInfo>();
                this.lstPositions = new List<TalsaTroPositionInfo>();
                this.lstOpenOrders = new List<TalsaTroOrderInfo>();
                this.dicPortfoliosPurchasePower = new Dictionary<string, TalsaTroPurchasePowerInfo>();

                return null;
            }

            // Step 1 - Refresh portfolios
            result = this.FetchPortfolios();

            // Each step returns its own failed or null response. Data from earlier steps stays in
            // the cache: a purchase-power failure leaves new portfolios with old purchase power
            // and old orders.
            if (result == null || !result.IsSuccess)
            {
                return result;
            }

            // Step 2 - refresh purchase power
            TalsaTroResponse resultPurchasePower = this.FetchPurchasePower();

            if (resultPurchasePower == null || !resultPurchasePower.IsSuccess)
            {
                return resultPurchasePower;
            }

            // Step 3 - Refresh open orders
            resultGetOrders = this.FetchOpenOrders();

            if (resultGetOrders == null || !resultGetOrders.IsSuccess)
            {
                return resultGetOrders;
            }

            // Screen updates are posted to the main form's thread; the delegate captures the
            // portfolio and order responses and passes each to the screen that consumes it.
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
            {
                TalsaTroService.Instance.RefreshTalsaTroRelatedScreens();

                // Refresh MyOrderScreen
                if (TalsaTroMyOrdersScreen.IsInitialized)
                {
                    TalsaTroMyOrdersScreen._Instance.HandlePortfoliosRefreshed(resultGetOrders);
                }

                if (TalsaTroAccountBalanceScreen._Instance != null)
                {
                    TalsaTroAccountBalanceScreen._Instance.HandlePortfoliosRefreshed();
                }

                if (TalsaTroMyPortfolioScreen.IsInitialized)
                {
                    TalsaTroMyPortfolioScreen._Instance.HandlePositionsRefreshed(result, false); // We have to do this for showing postion P/L In portfolio screen after adding new postion.
                }
            });

            // Reached only when all three fetches succeeded; returns the orders response as the
            // overall result.
            this.StartAutoRefreshTimer();

            return resultGetOrders;
        }

        /// <summary>
        /// Refreshes only portfolios and positions and leaves the timer alone. The related screens
        /// refresh only on success, but the balance and portfolio screens are notified either way
        /// and receive the possibly failed or null response.
        /// </summary>
        public TalsaTroResponse RefreshPositions()
        {
            TalsaTroResponse result = this.FetchPortfolios();

            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
            {
                if (result != null && result.IsSuccess)
                {
                    TalsaTroService.Instance.RefreshTalsaTroRelatedScreens();
                }

                if (TalsaTroAccountBalanceScreen._Instance != null)
                {
                    TalsaTroAccountBalanceScreen._Instance.HandlePositionsRefreshed();
                }

                if (TalsaTroMyPortfolioScreen.IsInitialized)
                {
                    TalsaTroMyPortfolioScreen._Instance.HandlePositionsRefreshed(result, true);
                }
            });

            return result;
        }

        /// <summary>
        /// Refreshes only open orders; the screens are notified whatever the outcome, and the
        /// orders screen gets the raw, possibly null response.
        /// </summary>
        public TalsaTroResponse RefreshOrders()
        {
            TalsaTroResponse resultGetOrders = this.FetchOpenOrders();

            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
            {
                TalsaTroService.Instance.RefreshTalsaTroRelatedScreens();

                if (TalsaTroMyOrdersScreen.IsInitialized)
                {
                    TalsaTroMyOrdersScreen._Instance.HandleOrdersRefreshed(resultGetOrders, true);
                }
            });

            return resultGetOrders;
        }

        private TalsaTroResponse FetchPurchasePower()
        {
            TalsaTroResponse resultPurchasePower = this.loader.GetPurchasePower();

            // The dictionary is replaced only on success; a failure keeps the previous purchase
            // power. The cast assumes the loader puts a purchase-power dictionary in Result.
            if (resultPurchasePower != null && resultPurchasePower.IsSuccess)
            {
                this.dicPortfoliosPurchasePower = (Dictionary<string, TalsaTroPurchasePowerInfo>)resultPurchasePower.Result;
            }

            return resultPurchasePower;
        }

        /// <summary>
        /// Portfolios and positions come from one response and are replaced together, keeping the
        /// two lists consistent with each other; on failure both keep their old contents.
        /// </summary>
        private TalsaTroResponse FetchPortfolios()
        {
            TalsaTroResponse result = this.loader.GetPortfolios("");

            if (result == null || !result.IsSuccess)
            {
                return result;
            }

            TalsaTroPortfoliosResult resultPortfolios = (TalsaTroPortfoliosResult)result.Result;
            this.lstPortfolios = resultPortfolios.Portfolios;
            this.lstPositions = resultPortfolios.Positions;

            return result;
        }

        private TalsaTroResponse FetchOpenOrders()
        {
            TalsaTroResponse response = this.loader.GetOpenOrders();

            if (response == null || !response.IsSuccess)
            {
                return response;
            }

            // The cast assumes the loader's Result is an orders search result.
            TalsaTroOrdersSearchResultInfo resultInfo = (TalsaTroOrdersSearchResultInfo)response.Result;
            this.lstOpenOrders = resultInfo.Orders;
            // Comparing q to p reverses the order, so an order with a later OrderDate sorts ahead
            // of an earlier one. List.Sort is not stable, so orders with equal dates may swap
            // places between fetches.
            this.lstOpenOrders.Sort(delegate (TalsaTroOrderInfo p, TalsaTroOrderInfo q)
            {
                return DateTime.Compare(q.OrderDate, p.OrderDate);

            });

            return response;
        }
        #endregion

        #region Auto refresh
        /// <summary>
        /// Uses new empty collections rather than Clear, so lists handed out earlier keep their
        /// contents, and queues the timer stop so no auto-refresh runs on a dead session.
        /// </summary>
        public void HandleSessionExpired()
        {
            this.lstPortfolios = new List<TalsaTroPortfolioInfo>();
            this.lstPositions = new List<TalsaTroPositionInfo>();
            this.lstOpenOrders = new List<TalsaTroOrderInfo>();
            this.dicPortfoliosPurchasePower = new Dictionary<string, TalsaTroPurchasePowerInfo>();

            this.StopAutoRefreshTimer();
        }

        public void StartAutoRefreshTimer()
        {
            // Both the stop and the creation below are posted to the main form in this order, so
            // any old timer is released before a new one is made.
            StopAutoRefreshTimer();

            // Starts only for a logged-in session whose current trader type is TALSATRO; otherwise
            // the timer simply stays stopped.
            if (!BrokersController.IsLoggedIn() || BrokersController.GetCurrentTraderType() != Trader.TALSATRO)
            {
                return;
            }

            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
            {
                // A zero or negative setting turns auto-refresh off; for example 30 seconds
                // becomes an Interval of 30000 milliseconds. A Windows Forms timer raises Tick on
                // the UI thread.
                if (TalsaTroService.AutoRefreshIntervalInSeconds > 0)
                {
                    this.autoRefreshTimer = new System.Windows.Forms.Timer();
                    this.autoRefreshTimer.Tick += new EventHandler(AutoRefreshTimer_TimerTick);
                    this.autoRefreshTimer.Enabled = true;
                    this.autoRefreshTimer.Interval = TalsaTroService.AutoRefreshIntervalInSeconds * 1000;
                    this.autoRefreshTimer.Start();
                }
            });
        }

        /// <summary>
        /// The interval is in milliseconds, as Timer.Interval is. Nothing happens when no timer is
        /// running. Because each tick ends by recreating the timer with the normal interval, the
        /// custom interval applies to a single tick.
        /// </summary>
        public void CallTheAutoRefreshAfterSpecificInterval(int interval)
        {
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
            {
                if (autoRefreshTimer == null)
                {
                    return;
                }

                // Disabling before changing Interval and enabling again restarts the countdown
                // from now.
                autoRefreshTimer.Enabled = false;
                stopAutoRefreshTimerForOnce = true;
                autoRefreshTimer.Interval = interval;
                autoRefreshTimer.Enabled = true;
            });
        }

        private void StopAutoRefreshTimer()
        {
            // Posted rather than run directly, so the timer may still tick until the UI thread
            // processes this; the null check makes repeated stops harmless.
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
            {
                if (autoRefreshTimer != null)
                {
                    autoRefreshTimer.Enabled = false;
                    // A new EventHandler for the same target and method compares equal to the one
                    // added, so this removes the handler that StartAutoRefreshTimer attached.
                    autoRefreshTimer.Tick -= new EventHandler(AutoRefreshTimer_TimerTick);
                    autoRefreshTimer = null;
                }
            });
        }

        /// <summary>
        /// Runs on the UI thread and only starts the refresh asynchronously through the delegate's
        /// BeginInvoke, so the loader calls do not block the UI.
        /// </summary>
        private void AutoRefreshTimer_TimerTick(object sender, EventArgs e)
        {
            AutoRefreshHandler handler = new AutoRefreshHandler(HandleAutoRefreshOnNewThread);
            handler.BeginInvoke(null, null);
        }

        delegate void AutoRefreshHandler();

        private void HandleAutoRefreshOnNewThread()
        {
            try
            {
                // Stops the timer so it does not tick again while this refresh runs; the finally
                // block always restarts it, including after early returns and exceptions.
                this.StopAutoRefreshTimer();

                // A forced tick skips the need check. Otherwise the check's result is stored in
                // isFirstTimeForAutoRefresh, which controls the skip logging in
                // IsAutoRefreshNeeded.
                if (!this.stopAutoRefreshTimerForOnce)
                {
                    this.isFirstTimeForAutoRefresh = this.IsAutoRefreshNeeded();

                    if (!this.isFirstTimeForAutoRefresh)
                    {
                        return;
                    }
                }

                this.stopAutoRefreshTimerForOnce = false;

                // Calls the loader directly instead of FetchOpenOrders so the cache is not
                // overwritten before the comparison below.
                TalsaTroResponse resultOrders = this.loader.GetOpenOrders();

                if (resultOrders == null || !resultOrders.IsSuccess)
                {
                    if (resultOrders != null)
                    {
                        // Only a session-expired error triggers further action, and that is posted
                        // to the UI thread; any other failure just waits for the next tick.
                        if (resultOrders.ErrorCode == TalsaTroErrorCode.SessionExpired)
                        {
                            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
                            {
                                TalsaTroService.Instance.OnSessionExpired();
                            });
                        }
                    }
                    return;
                }

                TalsaTroOrdersSearchResultInfo result = (TalsaTroOrdersSearchResultInfo)resultOrders.Result;                

                List<TalsaTroOrderInfo> ordersInfo = result.Orders;

                // Same newest-first order that FetchOpenOrders uses, so the list stored below
                // matches what a full refresh would keep.
                ordersInfo.Sort(delegate (TalsaTroOrderInfo p, TalsaTroOrderInfo q)
                {
                    return DateTime.Compare(q.OrderDate, p.OrderDate);

                });

                // No change means no portfolio or purchase-power fetch and no screen update on
                // this tick.
                if (!IsOrdersChanged(ordersInfo, this.lstOpenOrders))
                {
                    return;
                }

                // FetchPortfolios replaces the position cache here, on the worker thread. If this
                // or the purchase-power fetch fails, the new orders are never stored, so the next
                // tick sees the same difference and tries again.
                TalsaTroResponse resultPositions = this.FetchPortfolios();

                if (resultPositions == null || !resultPositions.IsSuccess)
                {
                    return;
                }

                TalsaTroResponse resultPurchasePower = this.FetchPurchasePower();

                if (resultPurchasePower == null || !resultPurchasePower.IsSuccess)
                {
                    return;
                }

                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
                {
                    // The new orders are stored on the UI thread, just before the screens that
                    // read them refresh.
                    this.lstOpenOrders = ordersInfo;
                    TalsaTroService.Instance.RefreshTalsaTroRelatedScreens();

                    // Refresh TalsaTroMyOrdersScreen
                    if (TalsaTroMyOrdersScreen.IsInitialized)
                    {
                        TalsaTroMyOrdersScreen._Instance.HandlePortfoliosRefreshed(resultOrders);
                    }

                    if (TalsaTroAccountBalanceScreen._Instance != null)
                    {
                        TalsaTroAccountBalanceScreen._Instance.HandlePortfoliosRefreshed();
                    }

                    if (TalsaTroMyPortfolioScreen.IsInitialized)
                    {
                        TalsaTroMyPortfolioScreen._Instance.HandlePositionsRefreshed(resultPositions, false); // We have to do this for showing postion P/L In portfolio screen after adding new postion.
                    }
                });
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
            finally
            {
                this.StartAutoRefreshTimer();
            }
        }

        /// <summary>
        /// Checks, in this order: an open order exists, the user was active within the last 120
        /// seconds, the main form is not minimized, then whether a screen that shows portfolio data
        /// is open. A skip reason is logged only when the previous check had passed.
        /// </summary>
        private bool IsAutoRefreshNeeded()
        {
            if (!DoesUserHaveOpenOrders())
            {
                if (this.isFirstTimeForAutoRefresh)
                {
                    ServerLogger.Instance.LogInfoLocally("Skip auto refresh because user has no open orders");
                }
                return false;
            }

            if ((Common.LastUserInput.GetIdleTimeInSeconds() > 120d))
            {
                if (this.isFirstTimeForAutoRefresh)
                {
                    ServerLogger.Instance.LogInfoLocally("Skip auto refresh because there were no user interaction from 120 seconds");
                }
                return false;
            }

            if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
            {
                if (this.isFirstTimeForAutoRefresh)
                {
                    ServerLogger.Instance.LogInfoLocally("Skip auto refresh because application is in mimimize state");
                }
                return false;
            }            

            // An initialized chart center counts as needing data without scanning the docked
            // screens.
            if (ChartCenterScreen.IsInitialized)
            {
                return true;
            }

            foreach (TickerChartDocking.Docking.IDockContent content in TickerChartLive.Views.Screens.TickerChartMDI.MDI.Instance.dockPanel.Contents)
            {
                // The cast assumes every docked content is a TCDockContent; any other type throws,
                // and HandleAutoRefreshOnNewThread's catch logs it.
                TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent tcContent = (TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent)content;

                if (tcContent.Type == ScreenType.TalsaTroMyOrders
                    || tcContent.Type == ScreenType.TalsaTroMyPortfolio
                    || tcContent.Type == ScreenType.TalsaTroAccountBalance
                    || tcContent.Type == ScreenType.TalsaTroBuyAndSell
                    || tcContent.Type == ScreenType.ChartLive)
                {
                    return true;
                }
            }

            if (this.isFirstTimeForAutoRefresh)
            {
                ServerLogger.Instance.LogInfoLocally("Skip auto refresh because user do not have open screen that depoend on portfolio data");
            }

            return false;
        }

        /// <summary>
        /// Returns true when the order count differs, an order is new or any of its compared
        /// fields differs. A count difference covers an order that is only in the old list.
        /// </summary>
        private bool IsOrdersChanged(List<TalsaTroOrderInfo> newOrders, List<TalsaTroOrderInfo> oldOrders)
        {
            if (newOrders.Count != oldOrders.Count)
            {
                return true;
            }

            // The old orders are indexed by reference number so each new order is matched by key,
            // not by position. Example: old [A, B] and new [A, C] have equal counts, but C has no
            // key, so the result is true.
            Dictionary<string, TalsaTroOrderInfo> dicOldOrders = ToDictionary(oldOrders);

            for (int i = 0; i < newOrders.Count; i++)
            {
                TalsaTroOrderInfo newOrder = newOrders[i];

                if (!dicOldOrders.ContainsKey(newOrder.OrderRefrenceNumber))
                {
                    return true;
                }

                TalsaTroOrderInfo oldOrder = dicOldOrders[newOrder.OrderRefrenceNumber];

                if (IsOrderChanged(newOrder, oldOrder))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the indexer, so a repeated reference number overwrites the earlier order instead of
        /// throwing as Add would; a null reference number would still throw.
        /// </summary>
        private Dictionary<string, TalsaTroOrderInfo> ToDictionary(List<TalsaTroOrderInfo> lstOrders)
        {
            Dictionary<string, TalsaTroOrderInfo> dicOrders = new Dictionary<string, TalsaTroOrderInfo>();

            foreach (TalsaTroOrderInfo order in lstOrders)
            {
                dicOrders[order.OrderRefrenceNumber] = order;
            }

            return dicOrders;
        }

        /// <summary>
        /// Compares the fields one by one and returns true at the first difference. String fields
        /// compare by value with !=. The reference-number check always passes when called from
        /// IsOrdersChanged, since the old order was looked up by that same key.
        /// </summary>
        private bool IsOrderChanged(TalsaTroOrderInfo newOrder, TalsaTroOrderInfo oldOrder)
        {
            if (newOrder.PortfolioNumber != oldOrder.PortfolioNumber)
            {
                return true;
            }
            if (newOrder.ExchangeReferenceNumber != oldOrder.ExchangeReferenceNumber)
            {
                return true;
            }
            if (newOrder.OrderDate != oldOrder.OrderDate)
            {
                return true;
            }
            if (newOrder.Side != oldOrder.Side)
            {
                return true;
            }
            if (newOrder.Symbol != oldOrder.Symbol)
            {
                return true;
            }
            if (newOrder.PriceType != oldOrder.PriceType)
            {
                return true;
            }
            if (newOrder.TimeParameterType != oldOrder.TimeParameterType)
            {
                return true;
            }
            if (newOrder.ExpiredDate != oldOrder.ExpiredDate)
            {
                return true;
            }
            if (newOrder.ExecutionInst != oldOrder.ExecutionInst)
            {
                return true;
            }
            if (newOrder.OrderOption != oldOrder.OrderOption)
            {
                return true;
            }
            if (newOrder.OriginalStatus != oldOrder.OriginalStatus)
            {
                return true;
            }
            if (newOrder.Status != oldOrder.Status)
            {
                return true;
            }
            if (newOrder.OrderRefrenceNumber != oldOrder.OrderRefrenceNumber)
            {
                return true;
            }
            if (newOrder.CustomerNumber != oldOrder.CustomerNumber)
            {
                return true;
            }
            if (newOrder.Quantity != oldOrder.Quantity)
            {
                return true;
            }
            if (newOrder.PendingQuantity != oldOrder.PendingQuantity)
            {
                return true;
            }
            if (newOrder.FillQuantity != oldOrder.FillQuantity)
            {
                return true;
            }
            if (newOrder.MinimumQuantity != oldOrder.MinimumQuantity)
            {
                return true;
            }
            if (newOrder.ExchangeOrderNumber != oldOrder.ExchangeOrderNumber)
            {
                return true;
            }
            if (newOrder.DisclosedQuantity != oldOrder.DisclosedQuantity)
            {
                return true;
            }
            if (newOrder.TotalValue != oldOrder.TotalValue)
            {
                return true;
            }
            if (newOrder.Commission != oldOrder.Commission)
            {
                return true;
            }
            if (newOrder.NetOrderValue != oldOrder.NetOrderValue)
            {
                return true;
            }
            if (newOrder.AveragePrice != oldOrder.AveragePrice)
            {
                return true;
            }
            if (newOrder.ExchangeRate != oldOrder.ExchangeRate)
            {
                return true;
            }
            if (newOrder.Price != oldOrder.Price)
            {
                return true;
            }
            if (newOrder.OrderStatusDescription != oldOrder.OrderStatusDescription)
            {
                return true;
            }
            if (newOrder.IsChangeAllowed != oldOrder.IsChangeAllowed)
            {
                return true;
            }
            if (newOrder.IsCancelAllowed != oldOrder.IsCancelAllowed)
            {
                return true;
            }
            if (newOrder.IsDeleteAllowed != oldOrder.IsDeleteAllowed)
            {
                return true;
            }
            if (newOrder.OrderChannel != oldOrder.OrderChannel)
            {
                return true;
            }
            if (newOrder.OrderSubChannel != oldOrder.OrderSubChannel)
            {
                return true;
            }
            if (newOrder.Exchange != oldOrder.Exchange)
            {
                return true;
            }
            if (newOrder.ExchangeDescription != oldOrder.ExchangeDescription)
            {
                return true;
            }
            if (newOrder.Broker != oldOrder.Broker)
            {
                return true;
            }
            if (newOrder.LastUpdate != oldOrder.LastUpdate)
            {
                return true;
            }
            if (newOrder.TransationCurrency != oldOrder.TransationCurrency)
            {
                return true;
            }
            if (newOrder.SettlementCurrency != oldOrder.SettlementCurrency)
            {
                return true;
            }
            if (newOrder.SubMarket != oldOrder.SubMarket)
            {
                return true;
            }
            if (newOrder.RejectedReason != oldOrder.RejectedReason)
            {
                return true;
            }
            if (newOrder.VATSourceAmount != oldOrder.VATSourceAmount)
            {
                return true;
            }
            if (newOrder.VATAmount != oldOrder.VATAmount)
            {
                return true;
            }
            if (newOrder.VATPercentage != oldOrder.VATPercentage)
            {
                return true;
            }
            if (newOrder.VATText != oldOrder.VATText)
            {
                return true;
            }

            // Reached only when every scalar field matches; the execution details decide the
            // result.
            return IsOrderExecutionDetailsChanged(newOrder.ExecutionDetails, oldOrder.ExecutionDetails);
        }

        /// <summary>
        /// Both lists must be non-null. Entries are compared by index, so the same executions in a
        /// different order count as a change.
        /// </summary>
        private bool IsOrderExecutionDetailsChanged(List<TalsaTroOrderExecutionDetails> newOrderExecutions, List<TalsaTroOrderExecutionDetails> oldOrderExecutions)
        {
            if (newOrderExecutions.Count != oldOrderExecutions.Count)
            {
                return true;
            }

            for (int i = 0; i < newOrderExecutions.Count; i++)
            {
                if (newOrderExecutions[i].ExecutionVolume != oldOrderExecutions[i].ExecutionVolume)
                {
                    return true;
                }
                if (newOrderExecutions[i].ExectionPrice != oldOrderExecutions[i].ExectionPrice)
                {
                    return true;
                }
                if (newOrderExecutions[i].Commission != oldOrderExecutions[i].Commission)
                {
                    return true;
                }
                if (newOrderExecutions[i].ExecutionDateTime != oldOrderExecutions[i].ExecutionDateTime)
                {
                    return true;
                }
                if (newOrderExecutions[i].SettlementDate != oldOrderExecutions[i].SettlementDate)
                {
                    return true;
                }
                if (newOrderExecutions[i].VATSourceAmount != oldOrderExecutions[i].VATSourceAmount)
                {
                    return true;
                }
                if (newOrderExecutions[i].VATAmount != oldOrderExecutions[i].VATAmount)
                {
                    return true;
                }
                if (newOrderExecutions[i].VATPercentage != oldOrderExecutions[i].VATPercentage)
                {
                    return true;
                }
                if (newOrderExecutions[i].VATText != oldOrderExecutions[i].VATText)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion 

        #region Buy and Sell
        /// <summary>
        /// The int quantity is widened to decimal, so the product is exact: 100 at 12.5 gives 1250.
        /// </summary>
        public decimal CalculateOrderTotalValue(int quantity, decimal price)
        {
            decimal totalValue = price * quantity;

            return totalValue;
        }

        /// <summary>
        /// Truncates amount divided by price toward zero, then steps down until quantity times
        /// price fits in the amount. Example: 1000 at 33 gives 30.30, truncated to 30; 30 × 33 =
        /// 990 ≤ 1000, so 30. The loop guards against a quotient rounded up past the exact value. A
        /// zero price throws DivideByZeroException, a quotient beyond the int range throws
        /// OverflowException on the cast, and a zero or negative amount returns 0.
        /// </summary>
        public int CalculateQuantityByAmount(decimal amount, decimal price)
        {
            int quantity = (int)(amount / price);

            for (; quantity > 0; quantity--)
            {
                decimal totalValue = price * quantity;

                if (amount >= totalValue)
                {
                    return quantity;
                }
            }

            return 0;
        }
        #endregion
    }
}
