/*
 * Sends the HTTP requests behind alert operations: loading alerts and their trigger history, and
 * saving, updating, pausing, resuming and deleting a single alert. Each public method reads an
 * authorization token from the args dictionary, and where needed a criteria id or request body. It
 * builds a URL on the configured alerts base link, waits for HttpDataRequest.Send to return the
 * response text, and passes that text to ToJson. The class holds no fields, so calls share no
 * state and may come in any order.
 */
using System.Collections.Generic;
using System.Web;
using Common;
using Common.AppProperties.Constants.Base.Client;
using TickerChartLive.Loaders.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.Alerts
{
    public class AlertsHttpRequests
    {
        /// <summary>
        /// Asks for page 1 with a page size of 1000, so only one page is requested and alerts past
        /// the first 1000 are not fetched by this call.
        /// </summary>
        public JToken LoadAlertsHttpRequest(Dictionary<string, object> args)
        {
            // Indexing args throws KeyNotFoundException if the token key is absent, and then no
            // request is sent.
            HttpDataRequest httpRequest = new HttpDataRequest
            {
                Authorization = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]),
                BaseURL = string.Format("{0}api/alerts?pageNo=1&pageSize=1000&reloadAlert=1", AppConfiguration.GetInstance.Links.Link_AlertsBase)
            };

            string receivedData = httpRequest.Send();

            return ToJson(receivedData);
        }

        /// <summary>
        /// Requests the first page of trigger history with up to 300 entries. The latestFirst flag
        /// is sent as a query value.
        /// </summary>
        public JToken LoadAlertsHistoryHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest
            {
                BaseURL = string.Format("{0}api/alerts/trigger/histories?pageNo=1&pageSize=300&latestFirst=1", AppConfiguration.GetInstance.Links.Link_AlertsBase),
                Authorization = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN])
            };

            string receivedData = httpRequest.Send();

            return ToJson(receivedData);
        }

        /// <summary>
        /// Creates an alert by POSTing the REQUEST_DATA string as the body. No id goes in the URL,
        /// unlike the v2 update call below.
        /// </summary>
        public JToken SaveAlertHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest
            {
                BaseURL = string.Format("{0}api/alerts", AppConfiguration.GetInstance.Links.Link_AlertsBase),
                Authorization = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]),
                RequestMethod = RequestMethod.POST,
                PostData = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.REQUEST_DATA])
            };

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        /// <summary>
        /// Puts CRITERIA_ID into a v2 path and POSTs REQUEST_DATA. Both keys must be present in
        /// args.
        /// </summary>
        public JToken UpdateAlertHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest
            {
                BaseURL = string.Format("{0}api/v2/alerts/{1}", AppConfiguration.GetInstance.Links.Link_AlertsBase, ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.CRITERIA_ID])),
                Authorization = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]),
                RequestMethod = RequestMethod.POST,
                PostData = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.REQUEST_DATA])
            };

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        /// <summary>
        /// Sets neither RequestMethod nor PostData, so pause (and resume below) use whatever
        /// HttpDataRequest defaults to.
        /// </summary>
        public JToken PauseAlertHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest
            {
                BaseURL = string.Format("{0}api/v2/alerts/{1}/pause", AppConfiguration.GetInstance.Links.Link_AlertsBase, ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.CRITERIA_ID])),
                Authorization = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]),
            };

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        public JToken ResumeAlertHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest
            {
                BaseURL = string.Format("{0}api/v2/alerts/{1}/resume", AppConfiguration.GetInstance.Links.Link_AlertsBase, ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.CRITERIA_ID])),
                Authorization = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]),
            };

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        /// <summary>
        /// Deletes through a POST to a "/delete" path with no body, rather than through an HTTP
        /// DELETE.
        /// </summary>
        public JToken DeleteAlertHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest
            {
                BaseURL = string.Format("{0}api/alerts/{1}/delete", AppConfiguration.GetInstance.Links.Link_AlertsBase, ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.CRITERIA_ID])),
                Authorization = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]),
                RequestMethod = RequestMethod.POST,
            };

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        /// <summary>
        /// Returns null for a null or empty response, so callers must handle a null JToken.
        /// Otherwise JToken.Parse throws JsonReaderException on malformed text, and that exception
        /// reaches the caller. For example, "" gives null and "[]" gives an empty JArray.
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
