// Part of the sign-in stand-in: a stand-in for the LorriLix broker's trading server, which is not
// here (LorriLixHttpRequests: JSON, a path a request, under EXTERNAL_INFO's LINK_LORRILIX_BASE).
// Every answer is {"status": {"errorCode", "errMsg": {"ar", "en"}}, "data"}; errorCode "15322" is
// success. The sign-in takes the user and password, then the one-time code the stand-in sends (to
// its log); the session is a cookie. Portfolios, positions, purchase power and orders come from
// BrokerBook. Symbols go without the market (LorriLixConstants.MarketSuffix).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class LorriLixHandlers
    {
        const string Broker = "LorriLix", Success = "15322";
        /// <summary>The sign-ins waiting for their one-time code: token to user.</summary>
        static readonly Dictionary<string, BrokerUser> Pending = new Dictionary<string, BrokerUser>();

        [Path("/LorriLix")]
        public static string Answer(Request request)
        {
            JObject body = request.Body.TrimStart().StartsWith("{") ? JObject.Parse(request.Body) : new JObject();
            switch (request.Rest)
            {
                case "Auth/SignIn": return SignIn(body);
                case "Auth/Validate/OTP": return ValidateOtp(request, body);
                case "Common/ResendVerificationCode": return Resend(body);
            }
            BrokerUser user = BrokerBook.Session(request, Broker);
            if (user == null)
                return request.Rest == "Common/CallPrivateApi" ? Answer("true") : Failed("15401", "Your session has ended. Please sign in again.");
            return BrokerBook.Locked(() => Answer(request, user, body));
        }

        static string Answer(Request request, BrokerUser user, JObject body)
        {
            var query = request.Http.QueryString;
            string error;
            switch (request.Rest)
            {
                case "User/GetCustomerInfo":
                    return Answer(new JObject
                    {
                        ["user"] = new JObject { ["userId"] = user.Name, ["customerNo"] = "C-" + user.Name, ["customerId"] = "ID-" + user.Name, ["customerIdType"] = "1", ["name"] = Names(user.FullName), ["mobile"] = user.Mobile, ["email"] = user.Name + "@broker.invalid" },
                        ["announcements"] = new JObject { ["ads"] = new JArray() }
                    });
                case "Portfolio/GetPortfolios":
                    return query["customerId"] != "C-" + user.Name ? Failed("15404", "No such customer.")
                        : Answer(new JArray(user.Portfolios.Select(p => new JObject { ["portno"] = p.Id, ["custno"] = query["customerId"], ["accountNo"] = "A" + p.Id, ["currency"] = p.Currency, ["type"] = "1", ["label"] = p.Name, ["id"] = p.Id, ["nickname"] = p.Name, ["valuation"] = new JArray() })));
                case "Portfolio/GetPositions":
                    BrokerPortfolio portfolio = Portfolio(user, query["portfolioNumber"]);
                    return portfolio == null ? Failed("15404", "No such portfolio.")
                        : Answer(new JArray(portfolio.Positions.Select(p => new JObject
                        {
                            ["symbol"] = p.Key, ["total_qty"] = BrokerBook.Number(p.Value[0]), ["total_cost"] = BrokerBook.Number(p.Value[1]), ["total_trade_cost"] = BrokerBook.Number(p.Value[1]),
                            ["blocked_qty"] = BrokerBook.Blocked(user, portfolio, p.Key).ToString(), ["mkt_price"] = BrokerBook.Number(BrokerBook.LastPrice(p.Key, portfolio.Market)), ["isEYRS"] = "false", ["name"] = Names(p.Key)
                        })));
                case "Portfolio/Purchasepower":
                    portfolio = Portfolio(user, query["portfoliono"]);
                    if (portfolio == null)
                        return Failed("15404", "No such portfolio.");
                    decimal value = BrokerBook.MarketValue(portfolio);
                    return Answer(new JObject
                    {
                        ["cashBalance"] = BrokerBook.Number(portfolio.Cash), ["transferBalance"] = BrokerBook.Number(BrokerBook.PurchasePower(user, portfolio)),
                        ["purchasingPower"] = BrokerBook.Number(BrokerBook.PurchasePower(user, portfolio)), ["marketValue"] = BrokerBook.Number(value),
                        ["netAsset"] = BrokerBook.Number(portfolio.Cash + value), ["totalCost"] = BrokerBook.Number(BrokerBook.Cost(portfolio)),
                        ["agreedCoverage"] = "0", ["currentCoverage"] = "", ["gradedEquities"] = "0"
                    });
                case "Order/All":
                    return Answer(new JArray(user.Orders.Where(o => Matches(o, body)).Select(o => OrderJson(user, o))));
                case "Order/Place":
                    Console.WriteLine("  " + Broker + ": order received, TimeInForce " + body["TimeInForce"] + ", ExpireDate " + body["ExpireDate"]);
                    BrokerOrder order = BrokerBook.Place(user, (string)body["Portfolio"], (string)body["Symbol"], (string)body["Side"] == "1", (string)body["Type"] == "1",
                        (int)BrokerBook.Decimal(body["OrderQty"]), BrokerBook.Decimal(body["Price"]), (int)BrokerBook.Decimal(body["TimeInForce"]), out error);
                    if (order != null && body["ExpireDate"] != null)
                        order.Expiry = DateTime.Parse((string)body["ExpireDate"]);
                    return order == null ? Failed("15410", error) : Answer(order.Id);
                case "Order/Modify":
                    order = BrokerBook.Order(user, (string)body["OrderID"]);
                    error = BrokerBook.Modify(user, order, (int)BrokerBook.Decimal(body["OrderQty"]), BrokerBook.Decimal(body["Price"]));
                    return error != null ? Failed("15411", error) : Answer(order.Id);
                case "Order/Cancel":
                    return Answer(new JArray(((string)body["OrderID"] ?? "").Split(';').Select(id =>
                    {
                        string refused = BrokerBook.Cancel(user, BrokerBook.Order(user, id));
                        return new JObject { ["clordid"] = id, ["status"] = Status(refused == null ? "50000" : "15412", refused ?? "Cancelled.") };
                    })));
                case "Order/Executions":
                    order = BrokerBook.Order(user, (string)body["OrderID"]);
                    return order == null ? Failed("15404", "No such order.") : Answer(new JArray(order.History.Select((h, i) => new JObject
                    {
                        ["recid"] = (i + 1).ToString(), ["account"] = order.Portfolio, ["clordid"] = order.Id, ["orderid"] = "E" + order.Id, ["msG_TIMESTAMP"] = h.Item2.ToString("yyyy-MM-dd HH:mm:ss"),
                        ["ordstatus"] = StatusCode(h.Item1), ["side"] = order.Buy ? "1" : "2", ["orderqty"] = h.Item3.ToString(), ["price"] = BrokerBook.Number(h.Item4),
                        ["leavesqty"] = h.Item1 == "Filled" || h.Item1 == "Cancelled" ? "0" : h.Item3.ToString(), ["lastshares"] = h.Item1 == "Filled" ? h.Item3.ToString() : "0",
                        ["lastpx"] = h.Item1 == "Filled" ? BrokerBook.Number(h.Item4) : "0", ["text"] = h.Item1
                    })));
                case "Order/Maxquantity":
                    portfolio = Portfolio(user, (string)body["Portfolio"]);
                    decimal price = BrokerBook.Decimal(body["Price"]);
                    return portfolio == null || price <= 0 ? Failed("15404", "No such portfolio or price.") : Answer(((int)(BrokerBook.PurchasePower(user, portfolio) / price)).ToString());
                case "Order/OrderBasedCommission":
                    return Answer(new JObject { ["gross_comm"] = "0", ["net_comm"] = "0", ["net_vat"] = "0", ["interest"] = "0", ["disc_val"] = "0" });
                case "Common/CallPrivateApi":
                    return Answer("false");
                case "Auth/Signout":
                    BrokerBook.CloseSession(request, Broker);
                    return Answer("");
            }
            return Failed("15400", "Unknown request.");
        }

        static string SignIn(JObject body)
        {
            BrokerUser user = BrokerBook.SignIn(Broker, (string)body["TradeIdentifier"], (string)body["SecurityIdentifier"]);
            if (user == null)
                return Failed("15401", "The user name or password is wrong.");
            string token = Guid.NewGuid().ToString("N");
            lock (Pending)
                Pending[token] = user;
            BrokerBook.SendOtp(user);
            return Answer(new JObject { ["authenticated"] = "false", ["requireOTP"] = "true", ["requireReset"] = "false", ["token"] = token, ["mobile"] = user.Mobile.Substring(user.Mobile.Length - 4) });
        }

        static string ValidateOtp(Request request, JObject body)
        {
            BrokerUser user;
            lock (Pending)
                Pending.TryGetValue((string)body["SessionID"] ?? "", out user);
            if (user == null || !string.Equals(user.Name, (string)body["UserName"], StringComparison.OrdinalIgnoreCase) || !BrokerBook.CheckOtp(user, (string)body["code"]))
                return Failed("15402", "The verification code is wrong.");
            lock (Pending)
                Pending.Remove((string)body["SessionID"]);
            string session = BrokerBook.OpenSession(request, user);
            return Answer(new JObject { ["authenticated"] = true, ["requireOTP"] = false, ["requireReset"] = false, ["token"] = body["SessionID"], ["sessionId"] = session, ["mobile"] = user.Mobile, ["config"] = new JObject { ["refresh_rate"] = "300" } });
        }

        static string Resend(JObject body)
        {
            BrokerUser user;
            lock (Pending)
                Pending.TryGetValue((string)body["SessionID"] ?? "", out user);
            if (user == null)
                return Failed("15401", "Please sign in again.");
            BrokerBook.SendOtp(user);
            return Answer("sent");
        }

        static BrokerPortfolio Portfolio(BrokerUser user, string id)
        {
            return user.Portfolios.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>Order/All's filters: Portfolio, Side, Status, DateFrom/DateTo (the order's date), OrderID, Symbol.</summary>
        static bool Matches(BrokerOrder order, JObject body)
        {
            return (body["Portfolio"] == null || (string)body["Portfolio"] == order.Portfolio)
                && (body["Side"] == null || (string)body["Side"] == (order.Buy ? "1" : "2"))
                && (body["Status"] == null || (string)body["Status"] == StatusCode(order.Status))
                && (body["DateFrom"] == null || order.Created >= DateTime.Parse((string)body["DateFrom"]))
                && (body["DateTo"] == null || order.Created <= DateTime.Parse((string)body["DateTo"]))
                && (body["OrderID"] == null || (string)body["OrderID"] == order.Id)
                && (body["Symbol"] == null || (string)body["Symbol"] == order.Symbol);
        }

        static JObject OrderJson(BrokerUser user, BrokerOrder o)
        {
            int filled = o.Status == "Filled" ? o.Quantity : 0;
            return new JObject
            {
                ["orderid"] = "E" + o.Id, ["account"] = o.Portfolio, ["portno"] = o.Portfolio, ["clordid"] = o.Id, ["symbol"] = o.Symbol, ["side"] = o.Buy ? "1" : "2",
                ["orderqty"] = o.Quantity.ToString(), ["price"] = BrokerBook.Number(o.Status == "Filled" ? o.FillPrice : o.Price), ["leavesqty"] = (o.IsOpen ? o.Quantity : 0).ToString(),
                ["cumqty"] = filled.ToString(), ["transacttime"] = o.Created.ToString("yyyy-MM-dd HH:mm:ss"), ["expiretime"] = o.Expiry.ToString("yyyyMMdd"),
                ["ordstatus"] = StatusCode(o.Status), ["ordtype"] = o.AtMarket ? "2" : "1", ["timeinforce"] = TimeInForce(o.TimeInForce), ["text"] = o.Reason,
                ["cusT_COMM"] = "0", ["ordeR_AMOUNT"] = BrokerBook.Number(o.Value), ["neT_ORDER_AMOUNT"] = BrokerBook.Number(o.Value),
                ["caN_MODIFY"] = o.IsOpen ? "true" : "false", ["caN_CANCEL"] = o.IsOpen ? "true" : "false"
            };
        }

        /// <summary>
        /// An order's type and time in force in the codes LorriLixParser reads them by, which are not
        /// those its requests send: type "1" is a limit order (a request sends 2), time in force
        /// 2 = fill and kill, 3 = fill or kill (a request sends 3 and 4).
        /// </summary>
        static string TimeInForce(int sent)
        {
            return (sent == 3 || sent == 4 ? sent - 1 : sent).ToString();
        }

        /// <summary>The order states as LorriLixParser reads them: 0 new, 2 filled, 4 cancelled, 5 replaced.</summary>
        static string StatusCode(string status)
        {
            switch (status)
            {
                case "Filled": return "2";
                case "Cancelled": return "4";
                case "Modified": return "5";
                default: return "0";
            }
        }

        static JObject Names(string name)
        {
            return new JObject { ["ar"] = name, ["en"] = name };
        }

        static JObject Status(string code, string message)
        {
            return new JObject { ["errorCode"] = code, ["errMsg"] = Names(message) };
        }

        static string Answer(JToken data)
        {
            return new JObject { ["status"] = Status(Success, ""), ["data"] = data }.ToString();
        }

        static string Failed(string code, string message)
        {
            Console.WriteLine("  " + Broker + ": " + message);
            return new JObject { ["status"] = Status(code, message), ["data"] = null }.ToString();
        }
    }
}
