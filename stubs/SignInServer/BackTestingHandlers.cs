// Part of the sign-in stand-in: the back-testing server of the Quant edition, reached only from its
// own login (LoginLoader.LoginBackTesting at Ui.lang's Url_BackTestingLoaderLink, which only the Quant
// edition's BackTestingLogin sends; its answer's Links give the other addresses). It keeps each user's
// strategies (first those of Data/BackTestingStrategies.json) and alerts while it runs, and computes a
// strategy's results on the daily closes of Data/Bars/: it buys when its in-equation holds and sells
// when its out-equation holds. An equation is "A > B" or "A < B", A and B each CLOSE, MA(CLOSE,n) or a
// number. Titles and equations travel as the program's clsBackTestingCryptographyUtils writes them
// (AES under the text that the program's stand-in for that hidden key gives back, the number).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class BackTestingHandlers
    {
        static readonly ConcurrentDictionary<string, List<JObject>> Strategies = new ConcurrentDictionary<string, List<JObject>>();
        static readonly ConcurrentDictionary<string, Dictionary<string, JObject>> Alerts = new ConcurrentDictionary<string, Dictionary<string, JObject>>();

        /// <summary>The back-testing loader's envelope (BackTestingLoader.CheckIsSuccess).</summary>
        static JObject Ok(JToken data = null)
        {
            return new JObject { ["STATUS_FIELD"] = "SUCCESS_VALUE", ["data"] = data };
        }

        const string Failed = "{\"STATUS_FIELD\":\"FAILURE\"}";

        /// <summary>The back-testing user of the request: the signed-in user's name with "BT" before it.</summary>
        static string User(Request request)
        {
            string userName = Sessions.UserOf(request.Http.Headers["Authorization"]);
            return userName == null ? null : "BT" + userName;
        }

        /// <summary>
        /// POST (BackTestingLoadEsstionalDataService.LoadData): the settings the live login gives,
        /// under "Data", with the back-testing addresses under "Links", the trial flag, whether watch
        /// and alerts are allowed, and the trial's strategies limit.
        /// </summary>
        [Path("/BackTestingLoader")]
        public static string Login(Request request)
        {
            if (User(request) == null)
                return new JObject { ["Success"] = false, ["Response"] = new JObject { ["Message"] = "Not signed in." } }.ToString();
            string b = request.BaseUrl + "/BackTesting/";
            JObject data = LiveDataLoader.Options(request, "0");
            data["Links"] = new JObject
            {
                ["Link_CurrentSubscriptions"] = request.BaseUrl + "/CurrentSubscriptions/{0}", ["Link_SendMessageToSupport"] = request.BaseUrl + "/SupportMessages",
                ["Link_CheckForUpgrades"] = request.BaseUrl + "/Updates", ["Links_MarketLastTradingDateURL"] = new JObject(), ["Links_HistoricalPricesLoader"] = new JObject(),
                ["Link_StrategyBackTesting_Login"] = b + "User/{0}", ["Link_GetAllStrategies"] = b + "Strategies/{0}", ["Link_LoadUserStrategies"] = b + "Run/{0}",
                ["Link_GetStrategyRunningProgress"] = b + "Progress/{0}", ["Link_StrategiesSearchByMarket"] = b + "SearchByMarket/{0}?token={1}",
                ["Link_StrategyBackTestingAlertsGet"] = b + "Alerts/{0}", ["Link_StrategyBackTestingAlertsSave"] = b + "Alerts/{0}/Save/{1}", ["Link_StrategyBackTestingAlertsDelete"] = b + "Alerts/{0}/Delete/{1}"
            };
            data["TrialUser"] = "0";
            data["AcceptWatchAddAlert"] = "1";
            data["USER_STRATEGIES_COUNT_LIMIT"] = "10";
            return new JObject { ["Success"] = true, ["Data"] = data }.ToString();
        }

        /// <summary>
        /// GET User/{user name}, GetAllStrategies Strategies/{user}, LoadUserStrategies Run/{user},
        /// their running progress Progress/{user} (0: all run), POST SearchByMarket/{user}: the
        /// strategies' results on the market's companies (BackTestingParser.ParseJsonDataToListOfStrategiesInfo).
        /// </summary>
        [Path("/BackTesting")]
        public static string BackTesting(Request request)
        {
            string user = User(request);
            string[] parts = request.Rest.Split('/');
            if (user == null || parts.Length < 2 || parts[0] != "User" && parts[1] != user)
                return Failed;
            List<JObject> strategies = Strategies.GetOrAdd(user, _ => JArray.Parse(Program.Data("BackTestingStrategies.json")).Cast<JObject>().ToList());
            switch (parts[0])
            {
                case "User":
                    return "BT" + Uri.UnescapeDataString(parts[1]) == user ? Ok(user).ToString() : Failed;
                case "Strategies":
                    return Ok(new JArray(strategies.Select(s => new JObject
                    {
                        ["sId"] = s["sId"], ["active"] = "1", ["title"] = Encrypt((string)s["title"]), ["arabictitle"] = Encrypt((string)s["title"]), ["data_interval"] = "Daily",
                        ["in_equation"] = Encrypt((string)s["in_equation"]), ["in_equation_desc"] = Encrypt((string)s["in_equation"]), ["out_equation"] = Encrypt((string)s["out_equation"]),
                        ["out_equation_desc"] = Encrypt((string)s["out_equation"]), ["run_on_open"] = "0", ["user_id"] = user, ["stops"] = new JArray(),
                        ["createdat"] = "20260101 000000", ["updatedat"] = "20260101 000000"
                    }))).ToString();
                case "Run":
                    return Ok().ToString();
                case "Progress":
                    return Ok("0").ToString();
                case "SearchByMarket":
                    return SearchByMarket(JObject.Parse(request.Body), strategies);
                case "Alerts":
                    return AlertsOf(request, user, parts, strategies);
            }
            return Failed;
        }

        /// <summary>
        /// Body {interval, from_date ("yyyy-MM-dd 16:00:00"), initial_capital, commission (percent of
        /// each trade), watchlist_symbols (separated by "|"; the market's companies when empty),
        /// market_abbriviation}: a row a strategy, each company run with the initial capital.
        /// </summary>
        static string SearchByMarket(JObject body, List<JObject> strategies)
        {
            DateTime from = DateTime.ParseExact(((string)body["from_date"] ?? "").Split(' ')[0], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            double capital = double.Parse((string)body["initial_capital"], CultureInfo.InvariantCulture), commission = double.Parse((string)body["commission"] ?? "0", CultureInfo.InvariantCulture) / 100;
            string[] symbols = ((string)body["watchlist_symbols"] ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            List<Company> companies = MarketTape.Companies().Where(c => symbols.Length == 0 ? c.Market == (string)body["market_abbriviation"] && c.Ticker != "SMPI" : symbols.Contains(c.Symbol)).ToList();
            List<double> index = Closes("SMPI", from);
            var rows = new JArray();
            foreach (JObject strategy in strategies)
            {
                int wins = 0, losses = 0, bars = 0;
                double net = 0, hold = 0;
                foreach (Company company in companies)
                {
                    List<double> closes = Closes(company.Ticker, from);
                    hold += 100 * (closes.Last() / closes.First() - 1) / companies.Count;
                    double cash = capital, shares = 0, paid = 0;
                    for (int i = 0; i < closes.Count; i++)
                    {
                        if (shares == 0 && Holds((string)strategy["in_equation"], closes, i))
                        {
                            paid = cash;
                            shares = cash * (1 - commission) / closes[i];
                            cash = 0;
                        }
                        else if (shares > 0 && (Holds((string)strategy["out_equation"], closes, i) || i == closes.Count - 1))
                        {
                            cash = shares * closes[i] * (1 - commission);
                            shares = 0;
                            if (cash > paid) wins++; else losses++;
                        }
                        if (shares > 0) bars++;
                    }
                    net += cash - capital;
                }
                rows.Add(new JArray(strategy["sId"], wins, losses, capital * companies.Count, Math.Round(net, 2), Math.Round(100 * net / (capital * companies.Count), 2),
                    Math.Round(100 * (index.Last() / index.First() - 1), 2), Math.Round(hold, 2), "false", wins + losses == 0 ? 0 : Math.Round((double)bars / (wins + losses), 1)));
            }
            JObject answer = Ok();
            answer["HeadNames"] = new JObject { ["StrategyId"] = "0", ["WinTransactions"] = "1", ["LossTransactions"] = "2", ["InitialCapital"] = "3", ["NetProfit"] = "4", ["AbsolutePerformance"] = "5",
                ["IndexPerformance"] = "6", ["BuyAndHoldPerformance"] = "7", ["InProgress"] = "8", ["AverageBarsHeld"] = "9" };
            answer["Data"] = rows;
            return answer.ToString();
        }

        /// <summary>The daily closes of a company (Data/Bars/) from a day on.</summary>
        static List<double> Closes(string ticker, DateTime from)
        {
            return Program.DataLines("Bars/" + ticker + ".txt").Select(l => l.Split(',')).Where(p => DateTime.ParseExact(p[0], "yyyyMMdd", CultureInfo.InvariantCulture) >= from)
                .Select(p => double.Parse(p[4], CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>Whether "A &gt; B" or "A &lt; B" holds on the i-th close (false while an average lacks closes).</summary>
        static bool Holds(string equation, List<double> closes, int i)
        {
            Match m = Regex.Match(equation, @"^\s*(\S+)\s*([<>])\s*(\S+)\s*$");
            if (!m.Success)
                throw new ArgumentException("Not an equation: " + equation);
            double? a = Value(m.Groups[1].Value, closes, i), b = Value(m.Groups[3].Value, closes, i);
            return a != null && b != null && (m.Groups[2].Value == ">" ? a > b : a < b);
        }

        static double? Value(string term, List<double> closes, int i)
        {
            Match ma = Regex.Match(term, @"^MA\(CLOSE,(\d+)\)$", RegexOptions.IgnoreCase);
            int n = ma.Success ? int.Parse(ma.Groups[1].Value) : 0;
            if (ma.Success)
                return i + 1 < n ? (double?)null : closes.Skip(i + 1 - n).Take(n).Average();
            return term.Equals("CLOSE", StringComparison.OrdinalIgnoreCase) ? closes[i] : double.Parse(term, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// GET Alerts/{user}: {"status", "alerts": [{_id, strategy_id, sendtomobile ("on"/"off"),
        /// emailme, audiofile ("on,N"), polist}]} (BackTestingAlertsParser); POST Alerts/{user}/Save/{id}
        /// (a new ID when none) the body {ReceiverEmail, StrategyId, Send_MobileNotification,
        /// SelectedSymbols, Alerts ("True-N": to the application, sound N)}, for a strategy of the user;
        /// POST Alerts/{user}/Delete/{id}.
        /// </summary>
        static string AlertsOf(Request request, string user, string[] parts, List<JObject> strategies)
        {
            Dictionary<string, JObject> alerts = Alerts.GetOrAdd(user, _ => new Dictionary<string, JObject>());
            lock (alerts)
            {
                string id = parts.Length > 3 ? Uri.UnescapeDataString(parts[3]) : "";
                if (parts.Length == 2)
                    return new JObject { ["status"] = "success", ["alerts"] = new JArray(alerts.Values) }.ToString();
                if (parts[2] == "Delete")
                    return new JObject { ["status"] = alerts.Remove(id) ? "success" : "failure" }.ToString();
                JObject body = JObject.Parse(request.Body);
                if (!strategies.Any(s => (string)s["sId"] == (string)body["StrategyId"]))
                    return "{\"status\":\"failure\"}";
                string[] sound = ((string)body["Alerts"] ?? "False-0").Split('-');
                id = id == "" ? Guid.NewGuid().ToString("N") : id;
                alerts[id] = new JObject
                {
                    ["_id"] = id, ["strategy_id"] = body["StrategyId"], ["sendtomobile"] = (string)body["Send_MobileNotification"] == "true" ? "on" : "off", ["emailme"] = body["ReceiverEmail"],
                    ["audiofile"] = (sound[0] == "True" ? "on," : "off,") + sound.Last(), ["polist"] = body["SelectedSymbols"] ?? new JArray()
                };
                return new JObject { ["status"] = "success", ["_id"] = id }.ToString();
            }
        }

        /// <summary>As the program's clsBackTestingCryptographyUtils.Encrypt writes it.</summary>
        static string Encrypt(string text)
        {
            var key = new byte[16];
            byte[] secret = Encoding.UTF8.GetBytes((849007752 ^ 847518226).ToString());
            Array.Copy(secret, key, Math.Min(key.Length, secret.Length));
            using (var aes = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, KeySize = 128, BlockSize = 128, Key = key, IV = key })
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
