// Part of the sign-in stand-in: the program's paper trading service (PaperTradingService, reached at
// EXTERNAL_INFO's LINK_PAPER_TRADING_BASE_URL with the session token as the Authorization header),
// and the brokers' shared user registration (BrokerDataLoader.RegisterBrokerUser). It keeps, in
// memory, each user's accounts, orders and transactions; the cash (the account's "capital"), the
// purchase power and the positions are computed from them. An order at or better than the
// company's last price (Data/PaperTradingPrices.txt) fills at that price; another stays open.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class PaperTradingHandlers
    {
        const string RequestDate = "dd/MM/yyyy HH:mm:ss", ServerDate = "yyyy-MM-dd HH:mm:ss";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly object Lock = new object();
        static readonly List<Account> Accounts = new List<Account>();
        static readonly List<Order> Orders = new List<Order>();
        static readonly List<Transaction> Transactions = new List<Transaction>();
        static readonly List<string[]> BrokerUsers = new List<string[]>();
        static int lastID;

        class Account { public int ID; public string User, Name, Currency; public decimal Commission; public DateTime Created, Updated; public JArray Alerts = new JArray(); }

        class Order
        {
            public int ID, AccountID, Quantity; public string Market, Symbol, Type, Side, Status = "ACTIVE", Expiration;
            public decimal Price, Commission; public decimal? Stop, TakeProfit, ExecutionPrice; public DateTime Created, Updated; public DateTime? Executed;
            public List<Tuple<int, string, DateTime>> Actions = new List<Tuple<int, string, DateTime>>();
            public bool IsMarket { get { return Type.ToUpperInvariant().StartsWith("MARKET"); } }
            public bool IsStop { get { return Type.ToUpperInvariant().Contains("STOP") || Type.ToUpperInvariant().Contains("TRIGGER"); } }
            /// <summary>What an open buy holds of the purchase power: its value and commission.</summary>
            public decimal Reserved { get { return Status == "ACTIVE" && Side == "BUY" ? Price * Quantity * (1 + Commission) : 0; } }
            public Order Copy() { return (Order)MemberwiseClone(); }
        }

        class Transaction { public int ID, AccountID; public Order Order; public string Type; public decimal Value; public DateTime Created; }

        /// <summary>
        /// Every request of the paper trading service, by the path below the base address: GET/POST
        /// "account", POST "signout", GET "{acc}/position|order|transaction", GET
        /// "{acc}/order/{id}/details", POST "{acc}/order", "{acc}/order/{id}/update|delete",
        /// "{acc}/delete|name|capital|commission|notifications". Success is "Status":"Success"; a
        /// failure carries "Status":"Failed" and an ErrorCode (PaperTradingService's names).
        /// </summary>
        [Path("/PaperTrading")]
        public static string Answer(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            JObject body = request.Body.Trim().StartsWith("{") ? JObject.Parse(request.Body) : new JObject();
            string answer = user == null ? Failed("INVALID_AUTHORIZATION_TOKEN") : Answer(user, request.Rest.Split('/'), body, request.Http.HttpMethod == "POST");
            // What was asked and how it went, for the log (the server's console).
            Console.WriteLine("  paper trading: " + user + " " + request.Http.HttpMethod + " " + request.Rest + " " + body.ToString(Newtonsoft.Json.Formatting.None)
                + " -> " + JObject.Parse(answer)["Status"] + " " + JObject.Parse(answer)["ErrorCode"]);
            return answer;
        }

        static string Answer(string user, string[] path, JObject body, bool post)
        {
            lock (Lock)
            {
                if (path[0] == "signout")
                    return Success(new JObject());
                if (path[0] == "account")
                    return post ? AddAccount(user, body) : Success(new JObject { ["items"] = new JArray(Accounts.Where(a => a.User == user).Select(AccountJson)) });
                Account account = Accounts.FirstOrDefault(a => a.User == user && a.ID.ToString() == path[0]);
                if (account == null || path.Length < 2)
                    return Failed("INVALID_ACCOUNT_ID");
                DateTime expiration;
                foreach (Order open in Orders.Where(o => o.AccountID == account.ID && o.Status == "ACTIVE" && o.Expiration != null).ToList())
                    if (DateTime.TryParseExact(open.Expiration, RequestDate, Inv, DateTimeStyles.None, out expiration) && expiration < DateTime.Now)
                    {
                        open.Status = "EXPIRED";
                        Act(open, "EXPIRE");
                    }
                Order order = path.Length > 2 ? Orders.FirstOrDefault(o => o.AccountID == account.ID && o.ID.ToString() == path[2]) : null;
                if (path.Length > 2 && order == null)
                    return Failed("INVALID_ORDER_DETAILS");
                switch ((post ? "POST " : "GET ") + string.Join("/", path.Skip(1).Select((p, i) => i == 1 ? "id" : p)))
                {
                    case "GET position": return Success(new JObject { ["Positions"] = new JArray(Positions(account).Select(p => p.Value)) });
                    case "GET order": return Success(new JObject { ["Orders"] = new JArray(Orders.Where(o => o.AccountID == account.ID).Select(o => OrderJson(o, account))) });
                    case "GET transaction": return Success(new JObject { ["Transactions"] = new JArray(Transactions.Where(t => t.AccountID == account.ID).Select(TransactionJson)) });
                    case "GET order/id/details": return Success(new JObject { ["OrderDetails"] = DetailsJson(order, account) });
                    case "POST order": return PlaceOrder(account, body);
                    case "POST order/id/update": return UpdateOrder(account, order, body);
                    case "POST order/id/delete": return DeleteOrder(order);
                    case "POST delete":
                        Accounts.Remove(account);
                        Orders.RemoveAll(o => o.AccountID == account.ID);
                        Transactions.RemoveAll(t => t.AccountID == account.ID);
                        return Success(new JObject());
                    case "POST name": return Change(account, body, "Name", () => account.Name = (string)body["Name"]);
                    case "POST commission":
                        if (Number(body["Commission"]) < 0)
                            return Failed("INVALID_UPDATE_ACCOUNT_COMMISSION");
                        return Change(account, body, "Commission", () => account.Commission = Number(body["Commission"]));
                    case "POST capital": return ChangeCapital(account, body);
                    case "POST notifications": return Change(account, body, "Methods", () => account.Alerts = Alerts((JArray)body["Methods"]));
                }
                return Failed("INVALID_MISSING_PARAMETER");
            }
        }

        /// <summary>
        /// The brokers' user registration after their own login: POST JSON, the session token as the
        /// Authorization header. Its keys are hidden strings (clsTickerChartLive.dlOEd9EEV2rub91aAMU),
        /// so the broker and its user name are read under what the program's stand-in gives for them.
        /// The stand-in's user stays unpaid: a registration changes no subscription.
        /// </summary>
        [Path("/BrokerRegisterUser")]
        public static string RegisterBrokerUser(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            JObject body = JObject.Parse(request.Body);
            string broker = (string)body["\u0006\u0001\u0004\u0006\u0009\u000D\u0001\u0008\u0009\u0001\u0004"];
            string brokerUser = (string)body["\u000A\u000E\u000A\u000B\u0009\u000D\u0004\u000F\u0007\u0008\u0006\u0008\u000A\u000F\u0009\u0008\u0006\u0001\u0008\u000E\u0002\u000A\u0009\u0008"];
            bool success = user != null && !string.IsNullOrEmpty(broker) && !string.IsNullOrEmpty(brokerUser);
            if (success)
                lock (Lock)
                    if (!BrokerUsers.Any(b => b[0] == user && b[1] == broker && b[2] == brokerUser))
                        BrokerUsers.Add(new[] { user, broker, brokerUser });
            return new JObject { ["success"] = success, ["message"] = success ? "" : "Not signed in.", ["subscription_changed"] = false }.ToString();
        }

        static string AddAccount(string user, JObject body)
        {
            string name = (string)body["Name"], currency = (string)body["Currency"];
            decimal capital = Number(body["Capital"]);
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(currency) || capital <= 0 || Number(body["Commission"]) < 0)
                return Failed("INVALID_ADD_TRADING_ACCOUNT");
            var account = new Account { ID = ++lastID, User = user, Name = name, Currency = currency, Commission = Number(body["Commission"]), Created = DateTime.Now, Updated = DateTime.Now };
            Accounts.Add(account);
            AddTransaction(account, null, "Buy", capital);
            return Success(new JObject { ["Account"] = new JObject { ["ID"] = account.ID.ToString() } });
        }

        /// <summary>
        /// A buy needs the purchase power for its value and commission, a sell the free quantity of
        /// the position; the company must have a last price. The order fills at once if it can.
        /// </summary>
        static string PlaceOrder(Account account, JObject body)
        {
            var order = new Order
            {
                ID = ++lastID, AccountID = account.ID, Market = (string)body["MarketAbrv"], Symbol = (string)body["Symbol"], Type = (string)body["Type"],
                Side = (string)body["Side"], Commission = account.Commission, Created = DateTime.Now, Updated = DateTime.Now
            };
            if (LastPrice(order) == null || !Read(order, body) || !Affordable(account, order, null))
                return Failed("INVALID_ADD_ORDER");
            Orders.Add(order);
            Act(order, "Created");
            Fill(account, order);
            return Success(new JObject { ["Order"] = new JObject { ["ID"] = order.ID.ToString() } });
        }

        static string UpdateOrder(Account account, Order order, JObject body)
        {
            if (order.Status != "ACTIVE")
                return Failed("INVALID_UPDATE_ORDER_WRONG_ORDER_STATUS");
            Order changed = order.Copy();
            changed.Stop = changed.TakeProfit = null;
            if (!Read(changed, body) || !Affordable(account, changed, order))
                return Failed("INVALID_UPDATE_ORDER");
            order.Price = changed.Price; order.Quantity = changed.Quantity; order.Expiration = changed.Expiration;
            order.Stop = changed.Stop; order.TakeProfit = changed.TakeProfit; order.Updated = DateTime.Now;
            Act(order, "Updated");
            Fill(account, order);
            return Success(new JObject { ["Id"] = order.ID.ToString() });
        }

        static string DeleteOrder(Order order)
        {
            if (order.Status != "ACTIVE")
                return Failed("INVALID_DELETE_ORDER_WRONG_ORDER_STATUS");
            order.Status = "DELETED";
            order.Updated = DateTime.Now;
            Act(order, "Deleted");
            return Success(new JObject { ["Id"] = order.ID.ToString() });
        }

        /// <summary>Reads the price, quantity, dates and legs of an order's request; false when one is not valid.</summary>
        static bool Read(Order order, JObject body)
        {
            order.Price = Number(body["Price"]);
            if (body["Quantity"] != null) order.Quantity = (int)Number(body["Quantity"]);
            if (body["ExpirationDate"] != null) order.Expiration = (string)body["ExpirationDate"];
            if (body["StopPrice"] != null) order.Stop = Number(body["StopPrice"]);
            if (body["TakeProfitPrice"] != null) order.TakeProfit = Number(body["TakeProfitPrice"]);
            DateTime expiration;
            return order.Quantity > 0 && order.Price >= 0 && (order.Side == "BUY" || order.Side == "SELL")
                && (order.Expiration == null || DateTime.TryParseExact(order.Expiration, RequestDate, Inv, DateTimeStyles.None, out expiration));
        }

        /// <summary>Whether the account can take the order (in place of the one it changes, if any).</summary>
        static bool Affordable(Account account, Order order, Order replaced)
        {
            if (order.Side == "BUY")
                return (order.IsMarket ? LastPrice(order).Value : order.Price) * order.Quantity * (1 + order.Commission) <= PurchasePower(account) + (replaced == null ? 0 : replaced.Reserved);
            JObject position;
            return Positions(account).TryGetValue(order.Symbol + "." + order.Market, out position)
                && order.Quantity <= (int)position["free_quantity"] + (replaced == null ? 0 : replaced.Quantity);
        }

        /// <summary>
        /// Fills an open order whose price is at or better than the company's last price: a market
        /// order always, a limit buy at or above it, a limit sell at or below it, a stop the other way.
        /// </summary>
        static void Fill(Account account, Order order)
        {
            decimal last = LastPrice(order).Value;
            bool buy = order.Side == "BUY";
            if (!(order.IsMarket || (buy != order.IsStop ? order.Price >= last : order.Price <= last)))
                return;
            order.Status = "EXECUTED";
            order.ExecutionPrice = last;
            order.Executed = order.Updated = DateTime.Now;
            Act(order, "Matched");
            decimal value = last * order.Quantity, commission = value * order.Commission;
            AddTransaction(account, order, buy ? "Buy" : "Sell", buy ? -(value + commission) : value - commission);
        }

        /// <summary>
        /// The account's positions from its filled orders, by "symbol.market": the quantity held, its
        /// average buying price and the quantity that no open sell order holds.
        /// </summary>
        static Dictionary<string, JObject> Positions(Account account)
        {
            var positions = new Dictionary<string, JObject>();
            foreach (Order order in Orders.Where(o => o.AccountID == account.ID && o.Status == "EXECUTED").OrderBy(o => o.Executed))
            {
                string key = order.Symbol + "." + order.Market;
                JObject position;
                if (!positions.TryGetValue(key, out position) || (int)position["quantity"] == 0)
                    positions[key] = position = new JObject
                    {
                        ["id"] = order.ID.ToString(), ["account_id"] = account.ID.ToString(), ["market_abrv"] = order.Market, ["symbol"] = order.Symbol,
                        ["quantity"] = 0, ["average_price"] = "0", ["created_at"] = order.Executed.Value.ToString(RequestDate, Inv)
                    };
                int quantity = (int)position["quantity"];
                decimal average = Number(position["average_price"]);
                if (order.Side == "BUY")
                    average = (average * quantity + order.ExecutionPrice.Value * order.Quantity) / (quantity + order.Quantity);
                position["quantity"] = quantity + (order.Side == "BUY" ? order.Quantity : -order.Quantity);
                position["average_price"] = average.ToString(Inv);
                position["updated_at"] = order.Executed.Value.ToString(RequestDate, Inv);
            }
            foreach (var key in positions.Where(p => (int)p.Value["quantity"] == 0).Select(p => p.Key).ToList())
                positions.Remove(key);
            foreach (var position in positions)
                position.Value["free_quantity"] = (int)position.Value["quantity"] - Orders.Where(o => o.AccountID == account.ID && o.Status == "ACTIVE" && o.Side == "SELL"
                    && o.Symbol + "." + o.Market == position.Key).Sum(o => o.Quantity);
            return positions;
        }

        /// <summary>The cash: the sum of the account's transactions (the first is its initial capital).</summary>
        static decimal Cash(Account account)
        {
            return Transactions.Where(t => t.AccountID == account.ID).Sum(t => t.Value);
        }

        /// <summary>The cash less what the open buy orders hold (their value and commission).</summary>
        static decimal PurchasePower(Account account)
        {
            return Cash(account) - Orders.Where(o => o.AccountID == account.ID).Sum(o => o.Reserved);
        }

        /// <summary>A deposit ("Deposit") or a payment to the bank ("PayBank"), within the purchase power.</summary>
        static string ChangeCapital(Account account, JObject body)
        {
            decimal amount = Number(body["Amount"]);
            string action = (string)body["Action"];
            if (amount <= 0 || (action != "Deposit" && action != "PayBank") || (action == "PayBank" && amount > PurchasePower(account)))
                return Failed("INVALID_UPDATE_ACCOUNT_CAPITAL");
            AddTransaction(account, null, action == "Deposit" ? "Buy" : "Sell", action == "Deposit" ? amount : -amount);
            return Success(new JObject());
        }

        static string Change(Account account, JObject body, string key, Action change)
        {
            if (body[key] == null)
                return Failed("INVALID_MISSING_PARAMETER");
            change();
            account.Updated = DateTime.Now;
            return Success(new JObject());
        }

        /// <summary>
        /// The notification methods as the account's answer gives them: the application's pop-up and
        /// sound ("APP", "popup,sound") as "Application" with "popup-sound", an SMS number
        /// ("code,number") as "code-number", an e-mail and the mobile as they come.
        /// </summary>
        static JArray Alerts(JArray methods)
        {
            return new JArray(methods.Select(m => (string)m["Type"] == "APP"
                ? new JObject { ["type"] = "Application", ["param"] = ((string)m["Alert"]).Replace(',', '-') }
                : new JObject { ["type"] = (string)m["Type"], ["param"] = ((string)(m["Email"] ?? m["Mobile"] ?? m["Uid"]) ?? "").Replace(',', '-') }));
        }

        static void AddTransaction(Account account, Order order, string type, decimal value)
        {
            Transactions.Add(new Transaction { ID = ++lastID, AccountID = account.ID, Order = order, Type = type, Value = value, Created = DateTime.Now });
        }

        static void Act(Order order, string type)
        {
            order.Actions.Add(Tuple.Create(++lastID, type, DateTime.Now));
        }

        /// <summary>The company's last price from the data file ("SYMBOL.MARKET=price" a line), or null.</summary>
        static decimal? LastPrice(Order order)
        {
            string line = Program.DataLines("PaperTradingPrices.txt").FirstOrDefault(l => l.StartsWith(order.Symbol + "." + order.Market + "=", StringComparison.Ordinal));
            return line == null ? (decimal?)null : decimal.Parse(line.Substring(line.IndexOf('=') + 1), Inv);
        }

        static JObject AccountJson(Account account)
        {
            return new JObject
            {
                ["id"] = account.ID.ToString(), ["name"] = account.Name, ["currency"] = account.Currency, ["capital"] = Cash(account).ToString(Inv),
                ["commission"] = account.Commission.ToString(Inv), ["purchase_power"] = PurchasePower(account).ToString(Inv),
                ["created_at"] = account.Created.ToString(RequestDate, Inv), ["updated_at"] = account.Updated.ToString(ServerDate, Inv), ["notification_alert"] = account.Alerts
            };
        }

        static JObject OrderJson(Order order, Account account)
        {
            return new JObject
            {
                ["id"] = order.ID.ToString(), ["account_id"] = account.ID.ToString(), ["market_abrv"] = order.Market, ["symbol"] = order.Symbol,
                ["side"] = order.Side, ["order_type"] = order.Type, ["status"] = order.Status, ["quantity"] = order.Quantity.ToString(), ["price"] = order.Price.ToString(Inv),
                ["commission"] = order.Commission.ToString(Inv), ["commission_amount"] = ((order.ExecutionPrice ?? order.Price) * order.Quantity * order.Commission).ToString(Inv),
                ["execution_price"] = order.ExecutionPrice?.ToString(Inv) ?? "", ["execution_date"] = order.Executed?.ToString(RequestDate, Inv) ?? "",
                ["expiration_date"] = order.Expiration ?? "", ["stop_price"] = order.Stop?.ToString(Inv) ?? "", ["take_profit"] = order.TakeProfit?.ToString(Inv) ?? "",
                ["created_on"] = order.Created.ToString(RequestDate, Inv), ["updated_on"] = order.Updated.ToString(RequestDate, Inv)
            };
        }

        /// <summary>The order ("items", its update date in the server's form) and its actions ("Items").</summary>
        static JObject DetailsJson(Order order, Account account)
        {
            JObject items = OrderJson(order, account);
            items["updated_on"] = order.Updated.ToString(ServerDate, Inv);
            return new JObject
            {
                ["items"] = items,
                ["Items"] = new JArray(order.Actions.Select(a => new JObject { ["id"] = a.Item1.ToString(), ["type"] = a.Item2, ["created_on"] = a.Item3.ToString(ServerDate, Inv) }))
            };
        }

        /// <summary>
        /// A transaction as the account's list gives it: its signed cash value; a trade carries its
        /// order, company, quantity and price, a deposit ("Buy") or payment ("Sell") none.
        /// </summary>
        static JObject TransactionJson(Transaction transaction)
        {
            Order order = transaction.Order;
            return new JObject
            {
                ["id"] = transaction.ID.ToString(), ["transaction_type"] = transaction.Type, ["transaction_value"] = transaction.Value.ToString(Inv),
                ["created_at"] = transaction.Created.ToString(RequestDate, Inv), ["order_id"] = order == null ? "" : order.ID.ToString(),
                ["symbol"] = order?.Symbol ?? "", ["market_abrv"] = order?.Market ?? "", ["quantity"] = order?.Quantity.ToString() ?? "",
                ["price"] = order?.ExecutionPrice?.ToString(Inv) ?? "", ["order_type"] = order?.Type ?? ""
            };
        }

        static decimal Number(JToken value)
        {
            decimal number;
            return value != null && decimal.TryParse((string)value, NumberStyles.Float, Inv, out number) ? number : -1;
        }

        static string Success(JObject answer)
        {
            answer["Status"] = "Success";
            return answer.ToString();
        }

        static string Failed(string errorCode)
        {
            return new JObject { ["Status"] = "Failed", ["ErrorCode"] = errorCode }.ToString();
        }
    }
}
