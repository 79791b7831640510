// Part of the sign-in stand-in: a stand-in for the Nordevio broker's servers, which are not here
// (NordevioOAuth2HttpRequest, NordevioHttpRequests and NordevioDataLoader, at the addresses of
// EXTERNAL_INFO's LINK_NORDEVIO_*). The sign-in is the browser's (OAuth2 with PKCE): the authorize
// page is the broker's own, where its first user (Data/Brokers.json) is signed in already, so it
// sends the browser straight back to the program's listener with a code; the token address trades
// the code (checked against the PKCE challenge) or a refresh token for tokens, and the requests
// carry the access token as their Bearer header (an unknown one is answered 401, invalid_token).
// Every answer is {isSuccess, isValidInput, message, responseCode, data}; portfolios, positions,
// purchase power and orders come from BrokerBook.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class NordevioHandlers
    {
        const string Broker = "Nordevio";
        /// <summary>Codes (with their PKCE challenge), access and refresh tokens: each to its user.</summary>
        static readonly Dictionary<string, Tuple<BrokerUser, string>> Codes = new Dictionary<string, Tuple<BrokerUser, string>>();
        static readonly Dictionary<string, BrokerUser> Tokens = new Dictionary<string, BrokerUser>();

        [Path("/Nordevio")]
        public static string Answer(Request request)
        {
            switch (request.Rest)
            {
                case "authorize": return Authorize(request);
                case "token": return Token(request);
                case "log": return Answer(true, "", null);
            }
            BrokerUser user;
            lock (Tokens)
                Tokens.TryGetValue((request.Http.Headers["Authorization"] ?? "").Replace("Bearer ", ""), out user);
            if (user == null)
            {
                request.Status = 401;
                request.Response.AddHeader("WWW-Authenticate", "Bearer error=\"invalid_token\"");
                return "";
            }
            JObject body = request.Body.TrimStart().StartsWith("{") ? JObject.Parse(request.Body) : new JObject();
            return BrokerBook.Locked(() => Answer(request.Rest, user, body));
        }

        static string Answer(string path, BrokerUser user, JObject body)
        {
            BrokerPortfolio portfolio = user.Portfolios.FirstOrDefault(p => p.Id == (string)body["PortfolioNumber"]);
            BrokerOrder order = BrokerBook.Order(user, (string)body["Id"]);
            string error;
            switch (path)
            {
                case "portfolio/list":
                    return Answer(true, "", new JArray(user.Portfolios.Select(p => new JObject { ["portfolioNumber"] = p.Id, ["portfolioName"] = p.Name, ["isDerivative"] = false })));
                case "portfolio/queue":
                    return portfolio == null ? Answer(false, "No such portfolio.", null) : Answer(true, "", "Q" + portfolio.Id);
                case "portfolio/purchasepower":
                    return portfolio == null ? Answer(false, "No such portfolio.", null)
                        : Answer(true, "", new JObject { ["purchasepower"] = (double)BrokerBook.PurchasePower(user, portfolio), ["ppcurrency"] = 682 });
                case "portfolio/positions":
                    return portfolio == null ? Answer(false, "No such portfolio.", null) : Answer(true, "", new JObject
                    {
                        ["tradingAccountPositionInfoList"] = new JArray(portfolio.Positions.Select(h => new JObject
                        {
                            ["exchangecode"] = 98, ["symbol"] = h.Key, ["quantity"] = (int)h.Value[0],
                            ["freeQuantity"] = (int)h.Value[0] - BrokerBook.Blocked(user, portfolio, h.Key), ["cost"] = (double)h.Value[1]
                        }))
                    });
                case "order/list":
                    return portfolio == null ? Answer(false, "No such portfolio.", null)
                        : Answer(true, "", new JObject { ["orders"] = new JArray(user.Orders.Where(o => o.Portfolio == portfolio.Id).Select(OrderJson)) });
                case "order/preconfirm":
                case "order/preconfirmupdate":
                    decimal value = (int)BrokerBook.Decimal(body["Quantity"]) * BrokerBook.Decimal(body["Price"]);
                    return portfolio == null ? Answer(false, "No such portfolio.", null)
                        : Answer(true, "", new JObject { ["amount"] = (double)value, ["fees"] = 0, ["total"] = (double)value, ["warningMessage"] = "", ["vatamount"] = 0, ["vatamountequ"] = 0 });
                case "order/confirm":
                    Console.WriteLine("  " + Broker + ": order received, ExpirationType " + body["ExpirationType"] + ", ExpirationTillDate " + body["ExpirationTillDate"]);
                    order = BrokerBook.Place(user, portfolio == null ? null : portfolio.Id, (string)body["Symbol"], (int)BrokerBook.Decimal(body["Type"]) == 1,
                        (int)BrokerBook.Decimal(body["ExecutionType"]) == 7, (int)BrokerBook.Decimal(body["Quantity"]), BrokerBook.Decimal(body["Price"]), (int)BrokerBook.Decimal(body["ExpirationType"]), out error);
                    return order == null ? Answer(false, error, null) : Answer(true, "", new JObject { ["orderNumber"] = int.Parse(order.Id) });
                case "order/confirmupdate":
                    error = BrokerBook.Modify(user, order, (int)BrokerBook.Decimal(body["Quantity"]), BrokerBook.Decimal(body["Price"]));
                    return Answer(error == null, error ?? "", error == null ? new JObject { ["orderNumber"] = int.Parse(order.Id) } : null);
                case "order/cancel":
                    error = BrokerBook.Cancel(user, order);
                    return Answer(error == null, error ?? "", error == null ? new JObject { ["orderNumber"] = int.Parse(order.Id) } : null);
                case "order/details":
                    if (order == null)
                        return Answer(false, "No such order.", null);
                    return Answer(true, "", new JObject
                    {
                        ["result"] = new JObject
                        {
                            ["orderNo"] = int.Parse(order.Id), ["portfolio"] = int.Parse(order.Portfolio), ["exchangeCode"] = 98, ["symbol"] = order.Symbol, ["symbolNameEn"] = order.Symbol,
                            ["side"] = order.Buy ? 1 : 2, ["executionType"] = order.AtMarket ? 7 : 5, ["price"] = (double)order.Price, ["averagePrice"] = (double)order.FillPrice,
                            ["quantity"] = order.Quantity, ["filledQuantity"] = order.Status == "Filled" ? order.Quantity : 0, ["remainingQuantity"] = order.IsOpen ? order.Quantity : 0,
                            ["validTill"] = order.TimeInForce, ["validTillDate"] = order.Expiry.ToString("yyyyMMdd"), ["orderstatus"] = Status(order),
                            ["orderDate"] = order.Created.ToString("yyyyMMdd"), ["orderDateTime"] = order.Created.ToString("s"), ["estimatedAmount"] = (double)order.Value,
                            ["executionAmount"] = order.Status == "Filled" ? (double)order.Value : 0, ["netAmount"] = (double)order.Value
                        },
                        ["actions"] = new JArray(order.History.Select((h, i) => new JObject
                        {
                            ["sequencenumber"] = (i + 1).ToString(), ["actiondate"] = h.Item2.ToString("yyyyMMdd"), ["validtill"] = order.TimeInForce.ToString(), ["actiontype"] = h.Item1 == "Filled" ? 6 : h.Item1 == "Cancelled" ? 4 : h.Item1 == "Modified" ? 2 : 1,
                            ["dealquantity"] = h.Item1 == "Filled" ? h.Item3 : 0, ["price"] = (double)h.Item4, ["netdealamount"] = h.Item1 == "Filled" ? (double)(h.Item3 * h.Item4) : 0,
                            ["actionstatus"] = "A", ["lastupdated"] = h.Item2.ToString("yyyyMMdd"), ["orderside"] = order.Buy ? 1 : 2
                        }))
                    });
            }
            return Answer(false, "Unknown request.", null);
        }

        /// <summary>GET authorize?redirect_uri&amp;state&amp;code_challenge: back to the program's listener with a new code.</summary>
        static string Authorize(Request request)
        {
            var query = request.Http.QueryString;
            string code = Guid.NewGuid().ToString("N");
            lock (Tokens)
                Codes[code] = Tuple.Create(BrokerBook.FirstUser(Broker), query["code_challenge"]);
            string[] states = query.GetValues("state") ?? new string[0];
            request.Status = 302;
            request.Response.RedirectLocation = query["redirect_uri"] + "?code=" + code + "&state=" + Uri.EscapeDataString(states.LastOrDefault() ?? "");
            return "";
        }

        /// <summary>POST token (a form): a code with its PKCE verifier, or a refresh token, for {access_token, refresh_token}.</summary>
        static string Token(Request request)
        {
            Dictionary<string, string> form = request.Body.Split('&').Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "");
            Func<string, string> field = name => form.ContainsKey(name) ? form[name] : "";
            BrokerUser user = null;
            lock (Tokens)
            {
                Tuple<BrokerUser, string> code;
                if (field("grant_type") == "refresh_token")
                    Tokens.TryGetValue(field("refresh_token"), out user);
                else if (Codes.TryGetValue(field("code"), out code) && code.Item2 == Challenge(field("code_verifier")))
                {
                    Codes.Remove(field("code"));
                    user = code.Item1;
                }
                if (user == null)
                {
                    request.Status = 400;
                    return new JObject { ["error"] = "invalid_grant" }.ToString();
                }
                string access = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
                Tokens[access] = Tokens[refresh] = user;
                return new JObject { ["access_token"] = access, ["refresh_token"] = refresh, ["token_type"] = "Bearer", ["expires_in"] = "3600" }.ToString();
            }
        }

        /// <summary>The S256 challenge of a PKCE verifier (base64url of its SHA-256).</summary>
        static string Challenge(string verifier)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier))).Replace('+', '-').Replace('/', '_').TrimEnd('=');
        }

        static JObject OrderJson(BrokerOrder o)
        {
            return new JObject
            {
                ["orderId"] = o.Id, ["orderDate"] = o.Created.ToString("s"), ["exchangeCode"] = "98", ["symbol"] = o.Symbol, ["side"] = o.Buy ? 1 : 2,
                ["executionType"] = o.AtMarket ? 7 : 5, ["quantity"] = o.Quantity, ["executedQuantity"] = o.Status == "Filled" ? o.Quantity : 0,
                ["price"] = (double)(o.Status == "Filled" ? o.FillPrice : o.Price), ["status"] = Status(o), ["lastActionStatus"] = "A"
            };
        }

        /// <summary>The order states as NordevioOrders groups them: 1 open, 2 stopped or cancelled, 4 executed.</summary>
        static int Status(BrokerOrder o)
        {
            return o.Status == "Filled" ? 4 : o.Status == "Cancelled" ? 2 : 1;
        }

        static string Answer(bool success, string message, JToken data)
        {
            if (!success)
                Console.WriteLine("  " + Broker + ": " + message);
            return new JObject { ["isSuccess"] = success, ["isValidInput"] = success, ["message"] = message, ["responseCode"] = success ? "200" : "400", ["data"] = data }.ToString();
        }
    }
}
