// A part of the sign-in stand-in: the session login (AuthorizationSessionLoader.Login). It knows
// its users from Data/users.txt and answers a token and the date, with no paid subscription.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    /// <summary>The sessions the login has opened: token to user name.</summary>
    public static class Sessions
    {
        static readonly ConcurrentDictionary<string, string> Users = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// A new session for the user; it ends the user's older sessions, whose token the server
        /// then tells expired (a login elsewhere ends this one).
        /// </summary>
        public static string Open(string userName)
        {
            string token = Guid.NewGuid().ToString("N");
            string other;
            foreach (string old in Users.Keys.Where(key => Users[key] == userName).ToArray())
                Users.TryRemove(old, out other);
            Users[token] = userName;
            Starts[userName] = DateTime.Now;
            return token;
        }

        /// <summary>When the user's current session began (now when the user has none).</summary>
        public static DateTime Started(string userName)
        {
            DateTime started;
            return Starts.TryGetValue(userName, out started) ? started : DateTime.Now;
        }

        static readonly ConcurrentDictionary<string, DateTime> Starts = new ConcurrentDictionary<string, DateTime>();

        /// <summary>The answer to a request whose token is no session (DataRequest.CheckIsSessionExpired).</summary>
        public const string Expired = "{\"success\":\"REQUIRES_AUTHORIZATION\"}";

        /// <summary>The user of a token, or null when the token was not given by this server.</summary>
        public static string UserOf(string token)
        {
            string userName;
            return token != null && Users.TryGetValue(token, out userName) ? userName : null;
        }
    }

    public static class AuthorizationSessionLogin
    {
        /// <summary>
        /// POST, JSON body {"UserName": name, "UserPW": base64 of the password}. Success is the
        /// lowercase "success" flag; bad credentials are told by the ErrorCode text the loader
        /// compares. The subscription is "Free" and the broker package not subscribed (unpaid).
        /// </summary>
        [Path("/AuthorizationSessionLogin")]
        public static string Login(Request request)
        {
            JObject body = JObject.Parse(request.Body);
            string userName = (string)body["UserName"] ?? "";
            string password = Encoding.UTF8.GetString(Convert.FromBase64String((string)body["UserPW"] ?? ""));

            bool known = Program.DataLines("users.txt").Any(line => string.Equals(line, userName + ":" + password, StringComparison.Ordinal));
            if (!known)
                return new JObject { ["success"] = false, ["ErrorCode"] = "invalid username/password" }.ToString();

            return new JObject
            {
                ["success"] = true,
                ["Memberinfo"] = new JObject
                {
                    ["AccessToken"] = Sessions.Open(userName),
                    ["Date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    ["MSubscriptionType"] = "Free",
                    ["NewProfile"] = false,
                    ["Ixrinex"] = new JObject
                    {
                        ["IxrinexUserName"] = "",
                        ["IxrinexMemberSubscribed"] = false,
                        ["IxrinexCanEditUsername"] = false,
                        // CYVIVEL's server (the Api table's Url_CYVIVEL_Base takes it): this one.
                        ["IxrinexDomain"] = request.Http.Url.Authority,
                        ["IxrinexStreamingServerDomainURL"] = ""
                    }
                }
            }.ToString();
        }
    }
}
