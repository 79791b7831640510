// Part of the sign-in stand-in: the alerts server (LINK_ALERTS_BASE, AlertsHttpRequests) and the
// smart orders server (LINK_SMART_ORDER_BASE, SmartOrderHttpRequests), keeping each signed-in
// user's alerts and smart orders while it runs. The user is the one of the session token that the
// request carries as its Authorization header. An alert whose equation reads "field op number"
// (op one of > < >= <= =) is checked against its symbol's last trade of the made-up market
// (MarketTape) whenever its user's alerts or their history are asked for; the first time it holds,
// the alert is achieved and the trade's price goes into the history (which names the company by
// its ID). Other equations (the alert
// dialogs' operators are hidden strings) are kept but never met.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class AlertsHandlers
    {
        static readonly ConcurrentDictionary<string, List<JObject>> Alerts = new ConcurrentDictionary<string, List<JObject>>();
        static readonly ConcurrentDictionary<string, List<JObject>> History = new ConcurrentDictionary<string, List<JObject>>();
        static readonly ConcurrentDictionary<string, List<JObject>> SmartOrders = new ConcurrentDictionary<string, List<JObject>>();
        static int lastId;

        const string Done = "{\"success\":true}";
        const string Failed = "{\"success\":false}";
        const string Time = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// api/alerts (GET: the user's alerts, as AlertsParser reads them; POST: a new alert, answered
        /// with its alert_id), api/v2/alerts/ID (POST: the alert replaced), api/v2/alerts/ID/pause and
        /// /resume (GET), api/alerts/ID/delete (POST), api/alerts/trigger/histories (GET).
        /// </summary>
        [Path("/Alerts")]
        public static string AlertsApi(Request request)
        {
            string userName = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (userName == null)
                return Sessions.Expired;
            List<JObject> alerts = Alerts.GetOrAdd(userName, _ => new List<JObject>());
            List<JObject> history = History.GetOrAdd(userName, _ => new List<JObject>());
            string[] parts = request.Rest.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            lock (alerts)
            {
                Check(alerts, history);
                if (request.Rest == "api/alerts/trigger/histories")
                    return new JArray(history).ToString();
                if (request.Rest == "api/alerts")
                {
                    if (request.Http.HttpMethod != "POST")
                        return new JArray(alerts).ToString();
                    JObject alert = Alert(JObject.Parse(request.Body), (++lastId).ToString(), Now());
                    if (alert == null)
                        return Failed;
                    alerts.Add(alert);
                    return new JObject { ["success"] = true, ["alert_id"] = alert["alert_id"] }.ToString();
                }
                JObject kept = parts.Length > 2 ? alerts.FirstOrDefault(a => (string)a["alert_id"] == parts[parts[1] == "v2" ? 3 : 2]) : null;
                if (kept == null)
                    return Failed;
                switch (parts.Last())
                {
                    case "pause":
                    case "resume":
                        kept["is_paused"] = parts.Last() == "pause" ? 1 : 0;
                        break;
                    case "delete":
                        alerts.Remove(kept);
                        history.RemoveAll(h => (string)h["alert_id"] == (string)kept["alert_id"]);
                        break;
                    default:
                        JObject alert = Alert(JObject.Parse(request.Body), (string)kept["alert_id"], (string)kept["created_at"]);
                        if (alert == null)
                            return Failed;
                        alerts[alerts.IndexOf(kept)] = alert;
                        break;
                }
                kept["updated_at"] = Now();
                return Done;
            }
        }

        /// <summary>
        /// An alert as it is kept from the body that AlertsParser.GetAlertInfoAsJson makes; its
        /// symbols ("1010.SMP") become {symbol, name}. Null without an alert type, an equation or a
        /// symbol.
        /// </summary>
        static JObject Alert(JObject body, string id, string created)
        {
            var symbols = new JArray();
            foreach (string symbol in (body["symbols"] ?? new JArray()).Select(s => (string)s))
            {
                Company company = MarketTape.Find(symbol);
                symbols.Add(new JObject { ["symbol"] = symbol, ["name"] = company == null ? "" : company.Name });
            }
            if (string.IsNullOrEmpty((string)body["alert_type"]) || string.IsNullOrWhiteSpace((string)body["equation"]) || symbols.Count == 0)
                return null;
            var alert = new JObject(body.Properties().Where(p => p.Name != "language" && p.Name != "is_trend"));
            alert["alert_id"] = id;
            alert["symbols"] = symbols;
            alert["created_at"] = created;
            alert["updated_at"] = Now();
            alert["is_deleted"] = 0;
            alert["is_expired"] = DateTime.ParseExact((string)body["expiry_time"], Time, MarketTape.Inv) < DateTime.Now ? 1 : 0;
            alert["is_archived_at"] = "";
            return alert;
        }

        static string Now()
        {
            return DateTime.Now.ToString(Time, MarketTape.Inv);
        }

        /// <summary>Each live alert of readable equation whose symbol's last trade meets it is achieved now.</summary>
        static void Check(List<JObject> alerts, List<JObject> history)
        {
            foreach (JObject alert in alerts.Where(a => (int)a["is_paused"] == 0 && (int)a["is_expired"] == 0 && (string)a["is_archived_at"] == ""))
            {
                Match match = Regex.Match((string)alert["equation"], @"^\s*\w+\s*(>=|<=|>|<|=)\s*(-?[\d.]+)\s*$");
                Company company = MarketTape.Find((string)alert["symbols"][0]["symbol"]);
                if (!match.Success || company == null)
                    continue;
                Trade last = MarketTape.Days(company, DateTime.Now.AddDays(-7), DateTime.Now).LastOrDefault(t => t.Time <= DateTime.Now);
                double value = double.Parse(match.Groups[2].Value, MarketTape.Inv);
                int compared = last == null ? 0 : last.Price.CompareTo(value);
                if (last == null || !(match.Groups[1].Value.Contains("=") && compared == 0 || match.Groups[1].Value.Contains(">") && compared > 0 || match.Groups[1].Value.Contains("<") && compared < 0))
                    continue;
                string now = Now();
                alert["is_archived_at"] = alert["latest_status_time"] = now;
                history.Add(new JObject { ["alert_id"] = alert["alert_id"], ["symbol"] = company.Id, ["value"] = MarketTape.Num(last.Price), ["latest_status_time"] = now });
            }
        }

        /// <summary>
        /// user/alert/orders (GET: the user's smart orders, as SmartOrderParser reads them; POST: a new
        /// one), user/alert/orders/update and /remove (POST, by the smart order's id).
        /// </summary>
        [Path("/SmartOrders")]
        public static string SmartOrdersApi(Request request)
        {
            string userName = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (userName == null)
                return Sessions.Expired;
            List<JObject> orders = SmartOrders.GetOrAdd(userName, _ => new List<JObject>());
            lock (orders)
            {
                if (request.Http.HttpMethod != "POST")
                    return new JArray(orders).ToString();
                JObject body = JObject.Parse(request.Body);
                JObject kept = orders.FirstOrDefault(o => (string)o["id"] == (string)body["id"]);
                string now = DateTime.Now.ToString(Time + ".f", MarketTape.Inv);
                switch (request.Rest)
                {
                    case "user/alert/orders":
                        if (string.IsNullOrEmpty((string)body["alertId"]) || orders.Any(o => (string)o["alertId"] == (string)body["alertId"]))
                            return Failed;
                        body["id"] = (++lastId).ToString();
                        body["createDate"] = body["updateDate"] = now;
                        body["achievedDate"] = "0000-00-00 00:00:00.0";
                        orders.Add(body);
                        return Done;
                    case "user/alert/orders/update":
                        if (kept == null)
                            return Failed;
                        body["orderid"] = body["orderId"];
                        body["createDate"] = kept["createDate"];
                        body["updateDate"] = now;
                        body["achievedDate"] = (string)body["achievedDate"] ?? "0000-00-00 00:00:00.0";
                        orders[orders.IndexOf(kept)] = body;
                        return Done;
                    case "user/alert/orders/remove":
                        return orders.Remove(kept) ? Done : Failed;
                }
            }
            return Failed;
        }
    }
}
