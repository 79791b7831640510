/*
 * Holds the session's paper-trading accounts with their positions, orders and transactions, built
 * from JSON payloads and read back through lookup methods. LoadAccounts must run first: it
 * replaces the account dictionary keyed by ID, sorts a copy by creation time and empties every
 * per-account sorted list. The other Load methods then index an existing account, store the parsed
 * dictionary on it and keep a sorted copy in the matching field. Positions, orders and
 * symbol-bound transactions are dropped while parsing when MarketsInfoService returns no company
 * info for their full symbol. Getters return copies, null, empty lists or sentinel numbers for
 * empty or unknown IDs, while the Load methods throw for an ID that LoadAccounts did not supply.
 */
namespace TickerChartLive.Services.Trading.PaperTrading
{
    using Common;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TickerChartLive.Services.Markets;
    using TickerChartLive_Properties;

    /// <summary>
    /// Each Load method replaces whole collections instead of editing them in place, so a list that
    /// a getter returned earlier keeps showing the old data.
    /// </summary>
    public class PaperTradingAccounts
    {
        /// <summary>
        /// Accounts keyed by the ID read from each entry's "id" field; each account object also
        /// carries its own Positions, Orders and Transactions dictionaries.
        /// </summary>
        private Dictionary<string, cls_PaperTradingAccountInfo> _accounts = new Dictionary<string, cls_PaperTradingAccountInfo>();
        /// <summary>
        /// Holds the same account objects as _accounts, ordered by CreatedAt ascending;
        /// GetFirstAccountID reads index 0.
        /// </summary>
        private List<cls_PaperTradingAccountInfo> _sortedAccounts = new List<cls_PaperTradingAccountInfo>();
        /// <summary>
        /// Per-account position lists sorted by CreatedAt. An account has an entry only after
        /// LoadPositions has run for it since the last LoadAccounts, which is how the getters tell
        /// "not loaded" (null) from "loaded but empty".
        /// </summary>
        private Dictionary<string, List<cls_PaperTradingPositionInfo>> _sortedPositions = new Dictionary<string, List<cls_PaperTradingPositionInfo>>();
        /// <summary>
        /// Per-account order lists sorted by CreatedAt, filled by LoadOrders; both LoadAccounts and
        /// LoadPositions clear all of them.
        /// </summary>
        private Dictionary<string, List<cls_PaperTradingOrderInfo>> _sortedOrders = new Dictionary<string, List<cls_PaperTradingOrderInfo>>();
        /// <summary>
        /// Per-account transaction lists sorted by TransactionDate, filled by LoadTransactions and
        /// cleared by LoadAccounts.
        /// </summary>
        private Dictionary<string, List<cls_PaperTradingAccountTransactions>> _sortedTransactions = new Dictionary<string, List<cls_PaperTradingAccountTransactions>>();

        public int Count
        {
            get { return _accounts.Count; }
        }

        /// <summary>
        /// Returns the dictionary's live Values view, not a copy; after LoadAccounts or Dispose
        /// swap in a new dictionary, a view taken earlier still reflects the old one.
        /// </summary>
        public System.Collections.ICollection ListAccounts
        {
            get { return _accounts.Values; }
        }

        #region Loading methods

        public void LoadAccounts(JToken jsonAccounts)
        {
            // Expects the account array under "items". A repeated account ID throws from
            // Dictionary.Add inside ParseAccounts, and because nothing is assigned until parsing
            // returns, every field then keeps its previous content.
            _accounts = ParseAccounts(jsonAccounts["items"]);
            _sortedAccounts = new List<cls_PaperTradingAccountInfo>(_accounts.Values);
            // List.Sort is not stable, so accounts with equal CreatedAt can come out in either
            // order.
            _sortedAccounts.Sort((p, q) => { return p.CreatedAt.CompareTo(q.CreatedAt); });

            // The per-account lists belong to the previous account set, so they are discarded;
            // positions, orders and transactions must be loaded again for each account.
            _sortedPositions = new Dictionary<string, List<cls_PaperTradingPositionInfo>>();
            _sortedOrders = new Dictionary<string, List<cls_PaperTradingOrderInfo>>();
            _sortedTransactions = new Dictionary<string, List<cls_PaperTradingAccountTransactions>>();
        }

