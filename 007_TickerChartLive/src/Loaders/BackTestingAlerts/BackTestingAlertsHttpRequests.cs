using System.Collections.Generic;


using Common;


using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.BackTesting;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.BackTestingAlerts
{
    /// <summary>
    /// Represents the http requests for the back testing alerts feature
    /// </summary>
    public class BackTestingAlertsHttpRequests
    {
        /// <summary>
        /// Performs a http request to the back end to save a specific "strategy back testing alert" in the user account
        /// </summary>
        /// <param name="args">Contains the following keys:
        ///"UserId", "AlertId", "ReceiverEmail", "StrategyId", "Send_MobileNotification", "SelectedSymbols" (string array),
        ///"Alerts" (the application flag and the audio file joined by "-"), "Authorization"
        /// </param>
        /// <returns>Json containing the http response from the back end</returns>
        public JToken SaveBackTestingStrategyAlertHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest HttpDataRequest = new HttpDataRequest();
            HttpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_Save_StrategyBackTestingAlert, ConversionUtils.ToString(args["UserId"]), ConversionUtils.ToString(args["AlertId"]));
            HttpDataRequest.RequestMethod = RequestMethod.POST;
            HttpDataRequest.ContentType = RequestContentType.JSON;
            HttpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);


            var postDataCollection = new Dictionary<string, object>();
            postDataCollection.Add("ReceiverEmail", ConversionUtils.ToString(args["ReceiverEmail"]));
            postDataCollection.Add("StrategyId", ConversionUtils.ToString(args["StrategyId"]));
            postDataCollection.Add("Send_MobileNotification", ConversionUtils.ToString(args["Send_MobileNotification"]));
            // The direct cast requires a string array (or null); any other type throws
            // InvalidCastException.
            postDataCollection.Add("SelectedSymbols", (string[])args["SelectedSymbols"]);
            postDataCollection.Add("Alerts", ConversionUtils.ToString(args["Alerts"]));


            var jSetting = new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii };
            HttpDataRequest.PostData = Newtonsoft.Json.JsonConvert.SerializeObject(postDataCollection, jSetting);

            string responseContent = HttpDataRequest.Send();
            return ToJson(responseContent);
        }

        /// <summary>
        /// Performs a http request to the back end to delete a specific back testing strategy alert from the user account 
        /// </summary>
        /// <param name="args">Contains the following keys:
        ///"UserId", "AlertId", "Authorization"</param>
        /// <returns>Json containing the http response from the back end</returns>
        public JToken DeleteBackTestingStrategyAlertHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest HttpDataRequest = new HttpDataRequest();
            HttpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_Delete_StrategyBackTestingAlert, ConversionUtils.ToString(args["UserId"]), ConversionUtils.ToString(args["AlertId"]));
            // Delete is sent as POST with a text content type and no body; the ids travel only in
            // the link.
            HttpDataRequest.RequestMethod = RequestMethod.POST;
            HttpDataRequest.ContentType = RequestContentType.TEXT;
            HttpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);

            string responseContent = HttpDataRequest.Send();
            return ToJson(responseContent);
        }

        /// <summary>
        /// Performs a http request to the back end to retrieve all back testing alerts for the user specified by UserId
        /// </summary>
        /// <param name="args">Contains the following keys:
        ///"UserId", "Authorization"</param>
        /// <returns>Json containing the http response from the back end</returns>
        public JToken GetAllBackTestingStrategyAlertsHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest HttpDataRequest = new HttpDataRequest();
            HttpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_Get_StrategyBackTestingAlerts, ConversionUtils.ToString(args["UserId"]));
            // No method or content type is set, so the request relies on the HttpDataRequest
            // defaults.
            HttpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);

            string responseContent = HttpDataRequest.Send();
            return ToJson(responseContent);
        }

        /// <summary>
        /// An empty or null body yields null instead of a parse error.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken Result = null;
            if (!string.IsNullOrEmpty(data))
            {
                Result = JToken.Parse(data);
            }

            return Result;
        }
    }
}
