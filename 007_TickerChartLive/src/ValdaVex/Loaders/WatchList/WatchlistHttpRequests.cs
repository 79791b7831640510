/*
 * Sends the HTTP calls behind watchlists: predefined lists, the predefined lists a user follows,
 * and lists stored in the cloud. Each method takes its endpoint from AppConfiguration and fills an
 * HttpDataRequest with the URL and, where used, an authorization value from the args dictionary.
 * POST calls also get a JSON body. The request is sent and the reply text goes through ToJson. The
 * three predefined-list methods return null without sending when their link is not configured. The
 * cloud methods build their URLs from a shared base link plus a req query value.
 */
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.WatchList
{
    public class WatchlistHttpRequests
    {
        /// <summary>
        /// Returns null both when the link is unset and when the server replies with an empty body,
        /// so a null result alone does not say which happened.
        /// </summary>
        public JToken GetPredefinedWatchlists(Dictionary<string, object> args)
        {
            string baseURL = AppConfiguration.GetInstance.Links.PredefinedWatchlists;

            if (string.IsNullOrEmpty(baseURL))
            {
                return null;
            }

            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = baseURL;

            string response = httpDataRequest.Send();

            return ToJson(response);
        }

        public JToken GetFollowedPredefinedWatchlists(Dictionary<string, object> args)
        {
            string baseURL = AppConfiguration.GetInstance.Links.FollowedPredefinedWatchlists;

            if (string.IsNullOrEmpty(baseURL))
            {
                return null;
            }

            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = baseURL;

            // Indexing args throws KeyNotFoundException if the token entry is missing, while an
            // empty token just leaves the request's authorization unset.
            string authorization = ConversionUtils.ToString(args[Fields.WATCHLIST_SESSION_TOKEN]);

            if (!string.IsNullOrEmpty(authorization))
            {
                httpDataRequest.Authorization = authorization;
            }

            string response = httpDataRequest.Send();

            return ToJson(response);
        }

        public JToken SaveFollowedWatchlists(Dictionary<string, object> args)
        {
            string baseURL = AppConfiguration.GetInstance.Links.SaveFollowingWatchlists;

            if (string.IsNullOrEmpty(baseURL))
            {
                return null;
            }

            HttpDataRequest httpDataRequest = new HttpDataRequest();
            // Unlike the followed-lists fetch, this assigns the token even when it is empty.
            httpDataRequest.Authorization = ConversionUtils.ToString(args[Fields.WATCHLIST_SESSION_TOKEN]);
            httpDataRequest.RequestMethod = RequestMethod.POST;
            httpDataRequest.BaseURL = baseURL;
            httpDataRequest.PostData = JsonConvert.SerializeObject(new Dictionary<string, string>()
            {
                { "watchlistIDs", ConversionUtils.ToString(args[Fields.WATCHLIST_IDS]) }
            }, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string response = httpDataRequest.Send();

            return ToJson(response);
        }

        public JToken LoadCloudWatchlists(Dictionary<string, object> args)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            // The operation is chosen by the req query value: get_all here, delete with a key
            // below, and set for add or edit.
            httpDataRequest.BaseURL = string.Format("{0}/?req=get_all", AppConfiguration.GetInstance.Links.Link_CloudWatchlistsBase);
            httpDataRequest.Authorization = ConversionUtils.ToString(args[Fields.Authorization_Token]);

            string response = httpDataRequest.Send();

            return ToJson(response);

        }

        public JToken DeleteCloudWatchlist(Dictionary<string, object> args)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            // The watchlist's unique ID becomes the key value in the query string, naming the list
            // to delete.
            httpDataRequest.BaseURL = string.Format("{0}/?req=delete&key={1}", AppConfiguration.GetInstance.Links.Link_CloudWatchlistsBase,
                ConversionUtils.ToString(args[Fields.Cloud_WATCHLIST_UNIQUE_ID]));
            httpDataRequest.Authorization = ConversionUtils.ToString(args[Fields.Authorization_Token]);

            string response = httpDataRequest.Send();

            return ToJson(response);
        }

        public JToken AddEditCloudWatchlist(Dictionary<string, object> args)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.RequestMethod = RequestMethod.POST;
            httpDataRequest.BaseURL = string.Format("{0}/?req=set", AppConfiguration.GetInstance.Links.Link_CloudWatchlistsBase);
            // This call reads the token from the AUTHORIZATION entry, not the Authorization_Token
            // entry used by the load and delete calls, so callers must fill that key.
            httpDataRequest.Authorization = ConversionUtils.ToString(args[Fields.AUTHORIZATION]);

            Dictionary<string, object> jsonParams = new Dictionary<string, object>();
            jsonParams.Add(Fields.ID, ConversionUtils.ToString(args[Fields.Cloud_WATCHLIST_UNIQUE_ID]));
            jsonParams.Add(Fields.Cloud_WATCHLIST_NAME, ConversionUtils.ToString(args[Fields.Cloud_WATCHLIST_NAME]));
            // Companies go in as whatever object the caller supplied, so Json.NET serializes them
            // by runtime type; a list of strings, for example, becomes a JSON array.
            jsonParams.Add(Fields.Cloud_WATCHLIST_COMPANIES, args[Fields.Cloud_WATCHLIST_COMPANIES]);
            httpDataRequest.PostData = JsonConvert.SerializeObject(jsonParams, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string response = httpDataRequest.Send();

            return ToJson(response);
        }

        /// <summary>
        /// Null or empty text gives null instead of throwing, but non-empty text that is not valid
        /// JSON makes JToken.Parse throw, and nothing here catches it.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken jsonData = null;

            if (!string.IsNullOrEmpty(data))
            {
                jsonData = JToken.Parse(data);
            }

            return jsonData;
        }
    }
}