        public void LoadPositions(string accountID, JToken jsonPositions)
        {
            // Indexes _accounts directly, so an ID that LoadAccounts did not supply throws
            // KeyNotFoundException.
            _accounts[accountID].Positions = ParsePositions(jsonPositions);

            _sortedPositions[accountID] = new List<cls_PaperTradingPositionInfo>(_accounts[accountID].Positions.Values);
            _sortedPositions[accountID].Sort((p, q) => { return p.CreatedAt.CompareTo(q.CreatedAt); });
            // Discards the sorted orders of every account, not only this one. GetSortedOrders and
            // GetSortedActiveOrders therefore return null until LoadOrders runs again, so
            // LoadOrders has to follow LoadPositions.
            _sortedOrders = new Dictionary<string, List<cls_PaperTradingOrderInfo>>();
        }

        public void LoadOrders(string accountID, JToken jsonOrders)
        {
            // Same precondition as LoadPositions: the account must already exist. The account's
            // Orders dictionary is keyed by order ID.
            _accounts[accountID].Orders = ParseOrders(jsonOrders);

            _sortedOrders[accountID] = new List<cls_PaperTradingOrderInfo>(_accounts[accountID].Orders.Values);
            _sortedOrders[accountID].Sort((p, q) => { return p.CreatedAt.CompareTo(q.CreatedAt); });
        }

