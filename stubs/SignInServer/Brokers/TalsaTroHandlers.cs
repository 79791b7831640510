// Part of the sign-in stand-in: a stand-in for the TalsaTro broker's trading server, which is not
// here (TalsaTroHttpRequests: every request a JSON POST to the one address EXTERNAL_INFO's
// LINK_TALSATRO_BASE gives). A request is told by the fields of its body (TalsaTroLoader); a
// failure is {"error": {"rcMessage"}} (TalsaTroHttpDataRequest looks for "error"). The sign-in
// takes the user name, the password's SHA-1 and its RSA form (under the key the first request
// gave out), then the one-time code the stand-in sends (to its log); the session is a cookie.
// Two pairs of requests send the same body, so each pair gets one answer:
//  - Logout, GetPurchasePower (and, before the code is checked, ResendOtp) send "{}": a signed-in
//    session gets the purchase power (the session stays open; the program drops its own), one
//    waiting for its code gets a new code;
//  - GetPortfolioPositions and CloseAllPositions send {"Portfolio"}: both get the positions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class TalsaTroHandlers
    {
        const string Broker = "TalsaTro";
        static readonly RSACryptoServiceProvider Key = new RSACryptoServiceProvider(1024);
        /// <summary>The sessions whose code has been checked.</summary>
        static readonly HashSet<string> Verified = new HashSet<string>();
        /// <summary>The registration key given with each code: key to session.</summary>
        static readonly Dictionary<string, string> RegKeys = new Dictionary<string, string>();

        [Path("/TalsaTro")]
        public static string Answer(Request request)
        {
            JObject body = JObject.Parse(request.Body);
            var fields = new HashSet<string>(body.Properties().Select(p => p.Name));
            if (fields.SetEquals(new[] { "clientIp", "languageId" }))
                return new JObject { ["configvalue"] = Key.ToXmlString(false) }.ToString();
            if (fields.Contains("user_name"))
                return Login(request, body);
            if (fields.Contains("ConfirmationCode"))
                return VerifyOtp(request, body);
            BrokerUser user = BrokerBook.Session(request, Broker);
            System.Net.Cookie cookie = request.Http.Cookies[Broker + "Session"];
            bool verified;
            lock (Verified)
                verified = user != null && Verified.Contains(cookie.Value);
            if (fields.Count == 0 && user != null && !verified)
                return SendOtp(user, cookie.Value);
            if (!verified)
                return Failed("Your session has ended. Please sign in again.");
            return BrokerBook.Locked(() => Answer(user, body, fields));
        }

        static string Answer(BrokerUser user, JObject body, HashSet<string> fields)
        {
            string error;
            BrokerOrder order = BrokerBook.Order(user, (string)body["OrderReference"]);
            if (fields.Count == 0)
                return new JObject
                {
                    ["customerNo"] = Customer(user),
                    ["accountDetails"] = new JArray(user.Portfolios.Select(p => new JObject
                    {
                        ["portfolioNo"] = p.Id, ["portfolioName"] = p.Name, ["acctCcy"] = p.Currency, ["acctStatus"] = "A",
                        ["buyingPower"] = BrokerBook.Number(BrokerBook.PurchasePower(user, p)), ["cashBalance"] = BrokerBook.Number(p.Cash),
                        ["blockedAmount"] = BrokerBook.Number(BrokerBook.Reserved(user, p)), ["cashForWithdrawal"] = BrokerBook.Number(BrokerBook.PurchasePower(user, p)),
                        ["unSettledSales"] = "0", ["netSecurityValue"] = BrokerBook.Number(BrokerBook.MarketValue(p)),
                        ["accountNetworth"] = BrokerBook.Number(p.Cash + BrokerBook.MarketValue(p)), ["marginLimit"] = "0", ["overDraftLimit"] = "0", ["pendingWIthdrawal"] = "0"
                    }))
                }.ToString();
            if (fields.SetEquals(new[] { "Portfolio" }))
                return new JObject
                {
                    ["customerNo"] = Customer(user),
                    ["portfolioDetails"] = new JArray(user.Portfolios.Where(p => string.IsNullOrEmpty((string)body["Portfolio"]) || p.Id == (string)body["Portfolio"]).Select(p => new JObject
                    {
                        ["customerNo"] = Customer(user), ["portfolioNo"] = p.Id, ["portfolioName"] = p.Name, ["pfAccType"] = "1", ["portfolioStatus"] = "A",
                        ["portfolioCcy"] = p.Currency, ["costValue"] = BrokerBook.Number(BrokerBook.Cost(p)), ["marketValue"] = BrokerBook.Number(BrokerBook.MarketValue(p)),
                        ["holdingDetails"] = new JArray(p.Positions.Select(h => new JObject
                        {
                            ["instrument"] = h.Key, ["exchange"] = p.Market, ["avgCost"] = BrokerBook.Number(h.Value[1] / h.Value[0]), ["avgBCost"] = BrokerBook.Number(h.Value[1] / h.Value[0]),
                            ["lastPrice"] = BrokerBook.Number(BrokerBook.LastPrice(h.Key, p.Market)), ["costValue"] = BrokerBook.Number(h.Value[1]),
                            ["marketValue"] = BrokerBook.Number(h.Value[0] * BrokerBook.LastPrice(h.Key, p.Market)), ["qty"] = BrokerBook.Number(h.Value[0]),
                            ["balanceQty"] = BrokerBook.Number(h.Value[0]), ["sellPendingQuantity"] = BrokerBook.Blocked(user, p, h.Key).ToString(), ["unSettledBuy"] = "0", ["unSettledSell"] = "0"
                        }))
                    }))
                }.ToString();
            if (fields.SetEquals(new[] { "OrderReference" }))
                return order == null ? Failed("No such order.") : new JObject { ["customerNo"] = Customer(user), ["portfolioNo"] = order.Portfolio, ["orderDetails"] = new JArray(OrderJson(user, order)) }.ToString();
            if (fields.Contains("CreatedSince") || fields.Contains("PageSize"))
            {
                DateTime since;
                List<BrokerOrder> orders = user.Orders.Where(o => string.IsNullOrEmpty((string)body["Portfolio"]) || o.Portfolio == (string)body["Portfolio"])
                    .Where(o => string.IsNullOrEmpty((string)body["OrderStatus"]) || (string)body["OrderStatus"] == StatusCode(o.Status))
                    .Where(o => body["OrderSide"] == null || (string)body["OrderSide"] == (o.Buy ? "2" : "1"))
                    .Where(o => !DateTime.TryParseExact((string)body["CreatedSince"] ?? "", "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out since) || o.Created >= since)
                    .Where(o => body["OrderReference"] == null || (string)body["OrderReference"] == o.Id)
                    .Where(o => body["Symbol"] == null || (string)body["Symbol"] == o.Symbol).ToList();
                return new JObject { ["customerNo"] = Customer(user), ["lastItem"] = "", ["pendOrderCount"] = orders.Count(o => o.IsOpen), ["orderDetails"] = new JArray(orders.Select(o => OrderJson(user, o))) }.ToString();
            }
            if (fields.Contains("Qty") && fields.Contains("OrderReference"))
            {
                error = fields.Contains("OrderStatus") ? BrokerBook.Cancel(user, order) : BrokerBook.Modify(user, order, (int)BrokerBook.Decimal(body["Qty"]), BrokerBook.Decimal(body["Price"]));
                return error != null ? Failed(error) : new JObject { ["orderRefNo"] = order.Id, ["customerNo"] = Customer(user), ["portfolioNo"] = order.Portfolio }.ToString();
            }
            if (fields.Contains("Qty"))
            {
                Console.WriteLine("  " + Broker + ": order received, TimeType " + body["TimeType"] + ", ExpiryDate " + body["ExpiryDate"]);
                order = BrokerBook.Place(user, (string)body["Portfolio"], (string)body["Symbol"], (string)body["OrderSide"] == "2", (string)body["PriceType"] == "1",
                    (int)BrokerBook.Decimal(body["Qty"]), BrokerBook.Decimal(body["Price"]), (int)BrokerBook.Decimal(body["TimeType"]), out error);
                if (order != null && body["ExpiryDate"] != null)
                    order.Expiry = DateTime.ParseExact((string)body["ExpiryDate"], "yyyyMMdd", null);
                return order == null ? Failed(error) : new JObject { ["orderRefNo"] = order.Id, ["customerNo"] = Customer(user), ["portfolioNo"] = order.Portfolio }.ToString();
            }
            return Failed("Unknown request.");
        }

        static string Login(Request request, JObject body)
        {
            BrokerUser user = BrokerBook.User(Broker, (string)body["user_name"] ?? "");
            string password = null;
            try { password = Encoding.UTF8.GetString(Key.Decrypt(Convert.FromBase64String((string)body["user_passwordrsa"] ?? ""), false)); }
            catch (Exception) { }
            if (user == null || password != user.Password || (string)body["user_password"] != Sha1(user.Password))
                return Failed("The user name or password is wrong.");
            return SendOtp(user, BrokerBook.OpenSession(request, user));
        }

        static string SendOtp(BrokerUser user, string session)
        {
            string regKey = Guid.NewGuid().ToString("N");
            lock (RegKeys)
                RegKeys[regKey] = session;
            BrokerBook.SendOtp(user);
            return new JObject { ["otpExpiry"] = new JObject { ["expiryDateTime"] = DateTime.Now.AddMinutes(2).ToString("yyyyMMddHHmmss"), ["mobileNo"] = user.Mobile, ["regKey"] = regKey } }.ToString();
        }

        static string VerifyOtp(Request request, JObject body)
        {
            BrokerUser user = BrokerBook.Session(request, Broker);
            string session;
            lock (RegKeys)
                RegKeys.TryGetValue((string)body["RegKey"] ?? "", out session);
            string hex = (string)body["ConfirmationCode"] ?? "";
            string code = hex.Length % 2 == 0 && hex.All(Uri.IsHexDigit) ? Encoding.ASCII.GetString(Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray()) : "";
            if (user == null || session != request.Http.Cookies[Broker + "Session"].Value || !BrokerBook.CheckOtp(user, code))
                return Failed("The verification code is wrong.");
            lock (Verified)
                Verified.Add(session);
            return new JObject
            {
                ["rcUser"] = new JObject
                {
                    ["userId"] = user.Name, ["customerNo"] = Customer(user), ["userAlias"] = user.FullName, ["language"] = "en", ["2FAAuthenticated"] = "Y",
                    ["profile"] = new JObject { ["customerNo"] = Customer(user), ["defaultPortfolioNo"] = user.Portfolios[0].Id, ["customerName"] = user.FullName }
                }
            }.ToString();
        }

        static JObject OrderJson(BrokerUser user, BrokerOrder o)
        {
            int filled = o.Status == "Filled" ? o.Quantity : 0;
            return new JObject
            {
                ["orderRefNo"] = o.Id, ["customerNo"] = Customer(user), ["portfolioNo"] = o.Portfolio, ["exchOrderRefNo"] = "E" + o.Id, ["orderDateTime"] = o.Created.ToString("yyyy-MM-dd"),
                ["orderSide"] = o.Buy ? "I" : "O", ["instrument"] = o.Symbol, ["orderType"] = o.AtMarket ? "M" : "L", ["timeInForce"] = TimeInForce(o.TimeInForce),
                ["expiryDate"] = o.Expiry.ToString("yyyy-MM-dd"), ["orderStatus"] = StatusCode(o.Status), ["orderStatusDesc"] = o.Status,
                ["orderQty"] = o.Quantity, ["pendingQty"] = o.IsOpen ? o.Quantity : 0, ["fillQty"] = filled, ["orderPrice"] = o.Price, ["avgPrice"] = o.FillPrice,
                ["totalOrderVal"] = o.Value, ["commission"] = 0, ["netOrderVal"] = o.Value, ["isChangeAllowed"] = o.IsOpen ? "Y" : "N", ["isCancelAllowed"] = o.IsOpen ? "Y" : "N",
                ["isDeleteAllowed"] = "N", ["lastUpdate"] = o.Updated.ToString("yyyy-MM-dd"), ["transCcy"] = "SAR", ["settlementCcy"] = "SAR", ["rejectedReason"] = o.Reason,
                ["executionDetails"] = new JArray(o.History.Where(h => h.Item1 == "Filled").Select(h => new JObject
                {
                    ["executionID"] = 1, ["execVol"] = h.Item3, ["execPrice"] = h.Item4, ["commission"] = 0,
                    ["execDateTime"] = h.Item2.ToString("yyyy-MM-dd"), ["settlementDate"] = h.Item2.AddDays(2).ToString("yyyy-MM-dd")
                }))
            };
        }

        /// <summary>The codes TalsaTroParser reads: an order in the queue is "IN", a cancelled one "CN", a filled one "FILLED" (the code its search sends).</summary>
        static string StatusCode(string status)
        {
            return status == "Filled" ? "FILLED" : status == "Cancelled" ? "CN" : "IN";
        }

        /// <summary>A request's time type (TalsaTroTimeParameterType) as the parser reads it: day, good till cancelled, good till date.</summary>
        static string TimeInForce(int sent)
        {
            return sent == 1 ? "C" : sent == 6 || sent == 13 ? "G" : "D";
        }

        static string Customer(BrokerUser user)
        {
            return "C-" + user.Name;
        }

        static string Sha1(string text)
        {
            using (SHA1 sha1 = SHA1.Create())
                return string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        static string Failed(string message)
        {
            Console.WriteLine("  " + Broker + ": " + message);
            return new JObject { ["error"] = new JObject { ["timestamp"] = DateTime.Now.ToString("s"), ["message"] = message, ["rcMessage"] = message } }.ToString();
        }
    }
}
