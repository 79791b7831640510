/*
 * Keeps an in-memory copy of the broker account's portfolios, with their orders and positions,
 * loaded through a data loader, and answers holding, order and position lookups against it. A full
 * load retries the portfolio list, then fetches orders and positions portfolio by portfolio. Each
 * fetch builds a sorted flat list for that portfolio and publishes it by swapping in a copied
 * dictionary under a lock. Push notifications only mark a portfolio number as dirty. A one-second
 * Windows Forms timer drains that set and hands the numbers to a background delegate that reloads
 * each portfolio, then switches back to the main form to re-enable the timer and, on success,
 * notify owners. Lookups read either Portfolios or the flat dictionaries, so they find nothing
 * until a load has filled them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Threading;

using Common;
using Common.Market;
using Common.ServerLogger;

using TickerChartLive_Properties;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.Trading.Nordevio
{
    public class NordevioPortfolios
    {
        #region Members

        /// <summary>
        /// Replaced as a whole on each full load rather than edited in place. The lookup methods
        /// walk it directly, so it holds the portfolios of the last successful list fetch, or
        /// nothing after a disconnected load.
        /// </summary>
        public List<cls_NordevioPortfolioInfo> Portfolios;

        /// <summary>
        /// Maps a portfolio number to that portfolio's positions sorted by Id. It is written by
        /// copying the dictionary, setting one key and assigning the copy, so a reader holding the
        /// old reference never sees it change while iterating.
        /// </summary>
        private Dictionary<string, List<cls_NordevioPositionInfo>> dicPortfoliosFlatPositions;
        /// <summary>
        /// Maps a portfolio number to that portfolio's outstanding orders sorted by Date, oldest
        /// first, and is published with the same copy-and-swap as the positions dictionary.
        /// </summary>
        private Dictionary<string, List<cls_NordevioOrderInfo>> dicPortfoliosFlatOrders;
        /// <summary>
        /// Serialises the copy-and-swap of both flat dictionaries, so two concurrent per-portfolio
        /// updates cannot each copy the old dictionary and drop the other's new entry. Readers do
        /// not take it.
        /// </summary>
        private readonly object flatCollectionsLock = new object();

        private Loaders.Trading.Nordevio.NordevioDataLoader dataLoader;

        private System.Windows.Forms.Timer timerPortfolioNotifications;
        /// <summary>
        /// Portfolio numbers reported by notifications since the last drain. Being a set, repeated
        /// notifications for one portfolio cause only one reload.
        /// </summary>
        private HashSet<string> hashPortfoliosNeedsRefresh;

        #endregion


        #region Constructor

        /// <summary>
        /// The timer starts here. A Windows Forms timer raises Tick through the message loop of the
        /// thread that created it, so the tick handler runs on that thread.
        /// </summary>
        public NordevioPortfolios(Loaders.Trading.Nordevio.NordevioDataLoader loader)
        {
            this.dataLoader = loader;
            this.Portfolios = new List<cls_NordevioPortfolioInfo>();
            this.dicPortfoliosFlatPositions = new Dictionary<string, List<cls_NordevioPositionInfo>>();
            this.dicPortfoliosFlatOrders = new Dictionary<string, List<cls_NordevioOrderInfo>>();
            this.hashPortfoliosNeedsRefresh = new HashSet<string>();

            StartPortfolioNotificationsTimer();
        }

        #endregion


        #region Timer Methods

        private void StartPortfolioNotificationsTimer()
        {
            this.timerPortfolioNotifications = new System.Windows.Forms.Timer();
            this.timerPortfolioNotifications.Enabled = true;
            // Polls once per second; a tick with an empty dirty set returns at once.
            this.timerPortfolioNotifications.Interval = 1 * 1000;
            this.timerPortfolioNotifications.Tick += new System.EventHandler(this.PortfolioNotifications_TimerTick);
        }

        /// <summary>
        /// Setting the field to null lets the background completion's null check skip re-enabling a
        /// timer that was stopped during a reload.
        /// </summary>
        private void StopPortfolioNotificationsTimer()
        {
            if (this.timerPortfolioNotifications != null)
            {
                this.timerPortfolioNotifications.Enabled = false;
                this.timerPortfolioNotifications.Tick -= new System.EventHandler(this.PortfolioNotifications_TimerTick);
                this.timerPortfolioNotifications = null;
            }
        }

        #endregion


        #region Portfolio Service Methods

        /// <summary>
        /// Returns null when the broker is not connected, when the user is not logged in, or on an
        /// exception. Otherwise it returns the first failed response of any step, or a success
        /// wrapping Portfolios. It sleeps between retries, so it blocks its calling thread for up
        /// to 12 seconds.
        /// </summary>
        public NordevioServiceResponse UpdatePortfoliosDataFromServer()
        {
            try
            {
                if (!ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker || !NordevioService.Instance.IsLoggedIn())
                {
                    // Dropping the old data here makes every lookup report no holdings instead of
                    // answering from a previous session.
                    this.Portfolios = new List<cls_NordevioPortfolioInfo>();
                    this.dicPortfoliosFlatPositions = new Dictionary<string, List<cls_NordevioPositionInfo>>();
                    this.dicPortfoliosFlatOrders = new Dictionary<string, List<cls_NordevioOrderInfo>>();
                    return null;
                }

                NordevioServiceResponse serviceResponse = null;
                int iTotalRetries = 3;
                for (int iRetryCounter = 0; iRetryCounter < iTotalRetries; iRetryCounter++)
                {
                    serviceResponse = this.dataLoader.GetPortfolios();
                    if (serviceResponse != null && serviceResponse.IsSuccess)
                        break;

                    if (serviceResponse != null && serviceResponse.IsSessionExpired)
                        return serviceResponse;
                    
                    // The backoff is 1 s after the first attempt, 4 s after the second and 7 s
                    // after the third. The sleep also runs after the last failed attempt. An
                    // expired session returns at once, without retrying.
                    Thread.Sleep(1000 * ((iRetryCounter * 3) + 1));
                }

                if (serviceResponse == null || !serviceResponse.IsSuccess)
                    return serviceResponse;
                
                // This assignment must come before the per-portfolio updates, because they find
                // each portfolio through GetPortfolioInfo on this list. Assigning afterwards would
                // make every update fail to find its portfolio.
                this.Portfolios = (List<cls_NordevioPortfolioInfo>)serviceResponse.Result;

                // The first portfolio that fails aborts the rest and skips the owner notification.
                // Portfolios already updated keep their new orders and positions.
                for (int iPortfolioIndex = 0; iPortfolioIndex < this.Portfolios.Count; iPortfolioIndex++)
                {
                    var curPortfolio = this.Portfolios[iPortfolioIndex];
                    NordevioServiceResponse updateOrdersResponse = this.UpdatePortfolioOrdersFromServer(curPortfolio.PortfolioNumber);
                    if (updateOrdersResponse == null || !updateOrdersResponse.IsSuccess)
                        return updateOrdersResponse;

                    NordevioServiceResponse updatePositionsResponse = this.UpdatePortfolioPositionsFromServer(curPortfolio.PortfolioNumber);
                    if (updatePositionsResponse == null || !updatePositionsResponse.IsSuccess)
                        return updatePositionsResponse;
                }

                // Queues the owner notification on the main form's thread and returns without
                // waiting for it.
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
                {
                    NordevioService.Instance.PortfoliosUpdated_NotifyAllOwners();
                });

                return new NordevioServiceResponse(true, false, this.Portfolios);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// An unknown portfolio returns null here, where the positions method returns a failed
        /// response; both callers treat either as failure. There is no try/catch here, so loader
        /// exceptions reach the caller, and both callers in this class log them.
        /// </summary>
        public NordevioServiceResponse UpdatePortfolioOrdersFromServer(string portfolioNumber)
        {
            var curPortfolio = this.GetPortfolioInfo(portfolioNumber);
            if (curPortfolio == null)
                return null;

            NordevioServiceResponse result = null;
            Dictionary<string, cls_NordevioOrderInfo> dicOrders = null;

            // Get portfolio's orders
            result = this.dataLoader.GetOrders(curPortfolio, ConversionUtils.ToString(0));
            if (result == null || !result.IsSuccess)
                return result;
            dicOrders = (Dictionary<string, cls_NordevioOrderInfo>)result.Result;
            // The Orders object is built from the full dictionary, but only its OutStanding values
            // go into the flat list. GetSortedActiveOrders and GetOrderInfo therefore see only
            // those orders.
            curPortfolio.Orders = new NordevioOrders(dicOrders);
            var lstFlatOrders = new List<cls_NordevioOrderInfo>(curPortfolio.Orders.OutStanding.Values);
            // List.Sort is unstable, so orders with equal dates keep no guaranteed relative order.
            lstFlatOrders.Sort(delegate (cls_NordevioOrderInfo p, cls_NordevioOrderInfo q) { return DateTime.Compare(p.Date, q.Date); });
            lock (this.flatCollectionsLock)
            {
                // Copies, sets and then assigns, so readers see either the old dictionary or the
                // new one, never one being changed.
                var dicFlatOrders = new Dictionary<string, List<cls_NordevioOrderInfo>>(this.dicPortfoliosFlatOrders);
                dicFlatOrders[portfolioNumber] = lstFlatOrders;
                this.dicPortfoliosFlatOrders = dicFlatOrders;
            }

            return new NordevioServiceResponse(true, false, curPortfolio.Orders);
        }

        /// <summary>
        /// An unknown portfolio yields a failed response. Exceptions are logged and turned into
        /// null. The success result is a fresh list copied from the position values.
        /// </summary>
        public NordevioServiceResponse UpdatePortfolioPositionsFromServer(string portfolioNumber)
        {
            try
            {
                var curPortfolio = this.GetPortfolioInfo(portfolioNumber);
                if (curPortfolio == null)
                    return new NordevioServiceResponse(false, false, null);

                NordevioServiceResponse result = null;
                Dictionary<string, cls_NordevioPositionInfo> dicPositions = null;

                // Get portfolio's positions
                result = this.dataLoader.GetPositions(curPortfolio);
                if (result == null || !result.IsSuccess)
                    return result;
                dicPositions = (Dictionary<string, cls_NordevioPositionInfo>)result.Result;
                // The positions are replaced on the portfolio object itself. HasStock,
                // GetPositions and the other Portfolios-based lookups see them before the flat
                // dictionary below is swapped.
                curPortfolio.Positions = dicPositions;
                var lstFlatPositions = new List<cls_NordevioPositionInfo>(curPortfolio.Positions.Values);
                // The sort uses Id, ignoring case with invariant culture. GetPosition returns the
                // first symbol match in this order.
                lstFlatPositions.Sort(delegate (cls_NordevioPositionInfo p, cls_NordevioPositionInfo q) { return String.Compare(p.Id, q.Id, StringComparison.InvariantCultureIgnoreCase); });
                lock (this.flatCollectionsLock)
                {
                    var dicFlatPositions = new Dictionary<string, List<cls_NordevioPositionInfo>>(this.dicPortfoliosFlatPositions);
                    dicFlatPositions[curPortfolio.PortfolioNumber] = lstFlatPositions;
                    this.dicPortfoliosFlatPositions = dicFlatPositions;
                }

                return new NordevioServiceResponse(true, false, new List<cls_NordevioPositionInfo>(curPortfolio.Positions.Values));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        public NordevioServiceResponse GetOrderDetails(cls_NordevioOrderInfo order)
        {
            return this.dataLoader.GetOrderDetails(order);
        }


        /// <summary>
        /// Resolves the symbol to its form without the market abbreviation, because positions store
        /// the bare symbol. An unknown company gives false. Every portfolio is searched, ignoring
        /// case.
        /// </summary>
        public bool HasStock(string companySymbol)
        {
            CompanyRowInfo compRow = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
            if (compRow == null)
                return false;
            companySymbol = compRow.SymbolWithoutAbrv;

            foreach (var curPortfolio in this.Portfolios)
            {
                foreach (var curPos in curPortfolio.Positions.Values)
                {
                    if (string.Equals(companySymbol, curPos.Symbol, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the verdict of the first matching position found in Portfolios order and stops
        /// there. For example, if portfolio A holds the symbol with FreeQuantity 0 and portfolio B
        /// holds it with 50, the result is false.
        /// </summary>
        public bool HasFreeQuantity(string companySymbol)
        {
            CompanyRowInfo compRow = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
            if (compRow == null)
                return false;
            companySymbol = compRow.SymbolWithoutAbrv;

            foreach (var curPortfolio in this.Portfolios)
            {
                foreach (var curPos in curPortfolio.Positions.Values)
                {
                    if (string.Equals(companySymbol, curPos.Symbol, StringComparison.OrdinalIgnoreCase))
                        return curPos.FreeQuantity > 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Works in the opposite direction to HasStock: it appends TraderAuthorizedMarketAbrv to
        /// each bare position symbol. It returns null for an empty number, no portfolio list, an
        /// unknown portfolio or missing positions.
        /// </summary>
        public List<String> GetPortfolioSymbols(string porfolioNumer)
        {
            if (string.IsNullOrEmpty(porfolioNumer))
                return null;

            if (this.Portfolios == null)
                return null;

            cls_NordevioPortfolioInfo portfolio = this.GetPortfolioInfo(porfolioNumer);

            if (portfolio == null || portfolio.Positions == null)
                return null;

            List<String> lstSymbols = new List<string>();
            foreach (var curPosition in portfolio.Positions.Values)
            {
                string curSymbol = curPosition.Symbol + BrokersController.TraderAuthorizedMarketAbrv;
                // In C#, concatenating null strings yields "", so this skips an entry only when
                // both the symbol and the abbreviation are null or empty.
                if (!string.IsNullOrEmpty(curSymbol))
                {
                    // Removes duplicates with a linear Contains, so repeated symbols across
                    // positions appear once, in first-seen order.
                    if (!lstSymbols.Contains(curSymbol))
                        lstSymbols.Add(curSymbol);
                }
            }

            return lstSymbols;
        }

        /// <summary>
        /// Compares the given symbol directly with the stored bare symbols, ignoring case, with no
        /// company lookup and no abbreviation. Callers must pass the bare form.
        /// </summary>
        public string GetFirstPortfolioThatContainSymbol(string symbol)
        {
            if (this.Portfolios != null)
            {
                foreach (var curPortfolio in this.Portfolios)
                {
                    foreach (var curPosition in curPortfolio.Positions.Values)
                    {
                        if (string.Equals(curPosition.Symbol, symbol, StringComparison.OrdinalIgnoreCase))
                            return curPortfolio.PortfolioNumber;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a copy of the position values for a case-insensitive portfolio match, or null
        /// when no portfolio matches.
        /// </summary>
        public List<cls_NordevioPositionInfo> GetPositions(string portfolioNumber)
        {
            foreach (var curPortfolio in this.Portfolios)
            {
                if (string.Equals(curPortfolio.PortfolioNumber, portfolioNumber, StringComparison.OrdinalIgnoreCase))
                    return new List<cls_NordevioPositionInfo>(curPortfolio.Positions.Values);
            }
            
            return null;
        }

        /// <summary>
        /// Reads the flat dictionary rather than Portfolios, and expects the symbol with
        /// TraderAuthorizedMarketAbrv appended, matched exactly and case-sensitively. For example,
        /// a stored symbol "ABC" matches only "ABC" followed by that abbreviation.
        /// </summary>
        public cls_NordevioPositionInfo GetPosition(string portfolioNumber, string symbol)
        {
            if (string.IsNullOrEmpty(portfolioNumber))
                return null;

            if (!this.dicPortfoliosFlatPositions.ContainsKey(portfolioNumber))
                return null;

            foreach (var curPos in this.dicPortfoliosFlatPositions[portfolioNumber])
            {
                if (symbol == (curPos.Symbol + BrokersController.TraderAuthorizedMarketAbrv))
                    return curPos;
            }

            return null;
        }

        /// <summary>
        /// Returns null for an empty or unknown portfolio number and an empty list when no order
        /// matches. Matching orders keep the flat list's oldest-first date order.
        /// </summary>
        public List<cls_NordevioOrderInfo> GetSortedActiveOrders(string portfolioNumber, string symbol)
        {
            if (string.IsNullOrEmpty(portfolioNumber))
                return null;

            if (!this.dicPortfoliosFlatOrders.ContainsKey(portfolioNumber))
                return null;

            List<cls_NordevioOrderInfo> lstSortedActiveOrders = new List<cls_NordevioOrderInfo>();
            foreach (var curOder in this.dicPortfoliosFlatOrders[portfolioNumber])
            {
                if (symbol == (curOder.Symbol + BrokersController.TraderAuthorizedMarketAbrv))
                    lstSortedActiveOrders.Add(curOder);
            }

            return lstSortedActiveOrders;
        }

        /// <summary>
        /// Searches the outstanding orders of every portfolio with an ordinal == on Id and returns
        /// the first hit.
        /// </summary>
        public cls_NordevioOrderInfo GetOrderInfo(string orderId)
        {
            foreach (var curPortfolioOrders in this.dicPortfoliosFlatOrders.Values)
            {
                foreach (var curOder in curPortfolioOrders)
                {
                    if (curOder.Id == orderId)
                        return curOder;
                }
            }

            return null;
        }

        #endregion


        #region Public Methods
        public string GetFirstPortfolioNumber()
        {
            if (this.Portfolios.Count == 0)
                return null;

            return this.Portfolios[0].PortfolioNumber;
        }

        /// <summary>
        /// Picks the first derivative portfolio in Portfolios order, or null when none is flagged.
        /// </summary>
        public string GetFirstDerivativesPortfolioNumber()
        {
            if (this.Portfolios.Count == 0)
                return null;

            List<cls_NordevioPortfolioInfo> lstDerivativePortfolio = this.Portfolios.Where(curPortfolio => curPortfolio.IsDerivativePortfolio).ToList();
            if (lstDerivativePortfolio.Count > 0)
                return lstDerivativePortfolio[0].PortfolioNumber;

            return null;
        }

        public cls_NordevioPortfolioInfo GetNordevioFirstPortfolioInfo()
        {
            if (this.Portfolios.Count == 0)
                return null;

            return this.Portfolios[0];
        }

        /// <summary>
        /// Matches the portfolio number ignoring case. Portfolios missing from the last list fetch
        /// cannot be updated, because both update methods start here.
        /// </summary>
        public cls_NordevioPortfolioInfo GetPortfolioInfo(string portfolioNumber)
        {
            foreach (var curPortfolio in Portfolios)
            {
                if (string.Equals(curPortfolio.PortfolioNumber, portfolioNumber, StringComparison.OrdinalIgnoreCase))
                    return curPortfolio;
            }

            return null;
        }

        /// <summary>
        /// Clears the collections in place, then stops the timer. Because the timer field becomes
        /// null, a reload still running will not restart it when it completes.
        /// </summary>
        public void Dispose()
        {
            this.Portfolios.Clear();
            this.dicPortfoliosFlatPositions.Clear();
            this.dicPortfoliosFlatOrders.Clear();

            StopPortfolioNotificationsTimer();
        }

        /// <summary>
        /// Ignores notifications with an empty id or for portfolios not in Portfolios; otherwise it
        /// marks the portfolio for the next timer drain.
        /// </summary>
        public void PortfolioNotificationsRecieved(NordevioNotificationResponse notificationResponse)
        {
            var portfolioId = notificationResponse.PortfolioID;
            if (String.IsNullOrEmpty(portfolioId))
                return;

            var curPortfolio = GetPortfolioInfo(portfolioId);
            if (curPortfolio == null)
                return;

            if (!this.hashPortfoliosNeedsRefresh.Contains(portfolioId))
                this.hashPortfoliosNeedsRefresh.Add(portfolioId);
        }

        #endregion


        #region TimerTick

        private delegate void PortfolioNotificationsTimerOnNewThread_Delegate(List<string> portfoliosNeedsRefresh);
        /// <summary>
        /// Disables the timer so ticks do not start overlapping reloads. It snapshots and clears
        /// the set, so notifications arriving during the reload wait for the next round.
        /// BeginInvoke on the delegate runs the reload on a thread-pool thread.
        /// </summary>
        private void PortfolioNotifications_TimerTick(object sender, EventArgs e)
        {
            try
            {
                if (this.hashPortfoliosNeedsRefresh.Count < 1)
                    return;

                timerPortfolioNotifications.Enabled = false;

                var lstPortoliosNeedRefresh = new List<string>(this.hashPortfoliosNeedsRefresh);
                this.hashPortfoliosNeedsRefresh.Clear();

                PortfolioNotificationsTimerOnNewThread_Delegate portfolioNotificationsTimerOnNewThreadDelegate = HandlePortfolioNotificationsTimerOnNewThread;
                portfolioNotificationsTimerOnNewThreadDelegate.BeginInvoke(lstPortoliosNeedRefresh, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Any failing portfolio ends the loop with success still false, and owners are not told.
        /// The numbers taken from the set are not put back, so a failed portfolio reloads only
        /// after another notification.
        /// </summary>
        private void HandlePortfolioNotificationsTimerOnNewThread(List<string> portfoliosNeedsRefresh)
        {
            Dictionary<string, HashSet<string>> dicPortfolioSymbols = new Dictionary<string, HashSet<string>>();
            bool success = false;
            try
            {
                foreach (var curportfolioNumber in portfoliosNeedsRefresh)
                {
                    // Captures the symbols before the reload, so the callback also learns of
                    // symbols whose positions the reload removed. Add cannot meet a duplicate key,
                    // because the list came from a set.
                    dicPortfolioSymbols.Add(curportfolioNumber, new HashSet<string>(this.GetPortfolioSymbols(curportfolioNumber)));

                    NordevioServiceResponse ordersResponse = this.UpdatePortfolioOrdersFromServer(curportfolioNumber);
                    if (ordersResponse == null || !ordersResponse.IsSuccess)
                        return;

                    NordevioServiceResponse positionsResponse = this.UpdatePortfolioPositionsFromServer(curportfolioNumber);
                    if (positionsResponse == null || !positionsResponse.IsSuccess)
                        return;
                }

                success = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Runs on every exit path, so the timer restarts after success, failure or an
                // exception. It is marshalled to the main form because the timer belongs to the UI
                // thread.
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate ()
                {
                    HandlePortfolioNotificationsTimerOnNewThread_CallBack(dicPortfolioSymbols, success);
                    if (this.timerPortfolioNotifications != null)
                        this.timerPortfolioNotifications.Enabled = true;
                });
            }
        }
        
        /// <summary>
        /// On failure, owners are not notified. After success, the dictionary holds the pre-reload
        /// symbols of every reloaded portfolio.
        /// </summary>
        private void HandlePortfolioNotificationsTimerOnNewThread_CallBack(Dictionary<string, HashSet<string>> portfoliosSymbols, bool isSuccess)
        {
            if (!isSuccess)
                return;

            NordevioService.Instance.AfterPushedNotification_NotifyOwners(portfoliosSymbols);
        }
        #endregion

        #region Helper Classes
        /// <summary>
        /// Maps an order's status to two states. The five statuses listed below count as Active,
        /// and every other value counts as Closed.
        /// </summary>
        private class NordevioOrderWithStatus
        {
            private cls_NordevioOrderInfo _order;
            public cls_NordevioOrderInfo Order { get { return _order; } set { _order = value; } }

            public Status OrderStatus
            {
                get
                {
                    switch(Order.StatusType)
                    {
                        case NordevioOrderStatusType.Active:
                        case NordevioOrderStatusType.PartilalExecuted:
                        case NordevioOrderStatusType.WaitingForSendingToTORROTRA:
                        case NordevioOrderStatusType.SendingToTORROTRA:
                        case NordevioOrderStatusType.InformationRequested:
                            return Status.Active;
                        default:
                            return Status.Closed;
                    }
                }
            }

            public NordevioOrderWithStatus(cls_NordevioOrderInfo curOderInfo)
            {
                this.Order = curOderInfo;
            }
        }

        private enum Status
        {
            Active = 0,
            Closed = 1
        }

        private delegate void UpdatePortfolioOnNewThread_Delegate(string portfolioNumber, UpdatePortfolioOnNewThread_CallBack_Delegate callBack);
        private delegate void UpdatePortfolioOnNewThread_CallBack_Delegate(bool isSuccess);
        private delegate void UpdatePortfoliosOnNewThread_Delegate(string portfolioNumber, UpdatePortfoliosOnNewThread_CallBack_Delegate callBack);
        private delegate void UpdatePortfoliosOnNewThread_CallBack_Delegate(List<string> portfoliosNumbers, bool isSuccess);
        #endregion
    }
}
