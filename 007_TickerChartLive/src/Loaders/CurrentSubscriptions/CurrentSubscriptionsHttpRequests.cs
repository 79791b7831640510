using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Http;
using System.Collections.Generic;
using Common;

namespace TickerChartLive.Loaders.CurrentSubscriptions
{
    public class CurrentSubscriptionsHttpRequests
    {
        public JToken GetCurrentSubscriptionsDetails(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();

            // The user ID is substituted into the configured link's format placeholder; args must
            // contain "userID" and the session token ("token") or the indexer throws KeyNotFoundException.
            httpRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_CurrentSubscriptions, ConversionUtils.ToString(args["userID"]));
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);
            string jsonData = httpRequest.Send();
            return ToJson(jsonData);
        }

        /// <summary>
        /// An empty or null body yields null instead of a parse error; a malformed non-empty body
        /// still throws from JToken.Parse.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken json = null;

            if (!string.IsNullOrEmpty(data))
            {
                json = JToken.Parse(data);
            }
            return json;
        }
    }
}
