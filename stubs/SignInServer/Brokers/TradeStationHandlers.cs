// Part of the sign-in stand-in: a stand-in for the TradeStation broker's server, which is not here
// (TradeStationDataLoader / TradeStationHttpRequests under the base address EXTERNAL_INFO's
// LINK_TRADESTATION_BASE_URL gives). The sign-in is the browser's (OAuth2): the authorize page is
// the broker's own, where its first user (Data/Brokers.json) is signed in already, so it sends the
// browser straight back to the program's listener with a code; the program trades the code for a
// token at oauth/token and sends the token as its Bearer header. Accounts are the user's
// portfolios; balances, positions and orders come from BrokerBook, in the fields and codes
// TradeStationParser reads (an order's Type "buy" or, for a sale, "ralmefen"; an accepted order's
// status "Ord001"; a GTD order's Duration with its date from the seventh character, "GTD - 2030-01-31").
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class TradeStationHandlers
    {
        const string Broker = "TradeStation";
        /// <summary>Codes the authorize page gave, access and refresh tokens: each to its user.</summary>
        static readonly Dictionary<string, BrokerUser> Codes = new Dictionary<string, BrokerUser>(), Tokens = new Dictionary<string, BrokerUser>();

        [Path("/TradeStation")]
        public static string Answer(Request request)
        {
            if (request.Rest == "oauth/authorize")
                return Authorize(request);
            if (request.Rest == "oauth/token")
                return Token(request);
            string bearer = (request.Http.Headers["Authorization"] ?? "").Replace("Bearer ", "");
            BrokerUser user;
            lock (Tokens)
                Tokens.TryGetValue(bearer, out user);
            if (user == null)
            {
                request.Status = 401;
                return new JObject { ["Message"] = "invalid token: error", ["StatusCode"] = "401" }.ToString();
            }
            return BrokerBook.Locked(() => Answer(request, user));
        }

        /// <summary>GET oauth/authorize?redirect_uri&amp;state: back to the program's listener with a new code.</summary>
        static string Authorize(Request request)
        {
            string code = Guid.NewGuid().ToString("N");
            lock (Tokens)
                Codes[code] = BrokerBook.FirstUser(Broker);
            string[] states = request.Http.QueryString.GetValues("state") ?? new string[0];
            request.Status = 302;
            request.Response.RedirectLocation = request.Http.QueryString["redirect_uri"] + "?code=" + code + "&state=" + Uri.EscapeDataString(states.LastOrDefault() ?? "");
            return "";
        }

        /// <summary>POST oauth/token (a form): a code or a refresh token for {access_token, refresh_token, userid}.</summary>
        static string Token(Request request)
        {
            Dictionary<string, string> form = request.Body.Split('&').Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "");
            Func<string, string> field = name => form.ContainsKey(name) ? form[name] : null;
            BrokerUser user;
            lock (Tokens)
            {
                Dictionary<string, BrokerUser> from = field("grant_type") == "refresh_token" ? Tokens : Codes;
                string key = field("grant_type") == "refresh_token" ? field("refresh_token") : field("code");
                if (key == null || !from.TryGetValue(key, out user))
                {
                    request.Status = 400;
                    return new JObject { ["error"] = "invalid_grant", ["Message"] = "The code or refresh token is not known.", ["StatusCode"] = "400" }.ToString();
                }
                if (from == Codes)
                    Codes.Remove(key);
                string access = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
                Tokens[access] = Tokens[refresh] = user;
                return new JObject { ["access_token"] = access, ["refresh_token"] = refresh, ["userid"] = user.Name, ["token_type"] = "Bearer", ["expires_in"] = 1200 }.ToString();
            }
        }

        static string Answer(Request request, BrokerUser user)
        {
            string[] path = request.Rest.Split('/');
            string method = request.Http.HttpMethod;
            if (path[0] == "accounts" && path.Length == 1)
                return new JArray(user.Portfolios.Select(p => new JObject { ["Key"] = Key(p), ["Name"] = p.Id, ["Alias"] = p.Name, ["DisplayName"] = p.Name, ["Type"] = "Cash", ["TypeDescription"] = "Cash", ["Status"] = "A" })).ToString();
            if (path[0] == "accounts" && path.Length == 3)
            {
                List<BrokerPortfolio> portfolios = user.Portfolios.Where(p => path[1].Split(',').Contains(Key(p).ToString())).ToList();
                switch (path[2])
                {
                    case "balances":
                        return new JArray(portfolios.Select(p => new JObject
                        {
                            ["Key"] = Key(p), ["Name"] = p.Id, ["Alias"] = p.Name, ["DisplayName"] = p.Name, ["Type"] = "Cash", ["Status"] = "A", ["Currency"] = p.Currency,
                            ["RealTimeAccountBalance"] = Cash(p), ["BODAccountBalance"] = Cash(p), ["RealTimeBuyingPower"] = Value(BrokerBook.PurchasePower(user, p)),
                            ["RealTimeOvernightBuyingPower"] = Value(BrokerBook.PurchasePower(user, p)), ["RealTimeCostOfPositions"] = Value(BrokerBook.Cost(p)),
                            ["RealTimeEquity"] = Value(p.Cash + BrokerBook.MarketValue(p)), ["BODEquity"] = Value(p.Cash + BrokerBook.MarketValue(p)), ["MarketValue"] = Value(BrokerBook.MarketValue(p)),
                            ["RealTimeUnrealizedProfitLoss"] = Value(BrokerBook.MarketValue(p) - BrokerBook.Cost(p)), ["ClosedPositions"] = new JArray()
                        })).ToString();
                    case "positions":
                        return new JArray(portfolios.SelectMany(p => p.Positions.Select(h => new JObject
                        {
                            ["AccountID"] = p.Id, ["Key"] = Key(p), ["Symbol"] = h.Key, ["Quantity"] = (int)h.Value[0], ["LongShort"] = "Long", ["AssetType"] = "EQ",
                            ["AveragePrice"] = Value(h.Value[1] / h.Value[0]), ["TotalCost"] = Value(h.Value[1]), ["LastPrice"] = Value(BrokerBook.LastPrice(h.Key, p.Market)),
                            ["MarketValue"] = Value(h.Value[0] * BrokerBook.LastPrice(h.Key, p.Market)), ["OpenProfitLoss"] = Value(h.Value[0] * BrokerBook.LastPrice(h.Key, p.Market) - h.Value[1]),
                            ["TimeStamp"] = DateTime.Now.ToString("s")
                        }))).ToString();
                    case "orders":
                        DateTime since;
                        bool dated = DateTime.TryParse(request.Http.QueryString["since"], out since);
                        return new JArray(user.Orders.Where(o => portfolios.Any(p => p.Id == o.Portfolio) && (!dated || o.Created >= since)).Select(o => OrderJson(user, o))).ToString();
                }
            }
            if (request.Rest == "orders/routes")
                return new JObject { ["Exchanges"] = new JArray(new JObject { ["Id"] = "Intelligent", ["Name"] = "Intelligent", ["AssetType"] = "EQ" }) }.ToString();
            JObject body = request.Body.TrimStart().StartsWith("{") ? JObject.Parse(request.Body) : new JObject();
            BrokerPortfolio portfolio = user.Portfolios.FirstOrDefault(p => Key(p).ToString() == (string)body["AccountKey"]);
            if (request.Rest == "orders/confirm" && method == "POST")
            {
                decimal price = body["LimitPrice"] != null ? BrokerBook.Decimal(body["LimitPrice"]) : BrokerBook.LastPrice((string)body["Symbol"], "US");
                decimal quantity = BrokerBook.Decimal(body["Quantity"]);
                return new JArray(new JObject
                {
                    ["Account"] = portfolio == null ? null : portfolio.Id, ["OrderConfirmId"] = Guid.NewGuid().ToString("N"), ["Duration"] = body["Duration"], ["Route"] = body["Route"], ["AssetType"] = "EQ",
                    ["SummaryMessage"] = body["TradeAction"] + " " + quantity + " " + body["Symbol"] + " @ " + BrokerBook.Number(price), ["EstimatedPrice"] = Value(price),
                    ["EstimatedCommission"] = 0, ["EstimatedCost"] = Value(price * quantity), ["DebitCreditEstimatedCost"] = Value(price * quantity)
                }).ToString();
            }
            string error;
            if (request.Rest == "orders" && method == "POST")
            {
                Console.WriteLine("  " + Broker + ": order received, Quantity " + body["Quantity"] + ", LimitPrice " + body["LimitPrice"] + ", Duration " + body["Duration"] + ", GTDDate " + body["GTDDate"]);
                BrokerOrder order = BrokerBook.Place(user, portfolio == null ? null : portfolio.Id, (string)body["Symbol"], ((string)body["TradeAction"] ?? "").StartsWith("BUY"),
                    (string)body["OrderType"] == "Market", (int)BrokerBook.Decimal(body["Quantity"]), BrokerBook.Decimal(body["LimitPrice"]), 0, out error);
                if (order != null)
                    order.Reason = ((string)body["Duration"] ?? "DAY") + (body["GTDDate"] != null ? " - " + body["GTDDate"] : "");
                return new JArray(Status(order == null ? "" : order.Id, error)).ToString();
            }
            if (path[0] == "orders" && path.Length == 2)
            {
                BrokerOrder order = BrokerBook.Order(user, path[1]);
                error = method == "DELETE" ? BrokerBook.Cancel(user, order)
                    : method == "PUT" ? BrokerBook.Modify(user, order, (int)BrokerBook.Decimal(body["Quantity"]), BrokerBook.Decimal(body["LimitPrice"])) : "Unknown request.";
                return Status(path[1], error).ToString();
            }
            request.Status = 404;
            return new JObject { ["Message"] = "Unknown request.", ["StatusCode"] = "404" }.ToString();
        }

        /// <summary>An order answer: "Ord001" when done, else the reason.</summary>
        static JObject Status(string id, string error)
        {
            if (error != null)
                Console.WriteLine("  " + Broker + ": " + error);
            return new JObject { ["OrderID"] = id, ["OrderStatus"] = error == null ? "Ord001" : "OrdErr981", ["Message"] = error ?? "Order received." };
        }

        static JObject OrderJson(BrokerUser user, BrokerOrder o)
        {
            string status = o.Status == "Filled" ? "FLL" : o.Status == "Cancelled" ? "CNC" : "NEW";
            return new JObject
            {
                ["AccountID"] = o.Portfolio, ["OrderID"] = int.Parse(o.Id), ["Symbol"] = o.Symbol, ["Type"] = o.Buy ? "Buy" : "ralmefen", ["Duration"] = o.Reason == "" ? "DAY" : o.Reason.ToUpperInvariant(),
                ["Quantity"] = o.Quantity, ["QuantityLeft"] = o.IsOpen ? o.Quantity : 0, ["ExecuteQuantity"] = o.Status == "Filled" ? o.Quantity : 0, ["FilledPrice"] = Value(o.FillPrice),
                ["LimitPrice"] = Value(o.AtMarket ? 0 : o.Price), ["Status"] = status, ["StatusDescription"] = o.Status, ["TimeStamp"] = o.Updated.ToString("s"), ["AssetType"] = "EQ",
                ["Legs"] = new JArray(new JObject
                {
                    ["LegNumber"] = 1, ["OrderID"] = o.Id, ["Symbol"] = o.Symbol, ["OrderType"] = o.AtMarket ? "Market" : "Limit", ["Quantity"] = o.Quantity, ["Side"] = o.Buy ? "Buy" : "Sell",
                    ["ExecQuantity"] = o.Status == "Filled" ? o.Quantity : 0, ["ExecPrice"] = Value(o.FillPrice), ["Leaves"] = o.IsOpen ? o.Quantity : 0,
                    ["LimitPrice"] = Value(o.AtMarket ? 0 : o.Price), ["TimeExecuted"] = o.Status == "Filled" ? o.Updated.ToString("s") : ""
                })
            };
        }

        /// <summary>An account's numeric key (the portfolio's digits).</summary>
        static long Key(BrokerPortfolio portfolio)
        {
            return long.Parse(new string(portfolio.Id.Where(char.IsDigit).ToArray()));
        }

        static double Cash(BrokerPortfolio portfolio)
        {
            return Value(portfolio.Cash);
        }

        static double Value(decimal value)
        {
            return (double)value;
        }
    }
}
