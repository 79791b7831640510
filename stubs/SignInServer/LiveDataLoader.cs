// A part of the sign-in stand-in: the live login answer (LoginLoader.LoginLive), read by
// LiveSubscribedLoadEesstionalDataService.LoadData and LiveSubscribedLogin. Plain values, no
// subscription: the user is told nothing ends, is not a super user, and gets the messages of
// Data/AdvertisementsMessages.txt (the visitor none).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class LiveDataLoader
    {
        /// <summary>
        /// GET, the session token as the Authorization header, PT = the program's language.
        /// Success is the capital "Success" flag; a failure carries Response.Message, which the
        /// program shows.
        /// </summary>
        [Path("/LiveDataLoader")]
        public static string Login(Request request)
        {
            string token = request.Http.Headers["Authorization"];
            if (string.IsNullOrEmpty(token))
                return Visitor(request);
            string userName = Sessions.UserOf(token);
            if (userName == null)
                return new JObject { ["Success"] = false, ["Response"] = new JObject { ["Message"] = "Not signed in." } }.ToString();

            string[] users = Program.DataLines("users.txt");
            int userID = Array.FindIndex(users, line => line.StartsWith(userName + ":", StringComparison.Ordinal)) + 1;

            JObject options = Options(request, userID.ToString());
            options["AdvertisementsMessages"] = new JArray(Program.DataLines("AdvertisementsMessages.txt"));
            return new JObject
            {
                ["Success"] = true,
                ["DATA"] = options,
                // LiveSubscribedLogin.HandleFlatFilesMaintenance reads Data[""][""] as a map of
                // market ID to flat file: each market with bars has its package (FlatFilesHandlers).
                [""] = new JObject { [""] = new JObject(FlatFilesHandlers.Markets().Select(m => new JProperty(m[0], new JObject
                {
                    ["url"] = request.BaseUrl + "/FlatFiles/" + m[1],
                    ["size"] = (FlatFilesHandlers.Package(new Request { Rest = m[1] }).Length / 1024.0).ToString("0.0 KB", System.Globalization.CultureInfo.InvariantCulture)
                }))) }
            }.ToString();
        }

        /// <summary>
        /// The visitor's login (LoginLoader.LoginLiveFreemium, no token): the same settings under
        /// "ServerOptions", the addresses of its "ExternalUrls" table (the ExternalUrls.* lines of
        /// Data/ExternalUrls.txt) and the server's date, read by LiveVisitorLoadEssentialDataService;
        /// no flat files (Data.FlatFilesIsEnabled, LiveVisitorLogin).
        /// </summary>
        static string Visitor(Request request)
        {
            JObject options = Options(request, "0");
            JObject urls = (JObject)options["EXTERNAL_INFO"]["ExternalUrls"] ?? new JObject();
            // The nested tables the visitor's service walks (none filled here).
            foreach (string table in new[] { "LastTradingDatePerMarket", "Link_HistoricalAlerts", "Link_HistoricalPricesLoader", "Link_HistoricalTrades" })
                urls[table] = urls[table] ?? new JObject();
            // The brokers' refresh intervals (the services' own default, 5 seconds).
            urls["TalsaTro_AutoRefreshIntervalInSeconds"] = "5";
            urls["LorriLix_AutoRefreshIntervalInSeconds"] = "5";
            options["ExternalUrls"] = urls;
            options.Remove("EXTERNAL_INFO");
            options["ServerCurrentDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return new JObject { ["Success"] = true, ["ServerOptions"] = options, ["Data"] = new JObject { ["FlatFilesIsEnabled"] = new JObject() } }.ToString();
        }

        internal static JObject Options(Request request, string userID)
        {
            return new JObject
                {
                    ["Proxy"] = new JObject(),
                    ["UserID"] = userID,
                    ["FlatFilesIsEnabled"] = "true",
                    ["LeastEndDateMessage"] = "",
                    ["AlertForSubscriptionEnds"] = "false",
                    ["CompaniesNamesFlag"] = new JArray(),
                    ["EXTERNAL_INFO"] = ExternalInfo(request),
                    ["SendFiltersToDataServer"] = "false",
                    ["WorkSpace_NeedToNotifyUserWhenUsingSharedWorkspaceIsEnabled"] = "false",
                    // The program's own defaults (ServerLogger, GUIDService, SubscribedIndicatorsCountLogging).
                    ["UsageLogging"] = "true",
                    ["ExceptionsLogging"] = "true",
                    ["TimerInterval"] = "120000",
                    ["MaximumAllowedSubscribedTopicsPerMarket"] = "300",
                    ["TechnicalSupport"] = new JObject(),
                    ["ContactInfo"] = new JObject(),
                    ["Messages"] = new JArray(),
                    ["AdvertisementsMessages"] = new JArray()
                };
        }

        /// <summary>
        /// The addresses of Data/ExternalUrls.txt whose handler this server has (a "KEY.name" line
        /// fills the nested table KEY), the nested tables the program walks (empty when no line
        /// fills them), and the brokers' refresh intervals (the services' own default, 5 seconds).
        /// </summary>
        static JObject ExternalInfo(Request request)
        {
            var info = new JObject
            {
                ["LAST_TRADING_DATE_PER_MARKET_URL"] = new JObject(),
                ["TICKETCHART_ALERTS"] = new JObject(),
                ["HISTORICAL_PRICE_LOADER_JSON"] = new JObject(),
                ["TRADES_HISTORY_JSON"] = new JObject()
            };
            foreach (string line in Program.DataLines("ExternalUrls.txt"))
            {
                string key = line.Substring(0, line.IndexOf('=')).Trim();
                string path = line.Substring(line.IndexOf('=') + 1).Trim().TrimStart('/');
                string rest;
                if (Program.Find("/" + path.Split('?')[0], out rest) == null)
                    continue;
                string[] names = key.Split(new[] { '.' }, 2);
                JObject table = info;
                for (int i = 0; i < names.Length - 1; i++)
                    table = (JObject)(table[names[i]] ?? (table[names[i]] = new JObject()));
                table[names[names.Length - 1]] = request.BaseUrl + "/" + path;
            }
            info["NOTIFICATION_INTERUPTION_SECS"] = "5";
            info["NOTIFICATION_INTERUPTION_JAZIRACAPITAL_INTERVAL"] = "5";
            return info;
        }
    }
}
