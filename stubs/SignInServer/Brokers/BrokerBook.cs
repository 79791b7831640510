// Part of the sign-in stand-in: what the brokers' stand-ins (the other files of this folder, one a
// broker) share, each for its own broker: its users, their sign-in (password, then a one-time code
// that it "sends" by printing it to its log) and sessions (a cookie), their portfolios' cash and
// positions (Data/Brokers.json) and orders (those of earlier today from Brokers.json, filled or open, and
// those they send, kept while it runs). An order at or
// better than the company's last price (Brokers.json "prices") fills at that price; another stays
// open until it is modified to such a price or cancelled. A buy needs the purchase power (the cash
// less what the open buys hold), a sell the shares not already held by open sells.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public class BrokerUser
    {
        public string Broker, Name, Password, Mobile, FullName, Otp;
        public List<BrokerPortfolio> Portfolios = new List<BrokerPortfolio>();
        public List<BrokerOrder> Orders = new List<BrokerOrder>();
    }

    public class BrokerPortfolio
    {
        public string Id, Name, Market, Currency;
        public decimal Cash;
        /// <summary>Symbol (the broker's own, without the market) to quantity and total cost.</summary>
        public Dictionary<string, decimal[]> Positions = new Dictionary<string, decimal[]>();
    }

    public class BrokerOrder
    {
        public string Id, Portfolio, Symbol, Status = "Open", Reason = "";
        public bool Buy, AtMarket;
        public int Quantity, TimeInForce;
        public decimal Price, FillPrice;
        public DateTime Created = DateTime.Now, Updated = DateTime.Now, Expiry = DateTime.Today;
        /// <summary>What happened to it, oldest first: (status, date, quantity, price).</summary>
        public List<Tuple<string, DateTime, int, decimal>> History = new List<Tuple<string, DateTime, int, decimal>>();
        public bool IsOpen { get { return Status == "Open"; } }
        public decimal Value { get { return Quantity * (Status == "Filled" ? FillPrice : Price); } }
    }

    public static class BrokerBook
    {
        static readonly object Lock = new object();
        static readonly Dictionary<string, BrokerUser> Users = new Dictionary<string, BrokerUser>();
        static readonly Dictionary<string, BrokerUser> Sessions = new Dictionary<string, BrokerUser>();
        static readonly Random Random = new Random();
        static int lastOrder = 1000;

        /// <summary>All of the book's work runs under one lock.</summary>
        public static T Locked<T>(Func<T> work)
        {
            lock (Lock)
                return work();
        }

        /// <summary>A broker's user, read from Data/Brokers.json the first time it is asked for.</summary>
        public static BrokerUser User(string broker, string name)
        {
            lock (Lock)
            {
                BrokerUser user;
                if (Users.TryGetValue(broker + "/" + name, out user))
                    return user;
                JToken data = ((JArray)Data()["brokers"][broker]).FirstOrDefault(u => (string)u["user"] == name);
                if (data == null)
                    return null;
                user = new BrokerUser { Broker = broker, Name = name, Password = (string)data["password"], Mobile = (string)data["mobile"], FullName = (string)data["name"] };
                foreach (JToken p in data["portfolios"])
                {
                    var portfolio = new BrokerPortfolio { Id = (string)p["id"], Name = (string)p["name"], Market = (string)p["market"], Currency = (string)p["currency"], Cash = (decimal)p["cash"] };
                    foreach (JToken position in p["positions"])
                        portfolio.Positions[(string)position["symbol"]] = new[] { (decimal)position["quantity"], (decimal)position["quantity"] * (decimal)position["cost"] };
                    user.Portfolios.Add(portfolio);
                }
                // The orders of earlier today: filled (their shares already among the positions) or open.
                DateTime earlier = DateTime.Now.AddHours(-1) < DateTime.Today ? DateTime.Today : DateTime.Now.AddHours(-1);
                foreach (JToken o in data["orders"] ?? new JArray())
                {
                    var order = new BrokerOrder
                    {
                        Id = (++lastOrder).ToString(), Portfolio = (string)o["portfolio"], Symbol = (string)o["symbol"], Buy = (bool)o["buy"], Quantity = (int)o["quantity"],
                        Price = (decimal)o["price"], FillPrice = (decimal)o["price"], Status = (string)o["status"], TimeInForce = 4, Created = earlier, Updated = earlier.AddSeconds(1), Expiry = DateTime.Today
                    };
                    order.History.Add(Tuple.Create("Open", order.Created, order.Quantity, order.Price));
                    order.History.Add(Tuple.Create(order.Status, order.Updated, order.Quantity, order.Price));
                    user.Orders.Add(order);
                }
                return Users[broker + "/" + name] = user;
            }
        }

        /// <summary>The broker's first user: the one signed in on the broker's own web page (OAuth sign-in).</summary>
        public static BrokerUser FirstUser(string broker)
        {
            return User(broker, (string)Data()["brokers"][broker][0]["user"]);
        }

        static JObject Data()
        {
            return JObject.Parse(Program.Data("Brokers.json"));
        }

        /// <summary>The user whose password this is, else null.</summary>
        public static BrokerUser SignIn(string broker, string name, string password)
        {
            BrokerUser user = User(broker, name ?? "");
            return user != null && user.Password == password ? user : null;
        }

        /// <summary>A new one-time code for the user, "sent" to the user's mobile: printed to the log.</summary>
        public static void SendOtp(BrokerUser user)
        {
            lock (Lock)
                user.Otp = Random.Next(1000, 10000).ToString();
            Console.WriteLine("  " + user.Broker + ": one-time code for " + user.Name + " (mobile " + user.Mobile + "): " + user.Otp);
        }

        /// <summary>True when the code is the one last sent; a code is good once.</summary>
        public static bool CheckOtp(BrokerUser user, string code)
        {
            lock (Lock)
            {
                if (user == null || user.Otp == null || user.Otp != code)
                    return false;
                user.Otp = null;
                return true;
            }
        }

        /// <summary>Opens a session of the user and sets its cookie on the answer.</summary>
        public static string OpenSession(Request request, BrokerUser user)
        {
            string id = Guid.NewGuid().ToString("N");
            lock (Lock)
                Sessions[id] = user;
            request.Response.AppendCookie(new System.Net.Cookie(user.Broker + "Session", id, "/"));
            return id;
        }

        /// <summary>The user of the session the request's cookie (or the id given) names, else null.</summary>
        public static BrokerUser Session(Request request, string broker, string id = null)
        {
            System.Net.Cookie cookie = request.Http.Cookies[broker + "Session"];
            id = id ?? (cookie == null ? null : cookie.Value);
            BrokerUser user;
            lock (Lock)
                return id != null && Sessions.TryGetValue(id, out user) && user.Broker == broker ? user : null;
        }

        public static void CloseSession(Request request, string broker)
        {
            System.Net.Cookie cookie = request.Http.Cookies[broker + "Session"];
            if (cookie != null)
                lock (Lock)
                    Sessions.Remove(cookie.Value);
        }

        /// <summary>The company's last price (symbol without the market), 0 when the market has no such company.</summary>
        public static decimal LastPrice(string symbol, string market)
        {
            JToken price = Data()["prices"][symbol + "." + market];
            return price == null ? 0 : (decimal)price;
        }

        public static BrokerPortfolio Portfolio(BrokerUser user, string id)
        {
            return user.Portfolios.FirstOrDefault(p => p.Id == id) ?? (string.IsNullOrEmpty(id) ? user.Portfolios.FirstOrDefault() : null);
        }

        public static BrokerOrder Order(BrokerUser user, string id)
        {
            return user.Orders.FirstOrDefault(o => o.Id == id);
        }

        /// <summary>What the portfolio's open buys hold of its cash.</summary>
        public static decimal Reserved(BrokerUser user, BrokerPortfolio portfolio)
        {
            return user.Orders.Where(o => o.Portfolio == portfolio.Id && o.IsOpen && o.Buy).Sum(o => o.Quantity * o.Price);
        }

        public static decimal PurchasePower(BrokerUser user, BrokerPortfolio portfolio)
        {
            return portfolio.Cash - Reserved(user, portfolio);
        }

        /// <summary>The shares of a position that open sells hold.</summary>
        public static int Blocked(BrokerUser user, BrokerPortfolio portfolio, string symbol)
        {
            return user.Orders.Where(o => o.Portfolio == portfolio.Id && o.IsOpen && !o.Buy && o.Symbol == symbol).Sum(o => o.Quantity);
        }

        public static decimal MarketValue(BrokerPortfolio portfolio)
        {
            return portfolio.Positions.Sum(p => p.Value[0] * LastPrice(p.Key, portfolio.Market));
        }

        public static decimal Cost(BrokerPortfolio portfolio)
        {
            return portfolio.Positions.Sum(p => p.Value[1]);
        }

        /// <summary>
        /// A new order, or null with the reason refused: an unknown portfolio or company, no
        /// quantity, a limit order without a price, not enough purchase power or shares.
        /// </summary>
        public static BrokerOrder Place(BrokerUser user, string portfolioId, string symbol, bool buy, bool atMarket, int quantity, decimal price, int timeInForce, out string error)
        {
            lock (Lock)
            {
                BrokerPortfolio portfolio = Portfolio(user, portfolioId);
                var order = new BrokerOrder { Portfolio = portfolio == null ? portfolioId : portfolio.Id, Symbol = symbol, Buy = buy, AtMarket = atMarket, TimeInForce = timeInForce };
                error = Check(user, portfolio, order, quantity, price);
                if (error != null)
                    return null;
                order.Id = (++lastOrder).ToString();
                Set(order, quantity, atMarket ? LastPrice(symbol, portfolio.Market) : price, "Open");
                user.Orders.Add(order);
                Fill(user, portfolio, order);
                return order;
            }
        }

        /// <summary>Why such an order would be refused (see Place), else null: for a broker that checks an order before it is sent.</summary>
        public static string Refused(BrokerUser user, string portfolioId, string symbol, bool buy, bool atMarket, int quantity, decimal price)
        {
            lock (Lock)
            {
                BrokerPortfolio portfolio = Portfolio(user, portfolioId);
                return Check(user, portfolio, new BrokerOrder { Symbol = symbol, Buy = buy, AtMarket = atMarket }, quantity, price);
            }
        }

        /// <summary>An open order's new quantity and price (then filled if it now may be), or the reason refused.</summary>
        public static string Modify(BrokerUser user, BrokerOrder order, int quantity, decimal price)
        {
            lock (Lock)
            {
                if (order == null || !order.IsOpen)
                    return "The order is not open.";
                BrokerPortfolio portfolio = Portfolio(user, order.Portfolio);
                int oldQuantity = order.Quantity;
                order.Quantity = 0;
                string error = Check(user, portfolio, order, quantity, order.AtMarket ? LastPrice(order.Symbol, portfolio.Market) : price);
                order.Quantity = oldQuantity;
                if (error != null)
                    return error;
                Set(order, quantity, order.AtMarket ? LastPrice(order.Symbol, portfolio.Market) : price, "Modified");
                Fill(user, portfolio, order);
                return null;
            }
        }

        public static string Cancel(BrokerUser user, BrokerOrder order)
        {
            lock (Lock)
            {
                if (order == null || !order.IsOpen)
                    return "The order is not open.";
                order.Status = "Cancelled";
                order.Updated = DateTime.Now;
                order.History.Add(Tuple.Create("Cancelled", order.Updated, order.Quantity, order.Price));
                return null;
            }
        }

        static string Check(BrokerUser user, BrokerPortfolio portfolio, BrokerOrder order, int quantity, decimal price)
        {
            if (portfolio == null)
                return "No such portfolio.";
            decimal last = LastPrice(order.Symbol, portfolio.Market);
            if (last == 0)
                return "No such company in the portfolio's market: " + order.Symbol + ".";
            if (quantity <= 0)
                return "The quantity must be above zero.";
            if (!order.AtMarket && price <= 0)
                return "A limit order needs a price.";
            if (order.Buy && quantity * (order.AtMarket ? last : price) > PurchasePower(user, portfolio))
                return "Not enough purchase power.";
            decimal[] held;
            if (!order.Buy && quantity > (portfolio.Positions.TryGetValue(order.Symbol, out held) ? held[0] : 0) - Blocked(user, portfolio, order.Symbol))
                return "Not enough shares to sell.";
            return null;
        }

        static void Set(BrokerOrder order, int quantity, decimal price, string what)
        {
            order.Quantity = quantity;
            order.Price = price;
            order.Updated = DateTime.Now;
            order.History.Add(Tuple.Create(what, order.Updated, quantity, price));
        }

        /// <summary>Fills an open order whose price is at or better than the last price, at the last price.</summary>
        static void Fill(BrokerUser user, BrokerPortfolio portfolio, BrokerOrder order)
        {
            decimal last = LastPrice(order.Symbol, portfolio.Market);
            if (!order.IsOpen || !(order.AtMarket || (order.Buy ? order.Price >= last : order.Price <= last)))
                return;
            decimal[] held;
            if (!portfolio.Positions.TryGetValue(order.Symbol, out held))
                portfolio.Positions[order.Symbol] = held = new decimal[2];
            if (order.Buy)
            {
                portfolio.Cash -= order.Quantity * last;
                held[1] += order.Quantity * last;
            }
            else
            {
                portfolio.Cash += order.Quantity * last;
                held[1] -= held[1] * order.Quantity / held[0];
            }
            held[0] += order.Buy ? order.Quantity : -order.Quantity;
            if (held[0] == 0)
                portfolio.Positions.Remove(order.Symbol);
            order.Status = "Filled";
            order.FillPrice = last;
            order.Updated = DateTime.Now;
            order.History.Add(Tuple.Create("Filled", order.Updated, order.Quantity, last));
        }

        public static string Number(decimal value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }

        public static decimal Decimal(JToken value)
        {
            decimal result;
            return value != null && decimal.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