        // Parces json data of a list of Accounts
        private Dictionary<string, cls_PaperTradingAccountInfo> ParseAccounts(JToken jsonAccounts)
        {
            // Walks the JSON array by index; each element yields one account keyed by its ID, and
            // Add throws on a repeated ID.
            Dictionary<string, cls_PaperTradingAccountInfo> newAccounts = new Dictionary<string, cls_PaperTradingAccountInfo>();

            for (int i = 0; i < jsonAccounts.Count(); i++)
            {
                cls_PaperTradingAccountInfo newAccount = new cls_PaperTradingAccountInfo();
                newAccount.ID = ConversionUtils.ToString(jsonAccounts[i]["id"]);                                        
                newAccount.Name = ConversionUtils.ToString(jsonAccounts[i]["name"]);                                    
                newAccount.Currency = ConversionUtils.ToString(jsonAccounts[i]["currency"]);                            
                newAccount.Capital = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonAccounts[i]["capital"]));       
                newAccount.Commission = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonAccounts[i]["commission"]));  
                newAccount.PurchasePower = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonAccounts[i]["purchase_power"])); 
                // The two timestamps use different format constants: RequestDateFormat for
                // created_at and AccountFormat for updated_at.
                newAccount.CreatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonAccounts[i]["created_at"]), DateFormat.RequestDateFormat);       
                newAccount.UpdatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonAccounts[i]["updated_at"]), DateFormat.AccountFormat);         
                // notification_alert is read as an array; its entries fill the account's alert
                // methods object.
                newAccount.AlertMethods = ParseAlertMethods(jsonAccounts[i]["notification_alert"]);

                newAccounts.Add(newAccount.ID, newAccount);
            }
            return newAccounts;
        }

        /// <summary>
        /// Each entry's type must name an AlertMethodType member, otherwise Enum.Parse throws
        /// ArgumentException. A later entry of the same type replaces the method object made by an
        /// earlier one.
        /// </summary>
        private static clsAlertMethods ParseAlertMethods(JToken notificationData)
        {
            clsAlertMethods alertMethods = new clsAlertMethods();

            for (int i = 0; i < notificationData.Count(); i++)
            {
                string methodTypeData = ConversionUtils.ToString(notificationData[i]["type"]);
                AlertMethodType methodType = (AlertMethodType)Enum.Parse(typeof(AlertMethodType), methodTypeData);

                string paramData = ConversionUtils.ToString(notificationData[i]["param"]);

                // Inside the switch, continue moves straight to the next entry of the for loop.
                switch (methodType)
                {
                    case AlertMethodType.Application:
                        alertMethods.Application_Method = new clsAlertMethodParam_APP();

                        // The param holds two values joined by '-': "true-3" sets ShowPopUp from
                        // "true" and Alert to 3, while "true-" gives Alert 0. Any other part count
                        // leaves both at their defaults.
                        var appParams = paramData.Split('-');
                        if (appParams.Length == 2)
                        {
                            alertMethods.Application_Method.ShowPopUp = ConversionUtils.ToBoolean(appParams[0]);
                            alertMethods.Application_Method.Alert = string.IsNullOrEmpty(appParams[1]) ? 0 : ConversionUtils.ToInt(appParams[1]);
                        }
                        continue;

                    case AlertMethodType.EMAIL:
                        alertMethods.Email_Method = new clsAlertMethodParam_EMAIL();

                        alertMethods.Email_Method.Email = paramData;
                        continue;

                    case AlertMethodType.SMS:
                        alertMethods.SMS_Method = new clsAlertMethodParam_SMS();

                        // Expects "code-number": the part before the first '-' becomes the country
                        // code and the next part the number. With no '-', the second index is out
                        // of range and throws; parts after the second are ignored.
                        var smsParams = paramData.Split('-');
                        alertMethods.SMS_Method.CountryCode = smsParams[0];
                        alertMethods.SMS_Method.MobileNumber = smsParams[1];
                        continue;

                    case AlertMethodType.MOBILE:
                        // Mobile entries carry no parameters; only the presence of the method
                        // object is recorded.
                        alertMethods.Mobile_Method = new clsAlertMethodParam_MOBILE();
                        continue;

                    // Enum members not handled above are parsed but otherwise ignored.
                    default:
                        continue;
                }
            }
            return alertMethods;
        }

        // Parces json data of a list of Positions
        private Dictionary<string, cls_PaperTradingPositionInfo> ParsePositions(JToken jsonPositions)
        {
            // Keyed by the full symbol "SYMBOL.MARKET": symbol "ABC" with market "XY" gives
            // "ABC.XY". Two kept positions with the same pair throw from Add.
            Dictionary<string, cls_PaperTradingPositionInfo> newPositions = new Dictionary<string, cls_PaperTradingPositionInfo>();

            for (int i = 0; i < jsonPositions.Count(); i++)
            {
                cls_PaperTradingPositionInfo newPosition = new cls_PaperTradingPositionInfo();
                newPosition.ID = ConversionUtils.ToString(jsonPositions[i]["id"]);     
                newPosition.MarketAbrv = ConversionUtils.ToString(jsonPositions[i]["market_abrv"]);
                newPosition.Symbol = ConversionUtils.ToString(jsonPositions[i]["symbol"]);
                newPosition.FullSymbol = string.Format("{0}.{1}", newPosition.Symbol, newPosition.MarketAbrv);                                       
                newPosition.AveragePrice = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonPositions[i]["average_price"]));        
                newPosition.Quantity = ConversionUtils.ToInt(ConversionUtils.ToString(jsonPositions[i]["quantity"]));       
                newPosition.CreatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonPositions[i]["created_at"]), DateFormat.RequestDateFormat);    
                newPosition.UpdatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonPositions[i]["updated_at"]), DateFormat.RequestDateFormat);    
                newPosition.FreeQuantity = ConversionUtils.ToInt(ConversionUtils.ToString(jsonPositions[i]["free_quantity"]));
                newPosition.AccountID = ConversionUtils.ToString(jsonPositions[i]["account_id"]);
                // The lookup uses the full symbol built above, so symbol and market must both
                // match what MarketsInfoService knows.
                if (MarketsInfoService.Instance.GetCompanyInfo(newPosition.FullSymbol) != null) // Do not add position of symbols that are not served
                    newPositions.Add(newPosition.FullSymbol, newPosition);
            }
            return newPositions;
        }

        // Parces json data of a list of Orders
        private Dictionary<string, cls_PaperTradingOrderInfo> ParseOrders(JToken jsonOrders)
        {
            // Keyed by order ID. The basic fields are read for every entry, but the remaining
            // fields are read, and the order is kept, only when its symbol passes the company-info
            // check.
            Dictionary<string, cls_PaperTradingOrderInfo> newOrders = new Dictionary<string, cls_PaperTradingOrderInfo>();

            for (int i = 0; i < jsonOrders.Count(); i++)
            {
                cls_PaperTradingOrderInfo newOrder = new cls_PaperTradingOrderInfo();
                newOrder.ID = ConversionUtils.ToString(jsonOrders[i]["id"]);                                        
                newOrder.MarketAbrv = ConversionUtils.ToString(jsonOrders[i]["market_abrv"]);                             
                newOrder.Symbol = ConversionUtils.ToString(jsonOrders[i]["symbol"]);                                      
                newOrder.Quantity = ConversionUtils.ToInt(ConversionUtils.ToString(jsonOrders[i]["quantity"]));                    
                newOrder.Price = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonOrders[i]["price"]));                       
                newOrder.Commission = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonOrders[i]["commission"]));                 
                newOrder.CommissionAmount = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonOrders[i]["commission_amount"])); 
                // Side is parsed before the symbol check, so an unknown side value throws even for
                // an order that would then be dropped.
                newOrder.Side = (PaperTradingOrderSide)Enum.Parse(typeof(PaperTradingOrderSide), ConversionUtils.ToString(jsonOrders[i]["side"]));
                // FullSymbol is read from the order object, on which only the symbol, market and
                // numeric fields have been set at this point.
                if (MarketsInfoService.Instance.GetCompanyInfo(newOrder.FullSymbol) != null) // Do not add orders of symbols that are not served
                {
                    // Optional fields (expiration, execution price and date, stop and take-profit)
                    // are assigned only when their text is non-empty, so absent values keep the
                    // property defaults.
                    string expirationDate = ConversionUtils.ToString(jsonOrders[i]["expiration_date"]);                     
                    if (!String.IsNullOrEmpty(expirationDate))
                        newOrder.ExpirationDate = ConversionUtils.ParseExactToDateTime(expirationDate, DateFormat.RequestDateFormat);                                 
                    newOrder.Status = (PaperTradingOrderStatus)Enum.Parse(typeof(PaperTradingOrderStatus), ConversionUtils.ToString(jsonOrders[i]["status"]));                                   
                    string executionPrice = ConversionUtils.ToString(jsonOrders[i]["execution_price"]);                   
                    if (!string.IsNullOrEmpty(executionPrice))
                        newOrder.ExecutionPrice = ConversionUtils.ToDouble(executionPrice);                                      
                    string executionDate = ConversionUtils.ToString(jsonOrders[i]["execution_date"]);                      
                    if (!string.IsNullOrEmpty(executionDate))
                        newOrder.ExecutionDate = ConversionUtils.ParseExactToDateTime(executionDate, DateFormat.RequestDateFormat);                          
                    // Orders read created_on and updated_on, while accounts and positions read
                    // created_at and updated_at.
                    newOrder.CreatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonOrders[i]["created_on"]), DateFormat.RequestDateFormat);      
                    newOrder.UpdatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonOrders[i]["updated_on"]), DateFormat.RequestDateFormat);      
                    // order_type must name a PaperTradingOrderType member or Enum.Parse throws.
                    newOrder.Type = (PaperTradingOrderType)Enum.Parse(typeof(PaperTradingOrderType), ConversionUtils.ToString(jsonOrders[i]["order_type"]));                                         
                    string stopPrice = ConversionUtils.ToString(jsonOrders[i]["stop_price"]);                              
                    if (!string.IsNullOrEmpty(stopPrice))
                        newOrder.StopPrice = ConversionUtils.ToDouble(stopPrice);                                                
                    string takeProfitPrice = ConversionUtils.ToString(jsonOrders[i]["take_profit"]);                       
                    if (!string.IsNullOrEmpty(takeProfitPrice))
                        newOrder.TakeProfitPrice = ConversionUtils.ToDouble(takeProfitPrice);                                    
                    newOrder.AccountID = ConversionUtils.ToString(jsonOrders[i]["account_id"]);
                    newOrders.Add(newOrder.ID, newOrder);
                }
            }

            return newOrders;
        }

        public void Dispose()
        {
            // Everything is replaced with empty collections, not null, so getters called
            // afterwards behave as before any load: null for lists, empty symbol lists and
            // sentinel numbers.
            _accounts = new Dictionary<string, cls_PaperTradingAccountInfo>();
            _sortedAccounts = new List<cls_PaperTradingAccountInfo>();

            _sortedPositions = new Dictionary<string, List<cls_PaperTradingPositionInfo>>();
            _sortedOrders = new Dictionary<string, List<cls_PaperTradingOrderInfo>>();
            _sortedTransactions = new Dictionary<string, List<cls_PaperTradingAccountTransactions>>();
        }

        #endregion

        #region Getter methods

        // Gets the name of the account with the specified ID
        public string GetName(string accountID)
        {
            // Joins ID and name with an underscore: ID "12" and name "Main" give "12_Main". The
            // result is null when the account is unknown.
            cls_PaperTradingAccountInfo accountInfo = GetAccountInfo(accountID);
            if (accountInfo == null)
                return null;

            return accountInfo.ID + "_" + accountInfo.Name;
        }

        // Gets the capital of the account with the specified ID
        public double GetCapital(string accountID)
        {
            cls_PaperTradingAccountInfo accountInfo = GetAccountInfo(accountID);
            // NaN marks an unknown account here, whereas GetPurchasePower and GetCommissionPct
            // return 0 in the same case.
            if (accountInfo == null)
                return double.NaN;

            return accountInfo.Capital;
        }

        // Gets the currency of the account with the specified ID
        public string GetCurrency(string accountID)
        {
            cls_PaperTradingAccountInfo accountInfo = GetAccountInfo(accountID);
            if (accountInfo == null)
                return null;

            return accountInfo.Currency;
        }

        // Gets the market of the account with the specified ID
        public string GetAccountMarket(string accountID)
        {
            if (GetAccountInfo(accountID) == null)
                return null;

            // The stored currency text must name a PaperTradingCurrencyType member or Enum.Parse
            // throws. The check above makes sure the account exists before GetCurrency reads it.
            cls_CurrencyInfo currencyInfo = PaperTradingService.Instance.GetCurrentCurrency((PaperTradingCurrencyType)Enum.Parse(typeof(PaperTradingCurrencyType), GetCurrency(accountID)));
            // Null when the service has no current currency info for that type.
            if (currencyInfo == null)
                return null;

            return currencyInfo.MarketAbrv;
        }

        // Gets the list of the symbols of the positions of the account with the specified ID
        public List<string> GetSymbols(string accountID)
        {
            // Reads the account's Positions dictionary, so the symbols are full symbols in
            // dictionary order, not sorted. An unknown account or unloaded positions give an empty
            // list, not null.
            Dictionary<string, cls_PaperTradingPositionInfo> positions = GetPositions(accountID);
            if (positions == null)
                return new List<string>();

            return new List<string>(positions.Keys);
        }

        // Gets the ID of the first account of the list
        public string GetFirstAccountID()
        {
            // Because _sortedAccounts is ordered by CreatedAt, this is the earliest-created
            // account.
            if (_sortedAccounts.Count == 0)
                return null;

            return _sortedAccounts[0].ID;
        }

        // Gets the portfolio totals of the account with the specified ID
        public cls_PaperTradingAccountTotals GetPaperTradingAccountTotals(string accountID)
        {
            // Null when positions have not been loaded for the account since the last
            // LoadAccounts.
            List<cls_PaperTradingPositionInfo> positions = GetSortedPositions(accountID);
            if (positions == null)
                return null;

            cls_PaperTradingAccountTotals totalsInfo = new cls_PaperTradingAccountTotals();
            foreach (cls_PaperTradingPositionInfo position in positions)
            {
                // Cost is quantity times average price: 100 units at 25.5 give 2550, which is
                // added to TotalCost. CurrentValue is summed as stored on each position.
                double positionCost = position.Quantity * position.AveragePrice;

                totalsInfo.TotalCost += positionCost;
                totalsInfo.TotalCurrentValue += position.CurrentValue;
            }

            return totalsInfo;
        }

        // Gets the purchase power of the account with the specified ID
        public double GetPurchasePower(string accountID)
        {
            cls_PaperTradingAccountInfo accountInfo = GetAccountInfo(accountID);
            if (accountInfo == null)
                return 0;

            return accountInfo.PurchasePower;
        }

        // Gets the free quantity of the position with the specified symbol
        public double GetFreeQuantity(string accountID, string fullSymbol)
        {
            // Returns 0 both for an unknown account and for a symbol with no position.
            cls_PaperTradingPositionInfo positionData = GetPositionInfoBySymbol(accountID, fullSymbol);
            if (positionData == null)
                return 0;

            return positionData.FreeQuantity;
        }

        // Gets the commission percentage of the account with the specified ID
        public double GetCommissionPct(string accountID)
        {
            cls_PaperTradingAccountInfo accountInfo = GetAccountInfo(accountID);
            if (accountInfo == null)
                return 0;
            

           return accountInfo.Commission;
        }

        // Gets account info by its id
        public cls_PaperTradingAccountInfo GetAccountInfo(string accountID)
        {
            // A null, empty or unknown ID all give null, which keeps the getters built on this
            // method from throwing.
            if (string.IsNullOrEmpty(accountID))
                return null;
            if (!_accounts.ContainsKey(accountID))
                return null;

            return _accounts[accountID];
        }

        // Gets the sorted list of positions of the account with the specified ID
        public List<cls_PaperTradingPositionInfo> GetSortedPositions(string accountID)
        {
            if (string.IsNullOrEmpty(accountID))
                return null;

            // Returns a copy of the sorted list, so callers can reorder or trim it without
            // changing the stored order; the position objects themselves are shared.
            if (_sortedPositions.ContainsKey(accountID))
                return new List<cls_PaperTradingPositionInfo>(_sortedPositions[accountID]);

            return null;
        }

        // Gets the sorted list of positions of the account with the specified ID for the specified symbol            
        public List<cls_PaperTradingPositionInfo> GetSortedPositionsForSymbol(string accountID, string symbol)
        {
            // Returns null when positions are not loaded, otherwise the positions whose full
            // symbol equals symbol. Because positions are keyed by full symbol, the list holds at
            // most one entry.
            if (string.IsNullOrEmpty(accountID))
                return null;

            if (!_sortedPositions.ContainsKey(accountID))
                return null;

            List<cls_PaperTradingPositionInfo> sortedPositions = new List<cls_PaperTradingPositionInfo>();
            // symbol must be in the full "SYMBOL.MARKET" form; the comparison is an ordinal string
            // equality.
            foreach (cls_PaperTradingPositionInfo position in _sortedPositions[accountID])
            {
                if (symbol != position.FullSymbol)
                    continue;

                sortedPositions.Add(position);
            }

            return sortedPositions;
        }

        // Gets the list of the account positions
        private Dictionary<string, cls_PaperTradingPositionInfo> GetPositions(string accountID)
        {
            // Returns the account's own dictionary, not a copy; only this class reads it.
            cls_PaperTradingAccountInfo accountInfo = GetAccountInfo(accountID);
            if (accountInfo == null)
                return null;

            return accountInfo.Positions;
        }

        // Gets position info by its symbol
        public cls_PaperTradingPositionInfo GetPositionInfoBySymbol(string accountID, string fullSymbol)
        {
            Dictionary<string, cls_PaperTradingPositionInfo> positions = GetPositions(accountID);
            if (positions == null)
                return null;
            // ContainsKey throws ArgumentNullException when fullSymbol is null.
            if (!positions.ContainsKey(fullSymbol))
                return null;

            return positions[fullSymbol];
        }

        // Gets the sorted list of orders of the account with the specified ID
        public List<cls_PaperTradingOrderInfo> GetSortedOrders(string accountID)
        {
            if (string.IsNullOrEmpty(accountID))
                return null;

            // Returns a copy, so callers cannot change the stored creation order.
            if (_sortedOrders.ContainsKey(accountID))
                return new List<cls_PaperTradingOrderInfo>(_sortedOrders[accountID]);

            return null;
        }

        // Gets the sorted list of all the active orders placed in the account
        public List<cls_PaperTradingOrderInfo> GetSortedActiveOrders(string accountID, string symbol)
        {
            if (string.IsNullOrEmpty(accountID))
                return null;

            // Returns null when orders are not loaded for the account, otherwise the ACTIVE orders
            // whose full symbol equals symbol, in creation order, which may be an empty list.
            List<cls_PaperTradingOrderInfo> activeOrders = new List<cls_PaperTradingOrderInfo>();
            if (_sortedOrders.ContainsKey(accountID))
            {
                // Iterates a snapshot copy of the stored list rather than the list itself.
                foreach (cls_PaperTradingOrderInfo order in new List<cls_PaperTradingOrderInfo>(_sortedOrders[accountID]))
                {
                    if (order.Status == PaperTradingOrderStatus.ACTIVE && order.FullSymbol == symbol)
                        activeOrders.Add(order);
                }
                return activeOrders;
            }

            return null;
        }

        // Gets the sorted list of all the transactions associated with the account
        public List<cls_PaperTradingAccountTransactions> GetSortedTransaction(string accountID, string symbol)
        {
            if (string.IsNullOrEmpty(accountID))
                return null;

            // Transactions without a symbol never match, so only symbol-bound transactions come
            // back, in date order; the result is null when transactions are not loaded.
            List<cls_PaperTradingAccountTransactions> transactions = new List<cls_PaperTradingAccountTransactions>();
            if (_sortedTransactions.ContainsKey(accountID))
            {
                foreach (cls_PaperTradingAccountTransactions transaction in new List<cls_PaperTradingAccountTransactions>(_sortedTransactions[accountID]))
                {
                    if (!string.IsNullOrEmpty(transaction.Symbol) && transaction.FullSymbol == symbol)
                        transactions.Add(transaction);
                }
                return transactions;
            }

            return null;
        }

        // Parces order details
        public cls_PaperTradingOrderDetailsInfo ParseOrderDetails(JToken jsonOrderDetails)
        {
            // Reads the order itself from the "items" object and its action list from "Items".
            // JObject key lookup is case-sensitive, so these are two separate entries of the
            // payload.
            cls_PaperTradingOrderDetailsInfo orderDetailsInfo = new cls_PaperTradingOrderDetailsInfo();

            JToken jsonBasicInfo = jsonOrderDetails["items"];
            // The ID here is an int read through JToken.ToString, so a missing "id" makes the
            // indexer return null and the call throw NullReferenceException.
            orderDetailsInfo.OrderID = ConversionUtils.ToInt(jsonBasicInfo["id"].ToString());
            orderDetailsInfo.MarketAbrv = ConversionUtils.ToString(jsonBasicInfo["market_abrv"]);
            orderDetailsInfo.Symbol = ConversionUtils.ToString(jsonBasicInfo["symbol"]);
            orderDetailsInfo.OriginalQuantity = ConversionUtils.ToInt(ConversionUtils.ToString(jsonBasicInfo["quantity"]));
            // Price and total commission are decimals here, while ParseOrders stores these values
            // as doubles.
            orderDetailsInfo.Price = ConversionUtils.ToDecimal(ConversionUtils.ToString(jsonBasicInfo["price"]));
            orderDetailsInfo.Commission = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonBasicInfo["commission"]));
            orderDetailsInfo.TotalCommission = ConversionUtils.ToDecimal(ConversionUtils.ToString(jsonBasicInfo["commission_amount"]));
            orderDetailsInfo.OrderSide = (PaperTradingOrderSide)Enum.Parse(typeof(PaperTradingOrderSide), ConversionUtils.ToString(jsonBasicInfo["side"]));
            orderDetailsInfo.OrderStatus = (PaperTradingOrderStatus)Enum.Parse(typeof(PaperTradingOrderStatus), ConversionUtils.ToString(jsonBasicInfo["status"]));
            orderDetailsInfo.OrderType = (PaperTradingOrderType)Enum.Parse(typeof(PaperTradingOrderType), ConversionUtils.ToString(jsonBasicInfo["order_type"]));

            string executionPrice = ConversionUtils.ToString(jsonBasicInfo["execution_price"]);
            if (!string.IsNullOrEmpty(executionPrice))
                orderDetailsInfo.ExecutionPrice = ConversionUtils.ToDouble(executionPrice);

            string stopPrice = ConversionUtils.ToString(jsonBasicInfo["stop_price"]);
            if (!string.IsNullOrEmpty(stopPrice))
                orderDetailsInfo.StopPrice = ConversionUtils.ToDouble(stopPrice);

            string takeProfit = ConversionUtils.ToString(jsonBasicInfo["take_profit"]);
            if (!string.IsNullOrEmpty(takeProfit))
                orderDetailsInfo.TakeProfit = ConversionUtils.ToDouble(takeProfit);

            string placedDate = ConversionUtils.ToString(jsonBasicInfo["created_on"]);
            if (!string.IsNullOrEmpty(placedDate))
                orderDetailsInfo.PlacedDate = ConversionUtils.ParseExactToDateTime(placedDate, DateFormat.RequestDateFormat);

            string submitDate = ConversionUtils.ToString(jsonBasicInfo["updated_on"]);
            if (!string.IsNullOrEmpty(submitDate))
                orderDetailsInfo.SubmitDate = ConversionUtils.ParseExactToDateTime(submitDate, DateFormat.AccountFormat);

            string orderExpiry = ConversionUtils.ToString(jsonBasicInfo["expiration_date"]);
            if (!string.IsNullOrEmpty(orderExpiry))
                orderDetailsInfo.OrderExpiry = ConversionUtils.ParseExactToDateTime(orderExpiry, DateFormat.RequestDateFormat);

            // TotalValue is computed by the service from the side, the details' OrderValue and the
            // total commission, so it must stay after the assignments above.
            orderDetailsInfo.TotalValue = PaperTradingService.Instance.GetOrderTotalValue(orderDetailsInfo.OrderSide,
                                                                                           orderDetailsInfo.OrderValue,
                                                                                           orderDetailsInfo.TotalCommission);
            
            // Parce the details of the associated actions
            JToken associatedActionsTypes = jsonOrderDetails["Items"];

            // SortedList keeps the actions in ascending action-ID order whatever the payload order
            // is; a repeated ID throws from Add.
            orderDetailsInfo.OrderActions = new SortedList<int, cls_PaperTradingOrderActionInfo>();
            for (int i = 0; i < associatedActionsTypes.Count(); i++)
            {
                cls_PaperTradingOrderActionInfo orderActionInfo = new cls_PaperTradingOrderActionInfo();
                orderActionInfo.ActionId = ConversionUtils.ToInt(ConversionUtils.ToString(associatedActionsTypes[i]["id"]));
                // Action dates are parsed with ActionFormat, a third format constant.
                orderActionInfo.Date = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(associatedActionsTypes[i]["created_on"]), DateFormat.ActionFormat);
                orderActionInfo.ActionType = (PaperTradingActionType)Enum.Parse(typeof(PaperTradingActionType),
                                                                                 ConversionUtils.ToString(associatedActionsTypes[i]["type"]));
                orderDetailsInfo.OrderActions.Add(orderActionInfo.ActionId, orderActionInfo);
            }

            return orderDetailsInfo;
        }

        // Parse account transactions
        public Dictionary<int, cls_PaperTradingAccountTransactions> ParseAccountTransactions(JToken jsonAccountTransactions)
        {
            // Keyed by integer transaction ID; a repeated ID throws from Add.
            Dictionary<int, cls_PaperTradingAccountTransactions> accountTransactions = new Dictionary<int, cls_PaperTradingAccountTransactions>();

            for (int i = 0; i < jsonAccountTransactions.Count(); i++)
            {
                cls_PaperTradingAccountTransactions transactionInfo = new cls_PaperTradingAccountTransactions();
                transactionInfo.TransactionID = ConversionUtils.ToInt(ConversionUtils.ToString(jsonAccountTransactions[i]["id"]));
                transactionInfo.Symbol = ConversionUtils.ToString(jsonAccountTransactions[i]["symbol"]);
                transactionInfo.MarketAbrv = ConversionUtils.ToString(jsonAccountTransactions[i]["market_abrv"]);
                // Transactions without a symbol are always kept. Those with a symbol are kept only
                // if MarketsInfoService knows the full symbol, and skipped entries are not parsed
                // further.
                if (string.IsNullOrEmpty(transactionInfo.Symbol) || MarketsInfoService.Instance.GetCompanyInfo(transactionInfo.FullSymbol) != null)
                {
                    transactionInfo.TransactionValue = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonAccountTransactions[i]["transaction_value"]));
                    transactionInfo.OrderID = ConversionUtils.ToString(jsonAccountTransactions[i]["order_id"]);
                    // Quantity, price and order type are read only for transactions tied to an
                    // order; other transactions keep the defaults.
                    if (!string.IsNullOrEmpty(transactionInfo.OrderID))
                    {
                        transactionInfo.Quantity = ConversionUtils.ToInt(ConversionUtils.ToString(jsonAccountTransactions[i]["quantity"]));
                        transactionInfo.OrderPrice = ConversionUtils.ToDouble(ConversionUtils.ToString(jsonAccountTransactions[i]["price"]));
                        transactionInfo.OrderType = (PaperTradingOrderType)Enum.Parse(typeof(PaperTradingOrderType), ConversionUtils.ToString(jsonAccountTransactions[i]["order_type"]));
                    }
                    // transaction_type must name a PaperTradingAccountTransactionType member or
                    // Enum.Parse throws.
                    transactionInfo.AccountTransactionType = (PaperTradingAccountTransactionType)Enum.Parse(typeof(PaperTradingAccountTransactionType), ConversionUtils.ToString(jsonAccountTransactions[i]["transaction_type"]));
                    transactionInfo.TransactionDate = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jsonAccountTransactions[i]["created_at"]), DateFormat.RequestDateFormat);
                    accountTransactions.Add(transactionInfo.TransactionID, transactionInfo);
                }
            }

            return accountTransactions;
        }

        // Returns order by id
        public cls_PaperTradingOrderInfo GetOrder(string orderId)
        {
            // Searches every account's Orders dictionary for the ID and returns the first hit, so
            // the cost grows with the number of accounts.
            foreach (var accountId in _accounts.Keys)
            {
                if (_accounts[accountId].Orders.ContainsKey(orderId))
                    return _accounts[accountId].Orders[orderId];
            }

            return null;
        }

        // Loads list of transactions
        public void LoadTransactions(string accountId, JToken jsonTransactions)
        {
            // Same precondition as the other Load methods. Unlike LoadPositions, it leaves the
            // sorted orders untouched.
            _accounts[accountId].Transactions = ParseAccountTransactions(jsonTransactions);

            _sortedTransactions[accountId] = new List<cls_PaperTradingAccountTransactions>(_accounts[accountId].Transactions.Values);
            // Ordered by TransactionDate rather than CreatedAt, and just as unstable for equal
            // dates.
            _sortedTransactions[accountId].Sort((x, y) => { return x.TransactionDate.CompareTo(y.TransactionDate); });
        }

        // Gets the sorted list of transactions for the account
        public List<cls_PaperTradingAccountTransactions> GetSortedTransactions(string accountId)
        {
            if (string.IsNullOrEmpty(accountId))
                return null;

            // Returns a copy; null means transactions have not been loaded for this account since
            // the last LoadAccounts.
            if (_sortedTransactions.ContainsKey(accountId))
                return new List<cls_PaperTradingAccountTransactions>(_sortedTransactions[accountId]);

            return null;
        }

        #endregion
    }
}
