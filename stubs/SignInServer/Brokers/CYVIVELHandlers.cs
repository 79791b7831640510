// Part of the sign-in stand-in: a stand-in for the CYVIVEL broker's trading server (its GBS
// back office), which is not here (CYVIVELHttpRequests: every request a form POST to the one
// address CYVIVEL_BaseURL gives: the Api table's Url_CYVIVEL_Base with the domain the session
// login's Ixrinex block gives). A request is told by its fields (CYVIVELLoader). The program keeps
// no cookie for it, so the stand-in's session is the one of this machine: the user whose code was
// last checked, until the logout.
//
// The program checks its answers by keys it hides (CYVIVELHttpDataRequest.VerifyResponse, through
// bv.ajj, whose stand-in gives back each key's number as text), so the stand-in answers under those
// numbers: the login's return code "2033798" = "12390", the verification's "2033874" (beside its
// "pagLoginOK"), the logout's "2033822"; any other answer that holds "2033768" is an error
// ("__errorData__"), so no other answer holds it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class CYVIVELHandlers
    {
        const string Broker = "CYVIVEL", Branch = "01";
        const string ErrorKey = "2033768", LoginCodeKey = "2033798", LoginCodeOk = "12390", LogoutKey = "2033822", VerifiedKey = "2033874";

        /// <summary>The user of this machine's session, null when none is open.</summary>
        static BrokerUser signedIn;
        /// <summary>The orders checked and waiting for their confirmation: referrer to order.</summary>
        static readonly Dictionary<string, Pending> Waiting = new Dictionary<string, Pending>();

        class Pending
        {
            public string Portfolio, Symbol;
            public bool Buy, AtMarket;
            public int Quantity, TimeInForce;
            public decimal Price;
            public DateTime Expiry;
        }

        [Path("/CYVIVEL")]
        public static string Answer(Request request)
        {
            Dictionary<string, List<string>> form = Form(request.Body);
            var fields = new HashSet<string>(form.Keys);
            if (fields.SetEquals(new[] { "clientKey", "applicationType" }))
                return Logged("encryption key", new JObject { ["EnablePasswordEncryption"] = false }.ToString());
            if (fields.Contains("userName") && fields.Contains("verifyCode"))
                return Logged("verification", Verify(form));
            if (fields.Contains("userName"))
                return Logged("login", Login(form));
            if (fields.SetEquals(new[] { "lang", "clientKey", "applicationType" }))
            {
                signedIn = null;
                return Logged("logout", new JObject { [LogoutKey] = "false", ["ReturnCode"] = 0, ["msg"] = "", ["msgDescription"] = "", ["EnablePasswordEncryption"] = "false", ["loginType"] = "1" }.ToString());
            }
            BrokerUser user = signedIn;
            bool keepAlive = fields.SetEquals(new[] { "referrer", "applicationType", "gBSCustomerCode" });
            if (user == null)
                return Logged("no session", keepAlive ? new JObject { ["status"] = 1 }.ToString() : Error("Your session has ended. Please sign in again.", "SessionExpired"));
            if (fields.Contains("gBSCustomerCode") && Value(form, "gBSCustomerCode") != Customer(user))
                return Error("No such customer.");
            if (keepAlive)
                return Logged("keep alive", new JObject { ["status"] = 0 }.ToString());
            return BrokerBook.Locked(() => Answer(user, form, fields));
        }

        static string Answer(BrokerUser user, Dictionary<string, List<string>> form, HashSet<string> fields)
        {
            if (fields.SetEquals(new[] { "referrer", "applicationType" }))
                return Logged("portfolios", Portfolios(user));
            if (fields.Contains("customerIdentityNo"))
                return Logged("holdings", Holdings(user, Part(Value(form, "securitySubAccountIdCombination"), 1)));
            if (fields.Contains("accountIdCombination"))
                return Logged("buying power", BuyingPower(user, Part(Value(form, "accountIdCombination"), 1)));
            if (fields.Contains("searchCustomerAccountInf"))
                return Logged("order search", Search(user, form));
            if (fields.Contains("searchParamsOrderStatus"))
                return Logged("open orders", Orders(user.Orders.Where(o => o.IsOpen)));
            if (fields.Contains("cancelOrderEditVal"))
                return Logged("cancel", Cancel(user, Value(form, "gBSOrderNumber")));
            if (fields.Contains("gBSOrderNumber") && fields.Contains("orderInsertionDate"))
                return Logged("order details", Details(user, Value(form, "gBSOrderNumber")));
            if (fields.Contains("confirmNewOrderResult"))
                return Logged("confirm order", Confirm(user, form));
            if (fields.Contains("orderStock") && fields.Contains("orderSource"))
                return Logged("check order", Validate(user, form));
            if (fields.Contains("orderStock"))
                return Logged("maximum quantity", MaximumQuantity(user, form));
            if (fields.Contains("modifiedOrderGBSOrderNumber") && Value(form, "referrer") == "orderModificationReferrerValue")
                return Logged("modify", Modify(user, form));
            if (fields.Contains("modifiedOrderGBSOrderNumber"))
            {
                BrokerOrder order = BrokerBook.Order(user, Value(form, "modifiedOrderGBSOrderNumber"));
                return Logged("order to modify", order == null ? Error("No such order.") : new JObject { ["order"] = Order(order) }.ToString());
            }
            if (fields.Contains("fundTransferFromValue"))
                return Logged("cash out", Transfer(user, Value(form, "fundTransferFromAccountID"), null, BrokerBook.Decimal(Value(form, "fundTransferFromValue"))));
            if (fields.Contains("fundTransferInternalValue"))
                return Logged("cash between portfolios", Transfer(user, Value(form, "fundTransferInternalFromAccountID"), Value(form, "fundTransferInternalToAccountID"), BrokerBook.Decimal(Value(form, "fundTransferInternalValue"))));
            return Logged("unknown request", Error("Unknown request."));
        }

        /// <summary>Prints which request this was (they share one address) and whether it was refused.</summary>
        static string Logged(string request, string answer)
        {
            Console.WriteLine("  CYVIVEL: " + request + (answer.Contains(ErrorKey) || answer.Contains("LOGIN_FAILED") || answer.Contains("WRONG_CODE") ? " (refused)" : ""));
            return answer;
        }

        // The password (unencrypted: the answers say EnablePasswordEncryption false), then a code
        // sent to the user's mobile (the log); the login's answer asks for it (ExecuteSecondStep).
        static string Login(Dictionary<string, List<string>> form)
        {
            BrokerUser user = BrokerBook.SignIn(Broker, Value(form, "userName"), Value(form, "password"));
            if (user == null)
                return new JObject { ["ReturnCode"] = 0, ["ExecuteSecondStep"] = false, ["msg"] = "LOGIN_FAILED", ["msgDescription"] = "The user name or the password is wrong.", ["EnablePasswordEncryption"] = "false", ["otpResendTimeout"] = "60" }.ToString();
            BrokerBook.SendOtp(user);
            return new JObject
            {
                [LoginCodeKey] = LoginCodeOk, ["ReturnCode"] = 1, ["ExecuteSecondStep"] = true, ["msg"] = "", ["msgDescription"] = "",
                ["MobileNumber"] = Masked(user.Mobile), ["EnablePasswordEncryption"] = "false", ["otpResendTimeout"] = "60", ["TILAExpirationDate"] = TilaExpiry()
            }.ToString();
        }

        static string Verify(Dictionary<string, List<string>> form)
        {
            BrokerUser user = BrokerBook.SignIn(Broker, Value(form, "userName"), Value(form, "password"));
            if (user == null || !BrokerBook.CheckOtp(user, Value(form, "verifyCode")))
                return new JObject { ["msg"] = "WRONG_CODE", ["msgDescription"] = "The verification code is wrong.", ["EnablePasswordEncryption"] = "false", ["otpResendTimeout"] = "60" }.ToString();
            signedIn = user;
            var page = new JObject { ["EnablePasswordEncryption"] = "false", ["otpResendTimeout"] = "60", ["internetId"] = user.Name, ["TILAExpirationDate"] = TilaExpiry() };
            return new JObject { [VerifiedKey] = page.DeepClone(), ["pagLoginOK"] = page }.ToString();
        }

        static string Portfolios(BrokerUser user)
        {
            return new JObject
            {
                ["saList"] = new JArray(user.Portfolios.Select(p => new JObject
                {
                    ["cicCode"] = Customer(user), ["emailAddress"] = user.Name + "@broker.invalid", ["saCode"] = p.Id, ["csdCode"] = p.Name, ["friendlyName"] = p.Name,
                    ["saBranchCode"] = Branch, ["saStatus"] = "A", ["firstname"] = user.FullName,
                    ["saSubAccountList"] = new JArray(new JObject
                    {
                        ["ssaCode"] = "0", ["customerCode"] = Customer(user), ["customerDesc"] = user.FullName,
                        ["caList"] = new JArray(CashAccount(p))
                    })
                }))
            }.ToString();
        }

        static JObject CashAccount(BrokerPortfolio p)
        {
            return new JObject
            {
                ["caBranchCode"] = Branch, ["caCode"] = "CA" + p.Id, ["bankAccountNumber"] = "SA00" + p.Id, ["IBAN"] = "SA00" + p.Id,
                ["currency"] = new JObject { ["currencyCode"] = p.Currency, ["currencyDesc"] = p.Currency, ["numdecimali"] = 2 }
            };
        }

        static string Holdings(BrokerUser user, string portfolioId)
        {
            BrokerPortfolio p = user.Portfolios.FirstOrDefault(x => x.Id == portfolioId);
            if (p == null)
                return Error("No such portfolio.");
            return new JObject
            {
                ["sa"] = new JObject { ["saCode"] = p.Id, ["ssaCode"] = "0", ["saBranchCode"] = Branch },
                ["holdings"] = new JArray(new JObject
                {
                    ["saCode"] = p.Id, ["saBranchCode"] = Branch, ["ssaCode"] = "0",
                    ["positions"] = new JArray(p.Positions.Select(h =>
                    {
                        int quantity = (int)h.Value[0], blocked = BrokerBook.Blocked(user, p, h.Key);
                        return new JObject
                        {
                            ["strum"] = new JObject { ["secCode"] = h.Key, ["secDesc"] = h.Key }, ["saCode"] = p.Id, ["saBranchCode"] = Branch, ["ssaCode"] = "0",
                            ["AvgCostPrice"] = (double)(h.Value[1] / h.Value[0]), ["costValue"] = (double)h.Value[1], ["mrkPrice"] = (double)BrokerBook.LastPrice(h.Key, p.Market),
                            ["qty"] = quantity, ["blockedQty"] = blocked, ["blockedQtySell"] = blocked, ["availableQty"] = quantity - blocked, ["fxVsRefCurr"] = 1
                        };
                    }))
                }),
                ["saldiData"] = new JArray()
            }.ToString();
        }

        static string BuyingPower(BrokerUser user, string portfolioId)
        {
            BrokerPortfolio p = user.Portfolios.FirstOrDefault(x => x.Id == portfolioId);
            if (p == null)
                return Error("No such portfolio.");
            double power = (double)BrokerBook.PurchasePower(user, p);
            return new JObject
            {
                ["caBalance"] = new JObject
                {
                    ["currencyCode"] = p.Currency, ["buyingPower"] = power, ["cashBalance"] = (double)p.Cash, ["bookedAmount"] = (double)BrokerBook.Reserved(user, p),
                    ["blockedAmount"] = 0.0, ["underSettlement"] = 0.0, ["availableForCashOut"] = power, ["fxVsRefCurr"] = 1.0
                },
                ["ca"] = CashAccount(p)
            }.ToString();
        }

        // The search of the my-orders screen: the portfolio (searchCustomerAccountInf), the dates
        // (by the day they were placed), the statuses, the side, a company or an order number.
        static string Search(BrokerUser user, Dictionary<string, List<string>> form)
        {
            var portfolios = new HashSet<string>(JArray.Parse(Value(form, "searchCustomerAccountInf")).Select(a => (string)a["securitySubAccountCode"]));
            DateTime from = Day(form, "searchParamsFrom"), to = Day(form, "searchParamsTo");
            List<string> statuses = form.ContainsKey("searchParamsOrderStatus") ? form["searchParamsOrderStatus"] : null;
            bool buys = form.ContainsKey("searchOrderBuy"), sells = form.ContainsKey("searchOrderSell");
            string key = Value(form, "searchParamsKey"), value = Value(form, "searchParamsValue");
            IEnumerable<BrokerOrder> found = user.Orders.Where(o => portfolios.Contains(o.Portfolio) && o.Created.Date >= from && o.Created.Date <= to
                && (statuses == null || statuses.Any(s => Status(s) == o.Status))
                && (buys == sells || o.Buy == buys)
                && (key != "symbolkey" || o.Symbol == value) && (key != "orderNumberKey" || o.Id == value));
            return Orders(found);
        }

        static string Orders(IEnumerable<BrokerOrder> orders)
        {
            return new JObject
            {
                ["ordersList"] = new JArray(orders.OrderByDescending(o => o.Created).Select(Order)),
                ["paging"] = new JObject { ["in_page"] = 1, ["in_pagerows"] = 100, ["in_totalrows"] = orders.Count(), ["out_totpagenum"] = 1, ["use_paging"] = false }
            }.ToString();
        }

        static string Details(BrokerUser user, string id)
        {
            BrokerOrder o = BrokerBook.Order(user, id);
            if (o == null)
                return Error("No such order.");
            JObject order = Order(o);
            order["VATamt"] = 0.0;
            order["validFrom"] = Date(o.Created);
            order["estimatedComm"] = new JObject { ["discriminator"] = 0, ["commItem"] = new JObject { ["total"] = 0.0, ["comm"] = 0.0, ["fees"] = 0.0 } };
            var executions = new JArray();
            if (o.Status == "Filled")
            {
                double amount = (double)(o.Quantity * o.FillPrice);
                var currency = new JObject { ["currCode"] = "SAR", ["currDesc"] = "SAR", ["numdecimali"] = 2 };
                executions.Add(new JObject
                {
                    ["status"] = 3, ["execQty"] = o.Quantity, ["prc"] = (double)o.FillPrice, ["amt"] = amount, ["totAmt"] = amount, ["amtCACurr"] = amount, ["totAmtCACurr"] = amount,
                    ["commCACurr"] = 0.0, ["feesCACurr"] = 0.0, ["fxVsRefCurr"] = 1.0, ["tradeCurr"] = currency, ["settCurr"] = currency.DeepClone(),
                    ["execDate"] = Date(o.Updated), ["settDate"] = Date(o.Updated.Date.AddDays(2)), ["keyope"] = "E" + o.Id, ["tranCode"] = o.Buy ? "BUY" : "SELL"
                });
            }
            return new JObject { ["order"] = order, ["execList"] = executions, ["cancModList"] = new JArray(), ["sa"] = new JObject { ["saCode"] = o.Portfolio } }.ToString();
        }

        // A new order is checked first (its referrer names it), then confirmed under that referrer.
        static string Validate(BrokerUser user, Dictionary<string, List<string>> form)
        {
            Pending order = Read(form);
            BrokerPortfolio p = user.Portfolios.FirstOrDefault(x => x.Id == order.Portfolio);
            string refused = BrokerBook.Refused(user, order.Portfolio, order.Symbol, order.Buy, order.AtMarket, order.Quantity, order.Price);
            if (refused != null)
                return Error(refused);
            string referrer = "NO" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Waiting[referrer] = order;
            decimal price = order.AtMarket ? BrokerBook.LastPrice(order.Symbol, p.Market) : order.Price;
            return new JObject
            {
                ["referrer"] = referrer, ["sa"] = new JObject { ["saCode"] = p.Id, ["saBranchCode"] = Branch, ["ssaCode"] = "0" }, ["ca"] = CashAccount(p),
                ["propOutOrd"] = new JObject
                {
                    ["strum"] = new JObject { ["secCode"] = order.Symbol }, ["saldi"] = new JObject { ["fxVsRefCurr"] = 1.0, ["buyingPower"] = (double)BrokerBook.PurchasePower(user, p) },
                    ["estAmt"] = (double)(order.Quantity * price), ["commission"] = 0.0, ["fees"] = 0.0, ["VATamt"] = 0.0, ["orderQty"] = order.Quantity,
                    ["sign"] = order.Buy ? 1 : 2, ["priceType"] = order.AtMarket ? 3 : 2, ["limPrice"] = (double)price, ["timeParam"] = order.TimeInForce,
                    ["validFrom"] = Date(DateTime.Now), ["expiryDate"] = Date(order.Expiry)
                }
            }.ToString();
        }

        static string Confirm(BrokerUser user, Dictionary<string, List<string>> form)
        {
            Pending pending;
            string referrer = Value(form, "referrer");
            if (!Waiting.TryGetValue(referrer ?? "", out pending))
                return Error("The order was not checked, or was already sent.");
            Waiting.Remove(referrer);
            if (Part(Value(form, "securitySubAccountIdCombination"), 1) != pending.Portfolio)
                return Error("The order was checked for another portfolio.");
            string error;
            BrokerOrder order = BrokerBook.Place(user, pending.Portfolio, pending.Symbol, pending.Buy, pending.AtMarket, pending.Quantity, pending.Price, pending.TimeInForce, out error);
            if (order == null)
                return Error(error);
            order.Expiry = pending.Expiry;
            return new JObject { ["referrer"] = referrer, ["propOutOrd"] = new JObject { ["rifOrd"] = new JObject { ["gbsOrderNumber"] = order.Id, ["stato"] = "OK" } } }.ToString();
        }

        // The most the portfolio can buy at the price (its purchase power over the price), or sell
        // (its free shares).
        static string MaximumQuantity(BrokerUser user, Dictionary<string, List<string>> form)
        {
            Pending order = Read(form);
            BrokerPortfolio p = user.Portfolios.FirstOrDefault(x => x.Id == order.Portfolio);
            if (p == null)
                return Error("No such portfolio.");
            decimal price = order.AtMarket ? BrokerBook.LastPrice(order.Symbol, p.Market) : order.Price;
            decimal power = BrokerBook.PurchasePower(user, p);
            decimal[] held;
            int most = order.Buy ? (price > 0 ? (int)Math.Floor(power / price) : 0)
                : (int)(p.Positions.TryGetValue(order.Symbol, out held) ? held[0] : 0) - BrokerBook.Blocked(user, p, order.Symbol);
            return new JObject { ["propOutOrd"] = new JObject { ["orderQty"] = most, ["buyingPowerPerSecurity"] = (double)power, ["VATamt"] = 0.0 } }.ToString();
        }

        // Only the values named in orderModificationEditedValues change.
        static string Modify(BrokerUser user, Dictionary<string, List<string>> form)
        {
            BrokerOrder order = BrokerBook.Order(user, Value(form, "modifiedOrderGBSOrderNumber"));
            if (order == null)
                return Error("No such order.");
            var edited = form.ContainsKey("orderModificationEditedValues") ? form["orderModificationEditedValues"] : new List<string>();
            int quantity = edited.Contains("quantity") ? (int)BrokerBook.Decimal(Value(form, "orderModificationQuantity")) : order.Quantity;
            bool wasAtMarket = order.AtMarket;
            decimal price = order.Price;
            if (edited.Contains("limitPrice"))
            {
                order.AtMarket = Value(form, "orderModificationLimitPrice") == "orderModificationLimitPriceMarketValue";
                price = order.AtMarket ? 0 : BrokerBook.Decimal(Value(form, "orderModificationLimitPrice"));
            }
            string error = BrokerBook.Modify(user, order, quantity, price);
            if (error != null)
            {
                order.AtMarket = wasAtMarket;
                return Error(error);
            }
            if (form.ContainsKey("orderModificationTimeParameter"))
                order.TimeInForce = TimeInForce(Value(form, "orderModificationTimeParameter"));
            if (form.ContainsKey("orderModificationExpiryDate"))
                order.Expiry = DateTime.ParseExact(Value(form, "orderModificationExpiryDate"), "yyyyMMdd", CultureInfo.InvariantCulture);
            return new JObject { ["order"] = Order(order) }.ToString();
        }

        static string Cancel(BrokerUser user, string id)
        {
            BrokerOrder order = BrokerBook.Order(user, id);
            string error = BrokerBook.Cancel(user, order);
            return error != null ? Error(error) : new JObject { ["ordersList"] = new JArray(Order(order)) }.ToString();
        }

        /// <summary>Cash out of a portfolio (to the bank when `to` is null, else to that portfolio), at most its purchase power.</summary>
        static string Transfer(BrokerUser user, string from, string to, decimal value)
        {
            BrokerPortfolio source = user.Portfolios.FirstOrDefault(p => p.Id == from), target = to == null ? null : user.Portfolios.FirstOrDefault(p => p.Id == to);
            if (source == null || (to != null && (target == null || target == source)))
                return Error("No such portfolio.");
            if (value <= 0 || value > BrokerBook.PurchasePower(user, source))
                return Error("The amount must be above zero and at most the portfolio's purchase power.");
            source.Cash -= value;
            if (target != null)
                target.Cash += value;
            return new JObject { ["status"] = 0 }.ToString();
        }

        // An order as CYVIVELOrderResponse reads it: status 1 accepted (open), 3 executed,
        // 11 cancelled; price type 2 limit, 3 at the market's price; sign 1 buy, 2 sell.
        static JObject Order(BrokerOrder o)
        {
            bool open = o.IsOpen, filled = o.Status == "Filled";
            return new JObject
            {
                ["gbsOrderNumber"] = o.Id, ["saCode"] = o.Portfolio, ["saBranchCode"] = Branch, ["ssaCode"] = "0",
                ["strum"] = new JObject { ["secCode"] = o.Symbol, ["ticker"] = o.Symbol, ["secDesc"] = o.Symbol },
                ["orderQty"] = o.Quantity, ["origOrdQty"] = o.History.Count > 0 ? o.History[0].Item3 : o.Quantity, ["execQty"] = filled ? o.Quantity : 0, ["remainingQty"] = open ? o.Quantity : 0,
                ["limPrice"] = (double)o.Price, ["priceType"] = o.AtMarket ? 3 : 2, ["sign"] = o.Buy ? 1 : 2, ["timeParam"] = o.TimeInForce, ["qtyParam"] = 0,
                ["status"] = open ? 1 : filled ? 3 : 11, ["isOpen"] = open, ["canBeAnnulled"] = open, ["canBeRevoked"] = open, ["qtyCanBeChanged"] = open,
                ["priceCanBeChanged"] = open, ["expiryDateCanBeChanged"] = open, ["canTimeInForceBeChanged"] = open, ["pendingCancMod"] = false,
                ["amount"] = (double)o.Value, ["totAmtExec"] = filled ? (double)(o.Quantity * o.FillPrice) : 0.0, ["execAmt"] = filled ? (double)(o.Quantity * o.FillPrice) : 0.0, ["fees"] = 0.0,
                ["insDate"] = Date(o.Created), ["expiryDate"] = Date(o.Expiry)
            };
        }

        /// <summary>The order a new-order or maximum-quantity request describes.</summary>
        static Pending Read(Dictionary<string, List<string>> form)
        {
            var order = new Pending
            {
                Portfolio = Part(Value(form, "accountId"), 1), Symbol = Value(form, "orderStock"), Buy = Value(form, "orderSign") == "1",
                AtMarket = Value(form, "orderPriceType") == "MARKET", Quantity = (int)BrokerBook.Decimal(Value(form, "orderQuantity")),
                Price = BrokerBook.Decimal(Value(form, "limitPrice")), TimeInForce = TimeInForce(Value(form, "timeParameter")), Expiry = DateTime.Today
            };
            if (form.ContainsKey("expiryYear"))
                order.Expiry = new DateTime((int)BrokerBook.Decimal(Value(form, "expiryYear")), (int)BrokerBook.Decimal(Value(form, "expiryMonth")), (int)BrokerBook.Decimal(Value(form, "expiryDay")));
            else if (form.ContainsKey("value"))
                order.Expiry = DateTime.Today.AddDays((int)BrokerBook.Decimal(Value(form, "value")));
            return order;
        }

        /// <summary>The time parameter the parser reads for the one the request names: 4 the day, 2 till a date, 1 fill or kill.</summary>
        static int TimeInForce(string requested)
        {
            switch (requested)
            {
                case "GTD": return 2;
                case "FOK": return 1;
                default: return 4;
            }
        }

        /// <summary>The stand-in's status of an order for a status a search names.</summary>
        static string Status(string searched)
        {
            switch (searched)
            {
                case "NEW": case "OPEN": return "Open";
                case "FILLED": case "EXECUTED": return "Filled";
                case "CANCELLED": return "Cancelled";
                default: return null;
            }
        }

        static JObject Date(DateTime date)
        {
            return new JObject { ["isnull"] = false, ["year"] = date.Year, ["month"] = date.Month, ["day"] = date.Day, ["hour"] = date.Hour, ["minute"] = date.Minute, ["second"] = date.Second, ["millis"] = date.Millisecond };
        }

        static DateTime Day(Dictionary<string, List<string>> form, string prefix)
        {
            try { return new DateTime(int.Parse(Value(form, prefix + "Year")), int.Parse(Value(form, prefix + "Month")), int.Parse(Value(form, prefix + "Day"))); }
            catch (Exception) { return prefix.EndsWith("From") ? DateTime.MinValue : DateTime.MaxValue.Date; }
        }

        static string Error(string message, string type = "Error")
        {
            return new JObject
            {
                [ErrorKey] = true, ["__errorCode__"] = 1, ["EnablePasswordEncryption"] = "false",
                ["__errorData__"] = new JObject { ["message"] = message, ["type"] = type, ["errorCodes"] = new JArray() }
            }.ToString();
        }

        static string Customer(BrokerUser user)
        {
            return "GBS-" + user.Name;
        }

        static string Masked(string mobile)
        {
            return mobile.Length > 4 ? new string('*', mobile.Length - 4) + mobile.Substring(mobile.Length - 4) : mobile;
        }

        static string TilaExpiry()
        {
            return DateTime.Today.AddYears(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>A part of an account combination ("branch-portfolio-..."), null when it has none.</summary>
        static string Part(string combination, int index)
        {
            string[] parts = (combination ?? "").Split('-');
            return index < parts.Length ? parts[index] : null;
        }

        static string Value(Dictionary<string, List<string>> form, string key)
        {
            List<string> values;
            return form.TryGetValue(key, out values) ? values.FirstOrDefault() : null;
        }

        /// <summary>A form body's fields; a field sent more than once (a list) keeps each value.</summary>
        static Dictionary<string, List<string>> Form(string body)
        {
            var form = new Dictionary<string, List<string>>();
            foreach (string pair in (body ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals)), value = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
                List<string> values;
                if (!form.TryGetValue(key, out values))
                    form[key] = values = new List<string>();
                values.Add(value);
            }
            return form;
        }
    }
}
