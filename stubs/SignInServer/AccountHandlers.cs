// A part of the sign-in stand-in: the account's requests after the login. The current
// subscriptions (CurrentSubscriptionsHttpRequests), technical support's messages
// (TechnicalSupportHttpRequests), and the website the program opens in the browser
// (OpenLinkInBrowserHttpRequests' redirect token, the page of WEBSITE_REDIRECT_URL, and the
// browser token that the URL protocol hands back, AuthorizationSessionHttpRequests.RenewBrowserTempTokenHttpRequest).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class AccountHandlers
    {
        /// <summary>A user's contact field from Data/Contacts.txt ("name:mobile:email"; 1 mobile, 2 e-mail), "" when none.</summary>
        public static string Contact(string user, int field)
        {
            string[] line = Program.DataLines("Contacts.txt").Select(l => l.Split(':')).FirstOrDefault(l => string.Equals(l[0], user, StringComparison.OrdinalIgnoreCase));
            return line != null && line.Length > field ? line[field] : "";
        }

        /// <summary>
        /// GET CurrentSubscriptions/{userID}, the session token as the Authorization header: the
        /// user's subscription to each market of Data/MarketsData.json, as
        /// CurrentSubscriptionsParser reads them ("data" "subscriptionsInfo": market, type, paid,
        /// start). The user is unpaid: a free subscription to each market since the session began.
        /// </summary>
        [Path("/CurrentSubscriptions")]
        public static string CurrentSubscriptions(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null)
                return Sessions.Expired;
            var markets = JObject.Parse(Program.Data("MarketsData.json")).Descendants().OfType<JProperty>().Where(p => p.Name == "abb").Select(p => (string)p.Value).Distinct();
            var subscriptions = new JArray(markets.Select(market => new JObject { ["market"] = market, ["type"] = "Free", ["paid"] = "false", ["start"] = Sessions.Started(user).ToString("yyyy-MM-dd") }));
            return new JObject { ["success"] = true, ["data"] = new JObject { ["subscriptionsInfo"] = subscriptions } }.ToString();
        }

        /// <summary>The messages sent to technical support, in order.</summary>
        public static readonly List<JObject> SupportMessages = new List<JObject>();

        /// <summary>
        /// POST JSON name, email, phone, recipientEmail, message, applicationId (no token needed):
        /// kept for technical support; a message without text or a way to answer it (e-mail or
        /// phone) is refused.
        /// </summary>
        [Path("/SupportMessages")]
        public static string SupportMessage(Request request)
        {
            JObject message = JObject.Parse(request.Body);
            if (string.IsNullOrWhiteSpace((string)message["message"]) || (string.IsNullOrWhiteSpace((string)message["email"]) && string.IsNullOrWhiteSpace((string)message["phone"])))
                return "{\"success\":false}";
            lock (SupportMessages)
                SupportMessages.Add(message);
            Console.WriteLine("Support message from " + message["name"] + ": " + message["message"]);
            return "{\"success\":true}";
        }

        /// <summary>The browser tokens given out: token to user; each is used once.</summary>
        static readonly ConcurrentDictionary<string, string> BrowserTokens = new ConcurrentDictionary<string, string>();

        static string NewBrowserToken(string user)
        {
            string token = Guid.NewGuid().ToString("N");
            BrowserTokens[token] = user;
            return token;
        }

        /// <summary>
        /// POST, the session token as the Authorization header: a browser token for the website
        /// ("response" "redirect"), which the program puts into WEBSITE_REDIRECT_URL.
        /// </summary>
        [Path("/RedirectToken")]
        public static string RedirectToken(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null)
                return Sessions.Expired;
            return new JObject { ["success"] = true, ["response"] = new JObject { ["redirect"] = NewBrowserToken(user) } }.ToString();
        }

        /// <summary>
        /// GET Website?token=...&amp;url=... (WEBSITE_REDIRECT_URL), opened in the user's browser:
        /// a page that tells whose browser token it got and links the address asked for, and a
        /// link that opens the program signed in as that user (the URL protocol, with a new
        /// browser token).
        /// </summary>
        [Path("/Website")]
        public static string Website(Request request)
        {
            string user, token = request.Http.QueryString["token"] ?? "", url = request.Http.QueryString["url"] ?? "";
            request.ContentType = "text/html; charset=utf-8";
            if (!BrowserTokens.TryRemove(token, out user))
                return "<html><body><p>This link has expired.</p></body></html>";
            string next = WebUtility.HtmlEncode(url);
            return "<html><body><h3>Signed in as " + WebUtility.HtmlEncode(user) + "</h3><p><a href=\"" + next + "\">" + next + "</a></p>"
                + "<p><a href=\"tickerchartlive:?token=" + NewBrowserToken(user) + "\">Open in the program</a></p></body></html>";
        }

        /// <summary>
        /// GET RenewBrowserToken/{token} (Url_AuthorizationSession_RenewBrowserSessionTokenLink):
        /// the user of a browser token that the URL protocol handed to the program, and a new
        /// session of that user ("GenBrowseTokenResult" UserName, Token); an unknown or used token
        /// is refused.
        /// </summary>
        [Path("/RenewBrowserToken")]
        public static string RenewBrowserToken(Request request)
        {
            string user;
            if (!BrowserTokens.TryRemove(request.Rest, out user))
                return "{\"success\":false}";
            return new JObject { ["success"] = true, ["GenBrowseTokenResult"] = new JObject { ["UserName"] = user, ["Token"] = Sessions.Open(user) } }.ToString();
        }
    }
}
