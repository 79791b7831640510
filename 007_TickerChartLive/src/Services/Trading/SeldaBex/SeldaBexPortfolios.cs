/*
 * Keeps a cached list of the user's broker portfolios and refreshes their positions and balances
 * in the background. GetUsersPortfolios fills the list from a comma-separated reply. Start then
 * runs a five-second UI timer whose ticks call UpdatePortfolios on a worker thread, which fetches
 * each portfolio's XML, parses positions and cash accounts, and compares them with the cached
 * entry. Results are written back to _Portfolios through the main form's BeginInvoke, and screens,
 * alerts and watchlist subscribers are refreshed on the UI thread when a change is seen or a
 * refresh is forced. Server calls report through SeldaBexResponse, where null means no usable
 * reply, and the lookup and balance helpers read the shared list by case-insensitive portfolio ID.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders.Trading.SeldaBex;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Screens.Trading.SeldaBex;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.SeldaBex
{
    /// <summary>
    /// Immutable result of a broker call: a success flag, a session-expired flag and a payload that
    /// is a raw reply string, an error message, null, or the portfolio list.
    /// </summary>
    public class SeldaBexResponse
    {
        private bool _IsSuccess;
        private bool _IsSessionExpired;
        private object _Result;

        public bool IsSuccess
        {
            get { return this._IsSuccess; }
        }

        public bool IsSessionExpired
        {
            get { return _IsSessionExpired; }
        }

        public object Result
        {
            get { return _Result; }
        }

        /// <summary>
        /// Values are fixed at construction; every property is read-only.
        /// </summary>
        public SeldaBexResponse(bool isSuccess, bool isSessionExpired, object result)
        {
            _IsSuccess = isSuccess;
            _IsSessionExpired = isSessionExpired;
            _Result = result;
        }
    }

    public class SeldaBexPortfolios
    {
        /// <summary>
        /// Shared cache read by the lookup methods and replaced by GetUsersPortfolios, Dispose and
        /// the UI-thread callback in UpdatePortfolios; entries are matched by PortfolioID ignoring
        /// case.
        /// </summary>
        private List<cls_SeldaBexPortfolioInfo> _Portfolios;
        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread; null while not started.
        /// </summary>
        private Timer _Timer;


        /// <summary>
        /// Exposes the current list object itself, not a copy, so a caller holding it does not see
        /// a later reassignment of _Portfolios.
        /// </summary>
        public ICollection ListPortfolios
        {
            get { return _Portfolios; }
        }

        public SeldaBexPortfolios()
        {
            _Portfolios = new List<cls_SeldaBexPortfolioInfo>();
        }

        /// <summary>
        /// Returns null when no portfolios are loaded, for example before GetUsersPortfolios or
        /// after Dispose.
        /// </summary>
        public string GetFirstPortfolioID()
        {
            if (_Portfolios.Count > 0)
            {
                return _Portfolios[0].PortfolioID;
            }

            return null;
        }

        /// <summary>
        /// Restarting first calls Dispose to unhook the previous timer, which also empties
        /// _Portfolios, so GetUsersPortfolios must run again afterwards for the ticks to have
        /// anything to refresh.
        /// </summary>
        public void Start()
        {
            if (_Timer != null)
                Dispose();

            _Timer = new Timer
            {
                Enabled = true,
                Interval = 5000
            };
            _Timer.Tick += _Timer_Tick;
        }

        /// <summary>
        /// Resets the cache and detaches the tick handler; with no timer running it only resets the
        /// list.
        /// </summary>
        public void Dispose()
        {
            _Portfolios = new List<cls_SeldaBexPortfolioInfo>();
            if (_Timer != null)
            {
                _Timer.Enabled = false;
                _Timer.Tick -= _Timer_Tick;
                _Timer = null;
            }
        }

        /// <summary>
        /// Hands UpdatePortfolios to the thread pool with needRefreshSeldaBexScreens false, so the
        /// network calls do not block the UI thread; the returned response is discarded because
        /// EndInvoke is never called.
        /// </summary>
        private void _Timer_Tick(object sender, EventArgs e)
        {
            new DelegateUpdatePortfolios(UpdatePortfolios).BeginInvoke(false, null, null);
        }

        /// <summary>
        /// Rebuilds the portfolio list from the server. Returns null when the broker connection is
        /// off, the user is not logged in, the reply is empty, or a line is malformed. Returns the
        /// server's response when it failed or the session expired, and otherwise a success
        /// response holding _Portfolios.
        /// </summary>
        public SeldaBexResponse GetUsersPortfolios()
        {
            SeldaBexResponse response;

            try
            {
                // The reset happens before the login check, so a disconnected or logged-out state
                // leaves an empty cache.
                _Portfolios = new List<cls_SeldaBexPortfolioInfo>();

                if (!ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker || !SeldaBexService.Instance.IsLoggedIn())
                    return null;

                response = GetUsersPortfoliosFromServer();
                if (response == null || !response.IsSuccess)
                {
                    return response;
                }

                string portfoliosData = ConversionUtils.ToString(response.Result);
                if (string.IsNullOrEmpty(portfoliosData))
                    return null;

                // The reply holds one portfolio per line as "id,name"; for example "101,Main", a
                // newline, then "102,Growth" yields two entries with PortfolioID 101 and 102.
                string[] allPortfolios = portfoliosData.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                for (int i = 0; i < allPortfolios.Length; i++)
                {
                    string portfolio = allPortfolios[i];
                    string[] portfolioInfo = portfolio.Split(',');
                    // A line without exactly two fields, including a blank trailing line or a name
                    // containing a comma, stops parsing and returns null; entries added before it
                    // stay in _Portfolios.
                    if (portfolioInfo.Length != 2)
                        return null;

                    cls_SeldaBexPortfolioInfo oPortfolio = new cls_SeldaBexPortfolioInfo();

                    oPortfolio.PortfolioID = portfolioInfo[0];
                    oPortfolio.PortfolioName = portfolioInfo[1];

                    _Portfolios.Add(oPortfolio);
                }

            }
            catch (Exception ex)
            {
                // After a logged exception the method still reports success with whatever was
                // parsed so far.
                ServerLogger.Instance.LogError(ex);
            }
            return new SeldaBexResponse(true, false, _Portfolios);
        }

        /// <summary>
        /// Works on a copy of the list so the loop is unaffected if the UI thread replaces
        /// _Portfolios meanwhile; the copy holds the same portfolio objects, so the assignments
        /// below update cached entries in place. Returns null when disconnected, or the first
        /// failed or session-expired response, which ends the loop.
        /// </summary>
        public SeldaBexResponse UpdatePortfolios(bool needRefreshSeldaBexScreens)
        {
            try
            {
                if (!ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.ConnectWithBroker || !SeldaBexService.Instance.IsLoggedIn())
                {
                    _Portfolios = new List<cls_SeldaBexPortfolioInfo>();
                    return null;
                }
                List<cls_SeldaBexPortfolioInfo> tempAllPortfolios = new List<cls_SeldaBexPortfolioInfo>(_Portfolios);
                for (int portfolioIndex = 0; portfolioIndex < tempAllPortfolios.Count; portfolioIndex++)
                {
                    SeldaBexResponse response = GetPortfolioInfoFromServer(tempAllPortfolios[portfolioIndex].PortfolioID);
                    if (response == null || !response.IsSuccess)
                    {
                        return response;
                    }

                    string portfoliosData = ConversionUtils.ToString(response.Result);

                    // Parsing starts at the first "<summary" text; if it is absent, IndexOf gives
                    // -1, Substring throws, and the outer catch logs it and returns success.
                    string filterTillSummary = portfoliosData.Substring(portfoliosData.IndexOf("<summary"));

                    cls_SeldaBexPortfolioInfo oPortfolio = new cls_SeldaBexPortfolioInfo();
                    oPortfolio.Positions = new List<cls_SeldaBexPositionInfo>();

                    using (XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(filterTillSummary)))
                    {
                        // With no resolver the reader does not fetch external entities or DTDs
                        // referenced by the reply.
                        reader.XmlResolver = null;

                        while (reader.Read())
                        {
                            // Only start elements are examined; each known element name fills part
                            // of the new portfolio from its attributes, and other elements are
                            // ignored.
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name)
                                {
                                    case "cashAccount":
                                        cls_SeldaBexBalance oBalance = new cls_SeldaBexBalance();
                                        string sCurrency = reader.GetAttribute("currency");
                                        string sPowerCurrency = string.Empty;
                                        // The currency is matched case-insensitively by substring:
                                        // a value containing AED gets code "192", one containing
                                        // USD gets "193", and anything else an empty code.
                                        if (!string.IsNullOrEmpty(sCurrency))
                                        {
                                            if (sCurrency.ToUpper().Contains("AED"))
                                            {
                                                sPowerCurrency = "192";
                                            }
                                            else if (sCurrency.ToUpper().Contains("USD"))
                                            {
                                                sPowerCurrency = "193";
                                            }
                                        }
                                        oBalance.PowerCurrency = sPowerCurrency;
                                        oBalance.CashBalance = ConversionUtils.ToDecimal(reader.GetAttribute("cashBalance"));
                                        oBalance.PurchasePower = ConversionUtils.ToDecimal(reader.GetAttribute("purchasePower"));
                                        // Only the two known codes are stored, so a cash account
                                        // in any other currency is parsed and then dropped; if two
                                        // accounts share a currency, the later one wins.
                                        switch (oBalance.PowerCurrency)
                                        {
                                            case "193":
                                                oPortfolio.AccountBalance.DollarBalances = oBalance;
                                                break;

                                            case "192":
                                                oPortfolio.AccountBalance.DirhamBalances = oBalance;
                                                break;
                                        }

                                        break;

                                    case "position":
                                        cls_SeldaBexPositionInfo oPosition = new cls_SeldaBexPositionInfo();
                                        oPosition.Symbol = reader.GetAttribute("symbol");
                                        oPosition.MarketAbrv = reader.GetAttribute("country");
                                        oPosition.Quantity = ConversionUtils.ToInt(reader.GetAttribute("quantity"));
                                        oPosition.AvailableQuantity = ConversionUtils.ToInt(reader.GetAttribute("availableQuantity"));
                                        oPosition.AverageCost = ConversionUtils.ToDouble(reader.GetAttribute("averageCost"));
                                        oPosition.TotalCost = ConversionUtils.ToDouble(reader.GetAttribute("totalCost"));

                                        // Positions keep document order, which IsEqual relies on
                                        // when it compares by index.
                                        oPortfolio.Positions.Add(oPosition);

                                        break;

                                    case "positionsValue":

                                        oPortfolio.AccountBalance.PortfolioValue = ConversionUtils.ToDecimal(reader.GetAttribute("portfolioValue"));
                                        break;

                                    case "equity":
                                        oPortfolio.AccountBalance.EquityValue = ConversionUtils.ToDecimal(reader.GetAttribute("equityValue"));
                                        break;
                                }
                            }
                        }

                    }

                    // Compared before the cached entry is overwritten; the flag drives the screen
                    // refreshes and watchlist notifications below.
                    bool isNotEqual = !IsEqual(tempAllPortfolios[portfolioIndex], oPortfolio);

                    tempAllPortfolios[portfolioIndex].AccountBalance = oPortfolio.AccountBalance;
                    tempAllPortfolios[portfolioIndex].Positions = oPortfolio.Positions;

                    // Publishes the updated copy on the UI thread, once per portfolio. It is
                    // skipped when _Portfolios was emptied in the meantime, for example by Dispose
                    // or the logged-out branch, so a stale snapshot does not refill a cleared
                    // cache.
                    TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                                                                {
                                                                    if (_Portfolios.Count == 0)
                                                                        return;

                                                                    _Portfolios = tempAllPortfolios;
                                                                });

                    // The orders screen is told about every portfolio on each pass, together with
                    // the change flag, from this worker thread.
                    if (SeldaBexMyOrdersScreen.IsInitialized)
                    {
                        SeldaBexMyOrdersScreen._Instance.RefreshPositions(tempAllPortfolios[portfolioIndex].PortfolioID, isNotEqual);
                    }


                    // A timer tick passes false, so on ticks only a detected change triggers the
                    // UI refresh.
                    if (needRefreshSeldaBexScreens || isNotEqual)
                    {
                        // Copies the loop index because the for variable is shared across
                        // iterations; the delegate runs later on the UI thread and would otherwise
                        // read the index after the loop moved on, possibly past the end.
                        int i = portfolioIndex;
                        TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                                                                    {
                                                                        RefreshSeldaBexScreens(tempAllPortfolios[i].PortfolioID);
                                                                        if (isNotEqual)
                                                                        {
                                                                            WatchlistsService.Instance.NotifySubscribers_WatchlistAdded(tempAllPortfolios[i].PortfolioID);
                                                                            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();
                                                                        }
                                                                    });
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Also reached after a caught exception, so success does not mean every portfolio was
            // refreshed.
            return new SeldaBexResponse(true, false, _Portfolios);
        }

        /// <summary>
        /// Null means an empty reply or an unrecognised exception. An exact "SESSION EXPIRED"
        /// reply, or an exception the service identifies as session expiry for
        /// "getUsersPortfolios", gives a failed response flagged as expired. Any other non-empty
        /// reply is returned as success with the raw text.
        /// </summary>
        public SeldaBexResponse GetUsersPortfoliosFromServer()
        {
            try
            {
                string sUsersPortfoliosResponse = SeldaBexDataLoader.GetUsersPortfolios();
                if (string.IsNullOrEmpty(sUsersPortfoliosResponse))
                    return null;

                if (!string.IsNullOrEmpty(sUsersPortfoliosResponse) && sUsersPortfoliosResponse == "SESSION EXPIRED")
                {
                    return new SeldaBexResponse(false, true, sUsersPortfoliosResponse);
                }

                bool isSuccess = !string.IsNullOrEmpty(sUsersPortfoliosResponse);
                if(!isSuccess)
                    sUsersPortfoliosResponse = SeldaBexService.GetCustomErrorMessage(CybenixCustomErrorMessageType.GetUsersPortfoliosFromServer);

                return new SeldaBexResponse(isSuccess, false, sUsersPortfoliosResponse);

            }
            catch (Exception ex)
            {
                if (SeldaBexService.IsSessionExpiredInsideTheException(ex, "getUsersPortfolios"))
                    return new SeldaBexResponse(false, true, null);

                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Same contract for one portfolio's details, except that the reply must also pass
        /// ValidatorUtils.IsValidXml; otherwise the payload is a custom error message with success
        /// false.
        /// </summary>
        public SeldaBexResponse GetPortfolioInfoFromServer(string portfolioId)
        {
            try
            {
                string sGetPortfolioInfoResponse = SeldaBexDataLoader.GetPortfolioInfo(portfolioId);
                if (string.IsNullOrEmpty(sGetPortfolioInfoResponse))
                    return null;

                if (!string.IsNullOrEmpty(sGetPortfolioInfoResponse) && sGetPortfolioInfoResponse == "SESSION EXPIRED")
                {
                    return new SeldaBexResponse(false, true, sGetPortfolioInfoResponse);
                }

                bool isSuccess = !string.IsNullOrEmpty(sGetPortfolioInfoResponse) && ValidatorUtils.IsValidXml(sGetPortfolioInfoResponse);
                if(!isSuccess)
                    sGetPortfolioInfoResponse = SeldaBexService.GetCustomErrorMessage(CybenixCustomErrorMessageType.GetPortfolioInfoFromServer);

                return new SeldaBexResponse(isSuccess, false, sGetPortfolioInfoResponse);
            }
            catch (Exception ex)
            {
                if (SeldaBexService.IsSessionExpiredInsideTheException(ex, "getPortfolioInfo"))
                    return new SeldaBexResponse(false, true, null);

                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Positions are compared pairwise by index, so the same positions in a different order
        /// count as a change; symbol and market compare ignoring case, numbers exactly.
        /// </summary>
        private bool IsEqual(cls_SeldaBexPortfolioInfo oldPortfolio, cls_SeldaBexPortfolioInfo newPortfolio)
        {
            List<cls_SeldaBexPositionInfo> lstOldPositions = oldPortfolio.Positions;
            List<cls_SeldaBexPositionInfo> lstNewPositions = newPortfolio.Positions;

            if (lstOldPositions == null && lstNewPositions == null)
                return true;
            if (lstOldPositions == null || lstNewPositions == null)
                return false;
            if (lstOldPositions.Count != lstNewPositions.Count)
                return false;

            for (int i = 0; i < lstNewPositions.Count; i++)
            {
                cls_SeldaBexPositionInfo oldPosition = lstOldPositions[i];
                cls_SeldaBexPositionInfo newPosition = lstNewPositions[i];

                if (!string.Equals(oldPosition.Symbol, newPosition.Symbol, StringComparison.OrdinalIgnoreCase))
                    return false;
                if (!string.Equals(oldPosition.MarketAbrv, newPosition.MarketAbrv, StringComparison.OrdinalIgnoreCase))
                    return false;
                if (oldPosition.Quantity != newPosition.Quantity)
                    return false;
                if (oldPosition.AvailableQuantity != newPosition.AvailableQuantity)
                    return false;
                if (oldPosition.TotalCost != newPosition.TotalCost)
                    return false;
                if (oldPosition.AverageCost != newPosition.AverageCost)
                    return false;
            }

            // Once positions match, two missing balances count as equal and one missing balance as
            // different.
            if (oldPortfolio.AccountBalance == null && newPortfolio.AccountBalance == null)
                return true;
            if (oldPortfolio.AccountBalance == null || newPortfolio.AccountBalance == null)
                return false;

            if (oldPortfolio.AccountBalance.DollarBalances == null && newPortfolio.AccountBalance.DollarBalances != null)
                return false;
            if (oldPortfolio.AccountBalance.DollarBalances != null && newPortfolio.AccountBalance.DollarBalances == null)
                return false;
            if (oldPortfolio.AccountBalance.DirhamBalances == null && newPortfolio.AccountBalance.DirhamBalances != null)
                return false;
            if (oldPortfolio.AccountBalance.DirhamBalances != null && newPortfolio.AccountBalance.DirhamBalances == null)
                return false;
            // Only purchase power and currency code are compared, so a change in cash balance,
            // portfolio value or equity value alone does not make the portfolios unequal.
            if (oldPortfolio.AccountBalance.DollarBalances != null && newPortfolio.AccountBalance.DollarBalances != null)
            {
                if (oldPortfolio.AccountBalance.DollarBalances.PurchasePower != newPortfolio.AccountBalance.DollarBalances.PurchasePower)
                    return false;

                if (oldPortfolio.AccountBalance.DollarBalances.PowerCurrency != newPortfolio.AccountBalance.DollarBalances.PowerCurrency)
                    return false;                
            }
            if (oldPortfolio.AccountBalance.DirhamBalances != null && newPortfolio.AccountBalance.DirhamBalances != null)
            {
                if (oldPortfolio.AccountBalance.DirhamBalances.PurchasePower != newPortfolio.AccountBalance.DirhamBalances.PurchasePower)
                    return false;

                if (oldPortfolio.AccountBalance.DirhamBalances.PowerCurrency != newPortfolio.AccountBalance.DirhamBalances.PowerCurrency)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Signature used with BeginInvoke in _Timer_Tick to run UpdatePortfolios asynchronously.
        /// </summary>
        public delegate SeldaBexResponse DelegateUpdatePortfolios(bool needRefreshSeldaBexScreens);

        /// <summary>
        /// Runs on the UI thread when called from UpdatePortfolios. Alerts reload only for users
        /// authorized for the alerts feature; purchase power and portfolio data are then refreshed
        /// through the service, then the portfolio screen if it is open.
        /// </summary>
        public void RefreshSeldaBexScreens(string portfolioId)
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
                AlertsService.Instance.RefreshAlerts(true);

            SeldaBexService.Instance.RefreshPurchasePowerAndPortfolio(portfolioId);

            if (SeldaBexMyPortfolioScreen.IsInitialized)
                SeldaBexMyPortfolioScreen._Instance.RefreshPositions(portfolioId);
        }

        /// <summary>
        /// Builds distinct "symbol.market" keys; two positions of AAA on market X give a single
        /// "AAA.X". Returns null for a null or empty ID, and an empty list when no portfolio
        /// matches or it has no positions.
        /// </summary>
        public List<string> GetPortfolioSymbols(string porfolioId)
        {
            if (string.IsNullOrEmpty(porfolioId))
                return null;

            List<string> lstSymbols = new List<string>();
            foreach (cls_SeldaBexPortfolioInfo info in _Portfolios)
            {
                if (string.Equals(info.PortfolioID, porfolioId, StringComparison.OrdinalIgnoreCase) && info.Positions != null)
                {
                    foreach (cls_SeldaBexPositionInfo position in info.Positions)
                    {
                        string symbol = string.Format("{0}.{1}", position.Symbol, position.MarketAbrv);
                        if (!string.IsNullOrEmpty(symbol) && !lstSymbols.Contains(symbol))
                            lstSymbols.Add(symbol);
                    }
                }
            }
            return lstSymbols;
        }

        /// <summary>
        /// Adds dirham cash to dollar cash multiplied by the fixed factor 3.6530002; for example,
        /// 1000 dirham and 100 dollar cash give 1365.30002. A missing currency adds zero.
        /// </summary>
        public decimal GetTotalCashBalanceInDirham(cls_SeldaBexAccountBalance accountBalance)
        {
            decimal total = 0m;
            if (accountBalance.DirhamBalances != null)
                total += accountBalance.DirhamBalances.CashBalance;
            if (accountBalance.DollarBalances != null)
                total += accountBalance.DollarBalances.CashBalance * 3.6530002m;

            return total;
        }

        /// <summary>
        /// Same sum for purchase power: 500 dirham plus 10 dollar gives 536.530002.
        /// </summary>
        public decimal GetTotalPurchasePowerInDirham(cls_SeldaBexAccountBalance accountBalance)
        {
            decimal total = 0m;
            if (accountBalance.DirhamBalances != null)
                total += accountBalance.DirhamBalances.PurchasePower;
            if (accountBalance.DollarBalances != null)
                total += accountBalance.DollarBalances.PurchasePower * 3.6530002m;

            return total;
        }
        /// <summary>
        /// Recomputes values from live quotes on the object returned by CloneObject rather than on
        /// the cached balance. PortfolioValue becomes the sum of quantity times last price, so 10
        /// shares at 2.5 and 4 at 5 give 45. Equity is then the dirham-converted cash plus that
        /// value.
        /// </summary>
        public cls_SeldaBexAccountBalance GetCloneOfUpdatedAccountBalance(string _PortfolioId)
        {
            cls_SeldaBexAccountBalance balance = (cls_SeldaBexAccountBalance)ObjectUtils.CloneObject(GetAccountBalance(_PortfolioId));

            double totalPosValue = 0;
            foreach (cls_SeldaBexPositionInfo position in GetPositions(_PortfolioId))
            {
                // The quote key joins the symbol, the literal ".US" and the market code, unlike
                // the "symbol.market" form built in GetPortfolioSymbols.
                string symbol = position.Symbol + ".US" + position.MarketAbrv;
                ConcurrentDictionary<string, FieldInfo> companySnapshot = QuotesTopicService.Instance.GetCompanySnapshot(symbol);
                // NaN marks a missing price, so a position without a snapshot or without a
                // LAST_PRICE field adds nothing to the total.
                double lastPrice = double.NaN;
                if (companySnapshot != null)
                {
                    if (companySnapshot.ContainsKey("LAST_PRICE"))
                    {
                        lastPrice = companySnapshot["LAST_PRICE"].DoubleValue;
                    }
                }
                if (!double.IsNaN(lastPrice))
                {
                    totalPosValue += (position.Quantity * lastPrice);
                }
            }
            // Replaces the server's positionsValue with the quote-based figure.
            balance.PortfolioValue = (decimal)totalPosValue;


            decimal cashAmountInDirham = SeldaBexService.Instance.Portfolios.GetTotalCashBalanceInDirham(balance);
            balance.EquityValue = cashAmountInDirham + balance.PortfolioValue;

            return balance;
        }

        /// <summary>
        /// Returns "id-name", for example "101-Main", or null when no ID matches.
        /// </summary>
        public string GetProtfiolioName(string porfolioId)
        {
            foreach (cls_SeldaBexPortfolioInfo info in _Portfolios)
            {
                if (string.Equals(info.PortfolioID, porfolioId, StringComparison.OrdinalIgnoreCase))
                    return info.PortfolioID + "-" + info.PortfolioName;
            }
            return null;
        }

        /// <summary>
        /// Returns the cached list object of the first matching portfolio, or null when none
        /// matches.
        /// </summary>
        public List<cls_SeldaBexPositionInfo> GetPositions(string portfolioId)
        {
            foreach (cls_SeldaBexPortfolioInfo info in _Portfolios)
            {
                if (string.Equals(info.PortfolioID, portfolioId, StringComparison.OrdinalIgnoreCase))
                    return info.Positions;
            }
            return null;
        }

        /// <summary>
        /// Returns the cached balance object itself for the first matching ID, or null when none
        /// matches.
        /// </summary>
        public cls_SeldaBexAccountBalance GetAccountBalance(string portfolioId)
        {
            foreach (cls_SeldaBexPortfolioInfo info in _Portfolios)
            {
                if (string.Equals(info.PortfolioID, portfolioId, StringComparison.OrdinalIgnoreCase))
                    return info.AccountBalance;
            }
            return null;
        }
    }
}
