/*
 * Sends back-testing strategy calls to a remote service and hands back the parsed JSON reply. Each
 * public method reads named values out of a caller's dictionary, puts some into a configured link
 * with string.Format and sets the Authorization value. It may then add request parameters or a
 * serialized JSON body before calling Send once, and every method passes the reply text through
 * ToJson. Callers must use the exact keys each method reads, and these come in two spellings:
 * "UserID"/"Token"/"Authorization" in most methods, "user_id"/"authorizationToken" in others.
 */
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Loaders.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Common;

namespace TickerChartLive.Loaders.BackTesting
{
    /// <summary>
    /// Holds no fields, so nothing carries over between calls; each method builds, sends and drops
    /// its own HttpDataRequest.
    /// </summary>
    public class BackTestingHttpRequests
    {

        /// <summary>
        /// Keeps HttpDataRequest's default request method, since none is set here, and sends no
        /// body. Any key it reads that is missing from args makes the dictionary indexer throw
        /// KeyNotFoundException before anything is sent.
        /// </summary>
        public JToken StrategiesSearchBySymbolHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;
            
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            // The link's placeholders are filled by position: {0} is AssetTypeID, {1} is Symbol
            // and {2} is ExchangeID. A link with a placeholder above {2} makes string.Format throw
            // FormatException.
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_StrategiesSearchBySymbol, ConversionUtils.ToString(args["AssetTypeID"]), ConversionUtils.ToString(args["Symbol"]), ConversionUtils.ToString(args["ExchangeID"]));
            // The Authorization value is read from its own key, separate from the Token value that
            // goes into Params below.
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // User, company and token go as name/value pairs in Params rather than in the
            // formatted link.
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("UserID", ConversionUtils.ToString(args["UserID"])));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("CompanyID", ConversionUtils.ToString(args["CompanyID"])));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("Token", ConversionUtils.ToString(args["Token"])));

            // The reply text goes through ToJson, so an empty reply returns null rather than a
            // token.
            string result = httpDataRequest.Send();

            responseData = ToJson(result);
            return responseData;
        }






        /// <summary>
        /// Posts a JSON body of stops, a date range and an amount, with the user, token and
        /// strategy IDs in the link.
        /// </summary>
        public JToken GetStrategySummaryHttpRequest(Dictionary<string, object> args)
        {
            
            JToken responseData;
            
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            // Placeholder order is {0} UserID, {1} Token, {2} StrategyID; the same order is used
            // by the historical-data link below.
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_StrategySummary, ConversionUtils.ToString(args["UserID"]), ConversionUtils.ToString(args["Token"]), ConversionUtils.ToString(args["StrategyID"]));
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // The value type is object so that Stops serializes as a JSON array of strings while
            // the other entries stay JSON strings; args["Stops"] must be a List<string> or null,
            // or the cast throws InvalidCastException. CssClass is always sent as an empty string,
            // and AmountInvested goes as text, e.g. 1000 becomes "1000".
            Dictionary<string, object> postData = new Dictionary<string, object>
            {
                { "Stops", (List<string>)args["Stops"] },
                { "StartDate", ConversionUtils.ToString(args["StartDate"]) },
                { "EndDate", ConversionUtils.ToString(args["EndDate"]) },
                { "CssClass", "" },
                { "AmountInvested", ConversionUtils.ToString(args["AmountInvested"]) }
            };

            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);

            return responseData;
        }

        /// <summary>
        /// Posts a market-wide search whose body holds six named values copied from args.
        /// </summary>
        public JToken StrategiesSearchByMarketHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;

            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            // The same authorizationToken value fills placeholder {1} of the link and also becomes
            // the Authorization value below.
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_StrategiesSearchByMarket, ConversionUtils.ToString(args["user_id"]), ConversionUtils.ToString(args["authorizationToken"]));
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["authorizationToken"]);


            // The search's values as the loader names them, each sent as a JSON string.
            Dictionary<string, string> postData = new[] { "interval", "from_date", "initial_capital", "commission", "watchlist_symbols", "market_abbriviation" }
                .ToDictionary(key => key, key => ConversionUtils.ToString(args[key]));

            // The body is a flat JSON object of strings, e.g. {"interval":"1d","from_date":"…",…},
            // with keys in the order of the array above.
            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Posts a date range, a percent range and an amount for one strategy, with user, token and
        /// strategy IDs in the link.
        /// </summary>
        public JToken GetStrategyHistoricalDataHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;
            
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_StrategyHistoricalData, ConversionUtils.ToString(args["UserID"]), ConversionUtils.ToString(args["Token"]), ConversionUtils.ToString(args["StrategyID"]));
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // LowestPercent and HighestPercent are sent as strings as given; no check is made here
            // that the lowest is below the highest.
            Dictionary<string, string> postData = new Dictionary<string, string>
            {
                { "StartDate", ConversionUtils.ToString(args["StartDate"]) },
                { "EndDate", ConversionUtils.ToString(args["EndDate"]) },
                { "LowestPercent", ConversionUtils.ToString(args["LowestPercent"]) },
                { "HighestPercent", ConversionUtils.ToString(args["HighestPercent"]) },
                { "AmountInvested", ConversionUtils.ToString(args["AmountInvested"]) }
            };

            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Uses POST with a JSON content type but sets no PostData; its extra values travel in
        /// Params instead.
        /// </summary>
        public JToken GetCompanyStrategyActionsByStrategyHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;
            
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            // Placeholder order is {0} UserID, {1} Token, {2} ItemID, {3} InstrumentToken.
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_CompanyStrategyActionsByStrategy, ConversionUtils.ToString(args["UserID"]), ConversionUtils.ToString(args["Token"]), ConversionUtils.ToString(args["ItemID"]), ConversionUtils.ToString(args["InstrumentToken"]));
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // IsBackTesting is converted to text here, so a bool arrives as its string form rather
            // than a JSON boolean.
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("CompanyID", ConversionUtils.ToString(args["CompanyID"])));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("IsBackTesting", ConversionUtils.ToString(args["IsBackTesting"])));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("ReferenceName", ConversionUtils.ToString(args["ReferenceName"])));

            string result = httpDataRequest.Send();

            responseData = ToJson(result);

            return responseData;
        }

        /// <summary>
        /// Posts item, style, span and back-testing values for one company, with the company ID as
        /// placeholder {2} of the link.
        /// </summary>
        public JToken GetCompaniesStrategyDetailsHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;
            
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_CompaniesStrategyDetails, ConversionUtils.ToString(args["UserID"]), ConversionUtils.ToString(args["Token"]), ConversionUtils.ToString(args["CompanyID"]));
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // Unlike the summary call, CssClass here comes from args instead of a fixed empty
            // string.
            Dictionary<string, string> postData = new Dictionary<string, string>
            {
                { "ItemID", ConversionUtils.ToString(args["ItemID"]) },
                { "CssClass", ConversionUtils.ToString(args["CssClass"]) },
                { "StrategySpan", ConversionUtils.ToString(args["StrategySpan"]) },
                { "IsBackTesting", ConversionUtils.ToString(args["IsBackTesting"]) },
                { "ReferenceName", ConversionUtils.ToString(args["ReferenceName"]) }
            };

            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);

            return responseData;
        }

        /// <summary>
        /// Sends with the default request method and no body; the only value in the link is the
        /// user ID.
        /// </summary>
        public JToken GetAllStrategiesHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;


            HttpDataRequest httpDataRequest = new HttpDataRequest();
            // Reads the lower-case "user_id" key and, below, "authorizationToken", not the
            // "UserID"/"Authorization" keys used by the POST methods.
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_GetAllStrategies, ConversionUtils.ToString(args["user_id"]));
            httpDataRequest.Authorization = ConversionUtils.ToString(args["authorizationToken"]);

            string result = httpDataRequest.Send();

            responseData = ToJson(result);
            return responseData;
        }

        /// <summary>
        /// Built the same way as the method above, with its own configured link and the same two
        /// keys.
        /// </summary>
        public JToken LoadBackTestingUserStrategiesHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;


            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_LoadBackTestingUserStrategies, ConversionUtils.ToString(args["user_id"]));
            httpDataRequest.Authorization = ConversionUtils.ToString(args["authorizationToken"]);

            string result = httpDataRequest.Send();

            responseData = ToJson(result);
            return responseData;
        }

        /// <summary>
        /// Looks up by user name, the only method here that reads a "username" key.
        /// </summary>
        public JToken StrategyBackTestingUserIDHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;


            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_StrategyBackTesting_Login, ConversionUtils.ToString(args["username"]));
            // Only this method sets the flag to false; every other method leaves HttpDataRequest's
            // default.
            httpDataRequest.NeedApplicationToBeConnected = false;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["authorizationToken"]);

            string result = httpDataRequest.Send();

            responseData = ToJson(result);
            return responseData;
        }

        /// <summary>
        /// The user ID in the link and the Authorization value are all this method takes from args.
        /// </summary>
        public JToken DeleteStrategyHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;
            
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_DeleteStrategy_StrategyBackTesting, ConversionUtils.ToString(args["UserID"]));
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);

            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Posts the strategy's identity, name, advice, tokens and stops, with the user ID as the
        /// link's only placeholder.
        /// </summary>
        public JToken UpdateStrategyHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;


            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_UpdateStrategy_StrategyBackTesting, ConversionUtils.ToString(args["UserID"]));
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // Stops must be a list of string-to-string dictionaries, so each stop serializes as a
            // JSON object of string fields; another list type throws InvalidCastException at the
            // cast.
            Dictionary<string, object> postData = new Dictionary<string, object>
            {
                { "StrategyID", ConversionUtils.ToString(args["StrategyID"]) },
                { "InstrumentToken", ConversionUtils.ToString(args["InstrumentToken"]) },
                { "Name", ConversionUtils.ToString(args["Name"]) },
                { "Advice", ConversionUtils.ToString(args["Advice"])},
                { "TokenSymbol", ConversionUtils.ToString(args["TokenSymbol"])},
                { "MarketToken", ConversionUtils.ToString(args["MarketToken"])},
                { "MarketTokenSymbol", ConversionUtils.ToString(args["MarketTokenSymbol"])},
                { "Stops", (List<Dictionary<string, string>>)args["Stops"] }
            };

            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Posts a new strategy; unlike the update and follow calls, the user ID and token travel
        /// inside the body instead of the link.
        /// </summary>
        public JToken AddNewStrategyHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;


            HttpDataRequest httpDataRequest = new HttpDataRequest();
            // The link is used as configured, without string.Format, so no args value is put into
            // it.
            httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_AddNewStrategy_StrategyBackTesting;
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // Carries the same Stops shape as the update call plus dates, company and currency,
            // and every other entry is sent as a string.
            Dictionary<string, object> postData = new Dictionary<string, object>
            {
                { "UserID", ConversionUtils.ToString(args["UserID"]) },
                { "Token", ConversionUtils.ToString(args["Token"]) },
                { "InstrumentToken", ConversionUtils.ToString(args["InstrumentToken"]) },
                { "StartDate", ConversionUtils.ToString(args["StartDate"]) },
                { "EndDate", ConversionUtils.ToString(args["EndDate"]) },
                { "Name", ConversionUtils.ToString(args["Name"]) },
                { "CompanyID", ConversionUtils.ToString(args["CompanyID"]) },
                { "Advice", ConversionUtils.ToString(args["Advice"]) },
                { "TokenSymbol", ConversionUtils.ToString(args["TokenSymbol"]) },
                { "MarketToken", ConversionUtils.ToString(args["MarketToken"]) },
                { "MarketTokenSymbol", ConversionUtils.ToString(args["MarketTokenSymbol"]) },
                { "Currency", ConversionUtils.ToString(args["Currency"])},
                { "Stops", (List<Dictionary<string, string>>)args["Stops"] }
            };

            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Sends with the default request method and no body.
        /// </summary>
        public JToken GetStrategyRunningProgressHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;


            HttpDataRequest httpDataRequest = new HttpDataRequest();
            // This link takes only the user's ID as {0}, with no token in the URL.
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_GetStrategyRunningProgress_StrategyBackTesting, ConversionUtils.ToString(args["user_id"]));
            httpDataRequest.Authorization = ConversionUtils.ToString(args["authorizationToken"]);

            string result = httpDataRequest.Send();

            responseData = ToJson(result);
            return responseData;
        }

        /// <summary>
        /// Posts a follow request for an existing strategy, with the user ID as the link's only
        /// placeholder.
        /// </summary>
        public JToken FollowStrategyHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;
            
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_FollowStrategy_StrategyBackTesting, ConversionUtils.ToString(args["UserID"]));
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            // Stops here must be a List of cls_StrategyBackTesting_Stop, not the dictionary list
            // the add and update calls take, and Json.NET serializes each item by its default
            // rules for that type.
            Dictionary<string, object> postData = new Dictionary<string, object>
            {
                { "Token", ConversionUtils.ToString(args["Token"]) },
                { "InstrumentToken", ConversionUtils.ToString(args["InstrumentToken"]) },
                { "StrategyID", ConversionUtils.ToString(args["StrategyID"]) },
                { "StartDate", ConversionUtils.ToString(args["StartDate"]) },
                { "EndDate", ConversionUtils.ToString(args["EndDate"]) },
                { "ItemID", ConversionUtils.ToString(args["ItemID"]) },
                { "Name", ConversionUtils.ToString(args["Name"]) },
                { "Advice", ConversionUtils.ToString(args["Advice"]) },
                { "CompanyID", ConversionUtils.ToString(args["CompanyID"]) },
                { "Stops", (List<TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Stop>)args["Stops"] }
            };

            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Built like the delete call: only the user ID in the link and the Authorization value are
        /// taken from args.
        /// </summary>
        public JToken UnFollowStrategyHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;

            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_UnFollowStrategy_StrategyBackTesting, ConversionUtils.ToString(args["UserID"]));
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);

            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Posts a list of strategy IDs and returns the watch events the service sends back for
        /// them.
        /// </summary>
        public JToken GetAllStrategiesWatchEventsHttpRequest(Dictionary<string, object> args)
        {
            JToken responseData;

            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_Get_StrategyBackTesting_StrategyWatch_Events, ConversionUtils.ToString(args["UserID"]));
            httpDataRequest.RequestMethod = TickerChartLive.Loaders.Http.RequestMethod.POST;
            httpDataRequest.ContentType = RequestContentType.JSON;
            httpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);

            // With two IDs the body is {"StrategyIDs":["a","b"]}; a null list is written as
            // "StrategyIDs":null under Json.NET's default null handling.
            Dictionary<string, object> postData = new Dictionary<string, object>
            {
                { "StrategyIDs", (List<string>)args["StrategyIDs"] }
            };

            httpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = httpDataRequest.Send();

            responseData = ToJson(result);


            return responseData;
        }

        /// <summary>
        /// Turns a reply string into a JToken, which is a JObject, JArray or plain value depending
        /// on the reply's top-level JSON.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken responseData = null;

            // A null or empty reply skips parsing and returns null, so every public method can
            // return null and callers must check for it.
            if (!string.IsNullOrEmpty(data))
            {
                // Text that is not valid JSON makes JToken.Parse throw JsonReaderException, which
                // is not caught here and reaches the caller of the public method.
                responseData = JToken.Parse(data);
            }

            return responseData;
        }
    }
}
