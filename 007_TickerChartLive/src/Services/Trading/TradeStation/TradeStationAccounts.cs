/*
 * Keeps an in-memory picture of brokerage accounts, balances, positions, open orders and available
 * exchanges, and answers per-account queries from it. Callers replace each data set wholesale
 * through the Load methods. LoadAccounts must run first, because LoadPositions and LoadOrders
 * build their sorted per-account lists, and add empty entries, only for accounts already loaded.
 * The quantity helpers combine a position with that account's active orders, using the status
 * classifiers at the end of the class. Dispose swaps every collection for an empty one, so later
 * queries see an empty state rather than nulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationAccounts
    {
        // key = AccountID
        Dictionary<string, TradeStationAccountInfo> accounts;
        /// <summary>
        /// Same account records as the accounts dictionary, ordered by Name; GetFirstAccountName
        /// reads its first entry.
        /// </summary>
        List<TradeStationAccountInfo> sortedAccountList;

        // key = AccountID
        Dictionary<string, TradeStationAccountBalanceInfo> balances;

        // key = AccountID,  key2 = Symbol
        Dictionary<string, Dictionary<string, TradeStationPositionInfo>> positions;
        /// <summary>
        /// Per account, that account's positions ordered by their Key; rebuilt on every
        /// LoadPositions call.
        /// </summary>
        Dictionary<string, List<TradeStationPositionInfo>> sortedPositions;

        // key = AccountID
        Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>> orders;
        /// <summary>
        /// Per account, that account's orders ordered by OrderID; rebuilt on every LoadOrders call
        /// and read directly by the quantity helpers.
        /// </summary>
        Dictionary<string, List<TradeStationMyOrderInfo>> sortedOrders;

        /// <summary>
        /// Keyed by exchange key; LoadAvailableExchanges compares against these keys to decide
        /// whether to report a change.
        /// </summary>
        Dictionary<string, TradeStationAvailableExchangeInfo> availableExchanges;

        public TradeStationAccounts()
        {
            accounts = new Dictionary<string, TradeStationAccountInfo>();
            sortedAccountList = new List<TradeStationAccountInfo>();
            balances = new Dictionary<string, TradeStationAccountBalanceInfo>();
            positions = new Dictionary<string, Dictionary<string, TradeStationPositionInfo>>();
            sortedPositions = new Dictionary<string, List<TradeStationPositionInfo>>();
            orders = new Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>>();
            sortedOrders = new Dictionary<string, List<TradeStationMyOrderInfo>>();
            availableExchanges = new Dictionary<string, TradeStationAvailableExchangeInfo>();
        }

        #region Public Methods

        public int Count
        {
            get
            {
                return accounts.Count;
            }
        }

        public System.Collections.ICollection ListAccounts
        {
            get { return accounts.Values; }
        }

        /// <summary>
        /// Takes the caller's dictionary as the live store, not a copy, and rebuilds the
        /// name-sorted list from it.
        /// </summary>
        public void LoadAccounts(Dictionary<string, TradeStationAccountInfo> accounts)
        {
            this.accounts = accounts;
            this.sortedAccountList = new List<TradeStationAccountInfo>(this.accounts.Values);
            this.sortedAccountList.Sort(delegate(TradeStationAccountInfo p, TradeStationAccountInfo q) { return p.Name.CompareTo(q.Name); });
        }

        public void LoadBalances(Dictionary<string, TradeStationAccountBalanceInfo> balances)
        {
            this.balances = balances;
        }

        /// <summary>
        /// The diff is taken against the stored positions before they are replaced, so the out list
        /// describes what this call changed. The passed dictionary becomes the store and gains an
        /// empty entry for every known account it lacks. Those added entries are then part of the
        /// stored set and take part in the next comparison.
        /// </summary>
        public void LoadPositions(Dictionary<string, Dictionary<string, TradeStationPositionInfo>> positions, out List<string> lstAccountsWithChangedPositions)
        {
            lstAccountsWithChangedPositions = GetAccountsWithChangedPositions(this.positions, positions);
            this.positions = positions;

            sortedPositions = new Dictionary<string, List<TradeStationPositionInfo>>();
            // Only accounts already loaded get a sorted list, so positions for an account not yet
            // passed to LoadAccounts are stored but never sorted.
            foreach (string account in this.accounts.Keys)
            {
                if (!this.positions.ContainsKey(account))
                {
                    this.positions.Add(account, new Dictionary<string, TradeStationPositionInfo>());
                }

                sortedPositions[account] = new List<TradeStationPositionInfo>(this.positions[account].Values);
                sortedPositions[account].Sort(delegate(TradeStationPositionInfo p, TradeStationPositionInfo q) { return p.Key.CompareTo(q.Key); });
            }
        }

        /// <summary>
        /// Reports an account whose key exists on only one side, whose symbol count differs, or
        /// whose new symbols include one missing from the old side. Quantities are not compared.
        /// For example, old A:{X,Y} and new A:{X,Z} both hold 2 symbols, but Z is not in the old
        /// set, so A is reported. Old A:{X} and new A:{X} with a different quantity is not
        /// reported. Each account appears at most once: the first loop covers new-side keys and the
        /// second adds only old-only keys.
        /// </summary>
        private List<string> GetAccountsWithChangedPositions(Dictionary<string, Dictionary<string, TradeStationPositionInfo>> oldPositions, Dictionary<string, Dictionary<string, TradeStationPositionInfo>> newPositions)
        {
            List<string> accountsWithChangedPositions = new List<string>();

            // Make sure each account from the new list of positions exists in the old also
            foreach (KeyValuePair<string, Dictionary<string, TradeStationPositionInfo>> newpos in newPositions)
            {
                // Check if the account still exists
                if (!oldPositions.ContainsKey(newpos.Key))
                {
                    accountsWithChangedPositions.Add(newpos.Key);
                    continue;
                }

                // Now check the total number of positions
                Dictionary<string, TradeStationPositionInfo> oldPos = oldPositions[newpos.Key];
                Dictionary<string, TradeStationPositionInfo> newPos = newPositions[newpos.Key];
                if (oldPos.Count != newPos.Count)
                {
                    accountsWithChangedPositions.Add(newpos.Key);
                    continue;
                }

                // Now check each symbol from the new positions list
                bool isNew = false;
                // Equal counts plus every new symbol being present in the old set means the two
                // symbol sets are identical.
                foreach (string symbol in newPos.Keys)
                {
                    if (!oldPos.ContainsKey(symbol))
                    {
                        isNew = true;
                        break;
                    }
                }

                if (isNew)
                {
                    accountsWithChangedPositions.Add(newpos.Key);
                }
            }

            // Make sure each account from the old list of positions exists in the new also
            foreach (KeyValuePair<string, Dictionary<string, TradeStationPositionInfo>> pos in oldPositions)
            {
                // Check if the account still exists
                if (!newPositions.ContainsKey(pos.Key))
                {
                    accountsWithChangedPositions.Add(pos.Key);
                }
            }

            return accountsWithChangedPositions;
        }


        /// <summary>
        /// Same contract as LoadPositions without a change report: the passed dictionary is kept,
        /// gains empty entries for known accounts, and GetOrder relies on those entries existing.
        /// </summary>
        public void LoadOrders(Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>> orders)
        {
            this.orders = orders;

            sortedOrders = new Dictionary<string, List<TradeStationMyOrderInfo>>();
            foreach (string account in this.accounts.Keys)
            {
                if (!this.orders.ContainsKey(account))
                {
                    this.orders.Add(account, new Dictionary<string, TradeStationMyOrderInfo>());
                }

                sortedOrders[account] = new List<TradeStationMyOrderInfo>(this.orders[account].Values);
                sortedOrders[account].Sort(delegate(TradeStationMyOrderInfo p, TradeStationMyOrderInfo q) { return p.OrderID.CompareTo(q.OrderID); });
            }
        }

        /// <summary>
        /// Returns true only when the new set contains a key not seen before. Removals alone do not
        /// count: old {NASDAQ, NYSE} and new {NASDAQ} returns false. The new dictionary replaces
        /// the old one either way.
        /// </summary>
        public bool LoadAvailableExchanges(Dictionary<string, TradeStationAvailableExchangeInfo> result)
        {
            bool shouldUpdate = false;

            foreach (string key in result.Keys)
            {
                if (!this.availableExchanges.ContainsKey(key))
                {
                    shouldUpdate = true;
                }
            }

            this.availableExchanges = result;
            return shouldUpdate;
        }

        #endregion

        public void Dispose()
        {
            accounts = new Dictionary<string, TradeStationAccountInfo>();
            sortedAccountList = new List<TradeStationAccountInfo>();
            balances = new Dictionary<string, TradeStationAccountBalanceInfo>();
            positions = new Dictionary<string, Dictionary<string, TradeStationPositionInfo>>();
            sortedPositions = new Dictionary<string, List<TradeStationPositionInfo>>();
            orders = new Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>>();
            sortedOrders = new Dictionary<string, List<TradeStationMyOrderInfo>>();
            availableExchanges = new Dictionary<string, TradeStationAvailableExchangeInfo>();
        }

        public string GetName(string accountName)
        {
            TradeStationAccountInfo account = GetAccountInfo(accountName);
            if (account == null)
            {
                return null;
            }

            return account.Name;
        }

        public string GetAccountMarket(string accountName)
        {
            TradeStationAccountInfo account = GetAccountInfo(accountName);
            if (account == null)
            {
                return null;
            }

            // Every known account gets the same market value from BrokersController; only unknown
            // or empty names give null.
            return BrokersController.TraderAuthorizedMarketAbrv;
        }

        public List<string> GetSymbols(string accountName)
        {
            Dictionary<string, TradeStationPositionInfo> symbols = GetPositionsBySymbols(accountName);
            if (symbols == null)
            {
                return new List<string>();
            }

            return new List<string>(symbols.Keys);
        }

        public string GetFirstAccountName()
        {
            if (this.sortedAccountList.Count == 0)
            {
                return null;
            }
            else
            {
                return this.sortedAccountList[0].Name;
            }
        }

        public List<string> GetAccountsKeys()
        {
            // Reads each account record's Key property rather than the dictionary keys.
            return this.accounts.Values.Select(accountInfo => accountInfo.Key).ToList();
        }

        /// <summary>
        /// Needs a balances entry for the account whenever it is present in accounts, because the
        /// balance is indexed without a lookup check.
        /// </summary>
        public double GetPurchasePower(string accountName)
        {
            TradeStationAccountInfo account = GetAccountInfo(accountName);
            if (account == null)
            {
                return 0.0;
            }

            return this.balances[accountName].RealTimeBuyingPower;
        }

        /// <summary>
        /// The order is searched across all loaded accounts by id alone. The id must be present,
        /// because the result is dereferenced directly.
        /// </summary>
        public int GetReminigQuantity(string accountName, string orderId)
        {
            TradeStationMyOrderInfo order = GetOrder(orderId);
            return order.QuantityLeft;
        }

        /// <summary>
        /// Zero when there is no position or it is long. For a short position, the result starts at
        /// its quantity and adds the remaining quantity of each active Buy order on the same
        /// symbol. For example, short 100 with one active Buy leaving 20 gives 120. The account
        /// must have a sortedOrders entry, which LoadOrders creates for every loaded account.
        /// </summary>
        public int GetBuyToCoverMaxQuantity(string accountName, string symbol)
        {
            TradeStationPositionInfo position = GetPositionInfoBySymbol(accountName, symbol);
            if (position == null)
            {
                return 0;
            }

            if (position.LongShort == TradeStationLongShort.Long)
            {
                return 0;
            }

            int maxQuantity = position.Quantity;

            List<TradeStationMyOrderInfo> orders = this.sortedOrders[accountName];
            foreach (TradeStationMyOrderInfo order in orders)
            {
                if (order.Symbol != position.Symbol)
                {
                    continue;
                }
                if (order.Action != TradeStationOrderAction.Buy)
                {
                    continue;
                }
                if (!IsActiveOrder(order.Status))
                {
                    continue;
                }

                if (order.Action == TradeStationOrderAction.Buy || order.Action == TradeStationOrderAction.BuyToCover)
                {
                    maxQuantity += order.QuantityLeft;
                }
                else
                {
                    maxQuantity -= order.QuantityLeft;
                }
            }

            return maxQuantity;
        }

        /// <summary>
        /// Starts from the position quantity, subtracts active Sell orders and adds active Buy
        /// orders on the same symbol; other actions leave it unchanged. When an order's
        /// QuantityLeft is 0, its full Quantity is used instead. For example, a position of 100
        /// with an active Sell leaving 30 and another active Sell with nothing left but Quantity 50
        /// gives 100 - 30 - 50 = 20.
        /// </summary>
        public int GetFreeQuantity(string accountName, string fullSymbol)
        {
            TradeStationPositionInfo position = GetPositionInfoBySymbol(accountName, fullSymbol);
            if (position == null)
            {
                return 0;
            }

            int freeQuantity = position.Quantity;
            // Without loaded orders for the account, the whole position counts as free.
            if (!sortedOrders.ContainsKey(accountName))
            {
                return freeQuantity;
            }

            List<TradeStationMyOrderInfo> orders = this.sortedOrders[accountName];
            foreach (TradeStationMyOrderInfo order in orders)
            {
                if (order.Symbol != position.Symbol)
                {
                    continue;
                }
                if (!IsActiveOrder(order.Status))
                {
                    continue;
                }

                if (order.Action == TradeStationOrderAction.Sell)
                {
                    freeQuantity -= order.QuantityLeft != 0 ? order.QuantityLeft : order.Quantity;
                }
                else if (order.Action == TradeStationOrderAction.Buy)
                {
                    freeQuantity += (order.QuantityLeft != 0 ? order.QuantityLeft : order.Quantity);
                }
            }

            return freeQuantity;
        }

        public double GetCommission(string accountName)
        {
            TradeStationAccountInfo account = GetAccountInfo(accountName);
            if (account == null)
            {
                return 0.0;
            }

            // Like GetPurchasePower, this expects a balances entry for every known account.
            return this.balances[accountName].Commission;
        }

        /// <summary>
        /// True as soon as any account's position dictionary holds the symbol key, whatever the
        /// quantity.
        /// </summary>
        public bool DoesThisCompanyHaveAPosition(string symbol)
        {
            foreach (string account in this.positions.Keys)
            {
                if (this.positions[account].ContainsKey(symbol))
                {
                    return true;
                }
            }

            return false;
        }

        public TradeStationAccountInfo GetAccountInfo(string accountName)
        {
            if (String.IsNullOrEmpty(accountName))
            {
                return null;
            }

            if (!accounts.ContainsKey(accountName))
            {
                return null;
            }

            return accounts[accountName];
        }

        public TradeStationAccountBalanceInfo GetAccountBalanceInfo(string accountName)
        {
            if (String.IsNullOrEmpty(accountName))
            {
                return null;
            }

            if (!balances.ContainsKey(accountName))
            {
                return null;
            }

            return balances[accountName];
        }

        public List<TradeStationPositionInfo> GetSortedPositions(string accountName)
        {
            if (String.IsNullOrEmpty(accountName))
            {
                return null;
            }

            if (this.sortedPositions.ContainsKey(accountName))
            {
                // Returns a new list so callers can reorder or trim it without disturbing the
                // cached order; the position objects themselves are shared.
                return new List<TradeStationPositionInfo>(this.sortedPositions[accountName]);
            }

            return null;
        }

        /// <summary>
        /// Null both for an unknown account and for a known account with no position dictionary;
        /// GetSymbols turns that into an empty list.
        /// </summary>
        private Dictionary<string, TradeStationPositionInfo> GetPositionsBySymbols(string accountName)
        {
            if (GetAccountInfo(accountName) == null)
            {
                return null;
            }

            if (!positions.ContainsKey(accountName))
            {
                return null;
            }

            return positions[accountName];
        }

        public TradeStationPositionInfo GetPositionInfoBySymbol(string accountName, string fullSymbol)
        {
            Dictionary<string, TradeStationPositionInfo> symbols = GetPositionsBySymbols(accountName);
            if (symbols == null)
            {
                return null;
            }

            if (!symbols.ContainsKey(fullSymbol))
            {
                return null;
            }

            return symbols[fullSymbol];
        }

        public List<TradeStationMyOrderInfo> GetSortedOrders(string accountName)
        {
            if (String.IsNullOrEmpty(accountName))
            {
                return null;
            }

            if (this.sortedOrders.ContainsKey(accountName))
            {
                return new List<TradeStationMyOrderInfo>(this.sortedOrders[accountName]);
            }

            return null;

        }

        /// <summary>
        /// An account with loaded orders always gets a list, possibly empty, keeping ascending
        /// OrderID order. Null means an empty name or no loaded orders for that account.
        /// </summary>
        public List<TradeStationMyOrderInfo> GetSortedActiveOrders(string accountName, string symbol)
        {
            if (String.IsNullOrEmpty(accountName))
            {
                return null;
            }

            List<TradeStationMyOrderInfo> activeOrders = new List<TradeStationMyOrderInfo>();

            if (this.sortedOrders.ContainsKey(accountName))
            {
                List<TradeStationMyOrderInfo> orders = new List<TradeStationMyOrderInfo>(this.sortedOrders[accountName]);
                foreach (TradeStationMyOrderInfo order in orders)
                {
                    if (order.Symbol == symbol && IsActiveOrder(order.Status))
                    {
                        activeOrders.Add(order);
                    }
                }

                return activeOrders;
            }

            return null;
        }

        /// <summary>
        /// Indexes orders for every account key, so LoadOrders must have run after the latest
        /// LoadAccounts; otherwise a missing account entry throws.
        /// </summary>
        public TradeStationMyOrderInfo GetOrder(string orderId)
        {
            foreach (string account in accounts.Keys)
            {
                if (orders[account].ContainsKey(orderId))
                {
                    return orders[account][orderId];
                }
            }

            return null;
        }

        public TradeStationClosedPositionInfo[] GetAccountClosedPositions(string accountName)
        {
            if (String.IsNullOrEmpty(accountName))
            {
                return null;
            }

            // Membership is checked in accounts but the value comes from balances, so both must
            // hold the account.
            if (this.accounts.ContainsKey(accountName))
            {
                return balances[accountName].ClosedPositions;
            }

            return null;
        }

        /// <summary>
        /// Sums TotalCost over the sorted copy; an unknown account or empty name gives 0.0.
        /// </summary>
        public double GetAccountTotalCost(string accountName)
        {
            List<TradeStationPositionInfo> positions = GetSortedPositions(accountName);
            double totalCost = 0.0;

            if (positions == null)
            {
                return totalCost;
            }

            foreach(TradeStationPositionInfo position in positions)
            {
                totalCost += position.TotalCost;
            }

            return totalCost;
        }

        public List<TradeStationAvailableExchangeInfo> GetAvailableExchangeInfo()
        {
            List<TradeStationAvailableExchangeInfo> list = new List<TradeStationAvailableExchangeInfo>();

            // NASDAQ is moved to the front; the other exchanges keep the dictionary's enumeration
            // order.
            foreach (string exchangeKey in availableExchanges.Keys)
            {
                if(exchangeKey == "NASDAQ")
                {
                    list.Insert(0, availableExchanges[exchangeKey]);
                }
                else
                {
                    list.Add(availableExchanges[exchangeKey]);
                }
            }

            return list;
        }

        public string GetAvailableExchangeName(string exchangeKey)
        {
            if (this.availableExchanges.ContainsKey(exchangeKey))
            {
                return this.availableExchanges[exchangeKey].Name;
            }

            return null;
        }

        /// <summary>
        /// These active statuses are the ones the quantity helpers count against a position. A
        /// status in none of the five classifiers' lists returns false from all of them.
        /// </summary>
        public bool IsActiveOrder(TradeStationOrderStatus status)
        {
            switch (status)
            {
                case TradeStationOrderStatus.Placed:
                case TradeStationOrderStatus.PendingCancel:
                case TradeStationOrderStatus.PartiallyFilled:
                case TradeStationOrderStatus.Accepted:
                    return true;
            }

            return false;
        }

        public bool IsInactiveOrder(TradeStationOrderStatus status)
        {
            switch (status)
            {
                case TradeStationOrderStatus.Replaced:
                case TradeStationOrderStatus.Expired:
                case TradeStationOrderStatus.Queued:
                    return true;
            }
            return false;
        }

        public bool IsFilledOrder(TradeStationOrderStatus status)
        {
            switch (status)
            {
                case TradeStationOrderStatus.Filled:
                case TradeStationOrderStatus.FilledPartially:
                case TradeStationOrderStatus.UROUT:
                    return true;
            }

            return false;
        }

        public bool IsCancelledOrder(TradeStationOrderStatus status)
        {
            if (status == TradeStationOrderStatus.CanceledByBroker
                || status == TradeStationOrderStatus.Cancelled)
            {
                return true;
            }

            return false;
        }

        public bool IsRejectedOrder(TradeStationOrderStatus status)
        {
            if (status == TradeStationOrderStatus.Rejected)
            {
                return true;
            }

            return false;
        }

    }
}
