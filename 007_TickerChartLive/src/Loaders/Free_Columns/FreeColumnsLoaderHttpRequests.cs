/*
 * Performs the HTTP calls behind the free column loader, reading inputs from the argument
 * dictionary that FreeColumnsLoader fills. Each method builds an HttpDataRequest against the
 * configured free columns base link, sends it and parses the reply with ToJson. Save, update and
 * delete are POSTs whose body is a JSON object built from a new dictionary and serialized with
 * non-ASCII characters escaped. Listing is a plain request that is skipped when the application
 * reports no internet connection. A missing key in args throws KeyNotFoundException from the
 * dictionary indexer.
 */
using System.Collections.Generic;
using Common;
using Common.AppProperties.Constants.Base.Client;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.Free_Columns
{
    public class FreeColumnsLoaderHttpRequests
    {
        public JToken SaveFreeColumnHttpRequest(Dictionary<string, object> args)
        {
            string baseUrl = string.Format("{0}api/freecolumns", AppConfiguration.GetInstance.Links.Link_FreeColumnsBase);
            string authorizationToken = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]);

            string caption = ConversionUtils.ToString(args["Caption"]);
            // Kept as object so the serializer writes whatever type the loader supplied; a bool
            // becomes a JSON true or false rather than text.
            var isNumeric = args["IsNumeric"];
            // The loader passes a list of dictionaries here, which serializes as an array of
            // objects with "CompanyID" and "Value" properties.
            var fields = args["Fields"];

            HttpDataRequest httpRequest = new HttpDataRequest
            {
                RequestMethod = RequestMethod.POST,
                BaseURL = baseUrl,
                Authorization = authorizationToken
            };

            Dictionary<string, object> requestPostParameters = new Dictionary<string, object>()
            {
                { "Caption", ConversionUtils.ToString(caption) },
                { "Fields", fields},
                { "IsNumeric", isNumeric }
            };

            httpRequest.PostData = JsonConvert.SerializeObject(requestPostParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        public JToken DeleteFreeColumnHttpRequest(Dictionary<string, object> args)
        {
            string baseUrl = string.Format("{0}api/freecolumns/delete", AppConfiguration.GetInstance.Links.Link_FreeColumnsBase);
            string authorizationToken = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]);

            string id = ConversionUtils.ToString(args["Id"]);

            HttpDataRequest httpRequest = new HttpDataRequest
            {
                RequestMethod = RequestMethod.POST,
                BaseURL = baseUrl,
                Authorization = authorizationToken
            };

            // The body carries only the id, as in {"Id":"7"}, and the URL names the delete action.
            Dictionary<string, object> requestPostParameters = new Dictionary<string, object>()
            {
                { "Id", ConversionUtils.ToString(id) }
            };

            httpRequest.PostData = JsonConvert.SerializeObject(requestPostParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        public JToken UpdateFreeColumnHttpRequest(Dictionary<string, object> args)
        {
            string baseUrl = string.Format("{0}api/freecolumns/update", AppConfiguration.GetInstance.Links.Link_FreeColumnsBase);
            string authorizationToken = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]);

            string id = ConversionUtils.ToString(args["Id"]);
            string caption = ConversionUtils.ToString(args["Caption"]);
            var isNumeric = args["IsNumeric"];
            var fields = args["Fields"];

            HttpDataRequest httpRequest = new HttpDataRequest
            {
                RequestMethod = RequestMethod.POST,
                BaseURL = baseUrl,
                Authorization = authorizationToken
            };

            // Same body as save with the Id added first.
            Dictionary<string, object> requestPostParameters = new Dictionary<string, object>()
            {
                { "Id", ConversionUtils.ToString(id) },
                { "Caption", ConversionUtils.ToString(caption) },
                { "Fields", fields},
                { "IsNumeric", isNumeric }
            };

            httpRequest.PostData = JsonConvert.SerializeObject(requestPostParameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        public JToken GetFreeColumnsHttpRequest(Dictionary<string, object> args)
        {
            // When offline, no request is made and null is returned in place of a parsed reply.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;

            string baseUrl = string.Format("{0}api/freecolumns/get", AppConfiguration.GetInstance.Links.Link_FreeColumnsBase);
            string authorizationToken = ConversionUtils.ToString(args[OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN]);

            HttpDataRequest httpRequest = new HttpDataRequest
            {
                BaseURL = baseUrl,
                Authorization = authorizationToken
            };

            string receivedData = httpRequest.Send();
            return ToJson(receivedData);
        }

        /// <summary>
        /// A null or empty body gives null. Other text is parsed by JToken.Parse, which throws on
        /// malformed JSON.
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
