/*
 * Builds and sends the HTTP calls behind smart orders: create, update, remove and list, each
 * against a path under the configured smart-order link. Every public method takes the args
 * dictionary filled by the loader, copies the authorization token and selected entries into an
 * HttpDataRequest, serializes the body as JSON, sends it through Send and hands the returned text
 * to ToJson. No state is kept between calls, so each call builds its own request object.
 */
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Net;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.SmartOrder
{
    public class SmartOrderHttpRequests
    {
        /// <summary>
        ///  Add Smart Order HTTP Request
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public JToken AddSmartOrderHttpRequest(Dictionary<string, object> args)
        {
            // Each key read from args must be present, because the Dictionary indexer throws
            // KeyNotFoundException for a missing key, so the loader has to add the token and all
            // eight order entries used below.
            HttpDataRequest loHttpDataRequest = new HttpDataRequest();

            loHttpDataRequest.RequestMethod = RequestMethod.POST;
            loHttpDataRequest.BaseURL = string.Format("{0}/user/alert/orders", AppConfiguration.GetInstance.Links.Link_SmartOrder);
            // The token goes out as the request's authorization value, not inside the JSON body.
            loHttpDataRequest.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);

            // The body maps the loader's PascalCase keys onto the camelCase field names sent to
            // the service, with every value flattened to a string.
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("accountId", ConversionUtils.ToString(args["AccountId"]));
            postData.Add("alertId", ConversionUtils.ToString(args["AlertId"]));
            postData.Add("traderType", ConversionUtils.ToString(args["TraderType"]));
            postData.Add("quantity", ConversionUtils.ToString(args["Quantity"]));
            postData.Add("orderSide", ConversionUtils.ToString(args["OrderSide"]));
            postData.Add("orderType", ConversionUtils.ToString(args["OrderType"]));
            postData.Add("orderPrice", ConversionUtils.ToString(args["OrderPrice"]));
            postData.Add("orderStatus", ConversionUtils.ToString(args["OrderStatus"]));

            loHttpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            // send request
            string loResponseText = loHttpDataRequest.Send();

            // No success check happens here; the token is returned as parsed.
            return ToJson(loResponseText);
        }


        /// <summary>
        ///  Update Smart Order HTTP Request
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public JToken UpdateSmartOrderHttpRequests(Dictionary<string, object> args)
        {
            // Same flow as the add request, posted to the update path with the order id, row id,
            // achieved values and failure reason added to the body.
            HttpDataRequest loHttpDataRequest = new HttpDataRequest();

            loHttpDataRequest.RequestMethod = RequestMethod.POST;
            loHttpDataRequest.BaseURL = string.Format("{0}/user/alert/orders/update", AppConfiguration.GetInstance.Links.Link_SmartOrder);
            loHttpDataRequest.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);


            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("accountId", ConversionUtils.ToString(args["AccountId"]));
            // Two distinct ids are sent: orderId from the OrderID entry and id from the ID entry.
            postData.Add("orderId", ConversionUtils.ToString(args["OrderID"]));
            postData.Add("alertId", ConversionUtils.ToString(args["AlertId"]));
            postData.Add("traderType", ConversionUtils.ToString(args["TraderType"]));
            postData.Add("quantity", ConversionUtils.ToString(args["Quantity"]));
            postData.Add("orderSide", ConversionUtils.ToString(args["OrderSide"]));
            postData.Add("orderType", ConversionUtils.ToString(args["OrderType"]));
            postData.Add("orderPrice", ConversionUtils.ToString(args["OrderPrice"]));
            postData.Add("orderStatus", ConversionUtils.ToString(args["OrderStatus"]));
            // A direct cast is used here because the loader passes null when no achieved date is
            // set, and a null string is written as a JSON null. A value that is not a string would
            // throw InvalidCastException.
            postData.Add("achievedDate", (string)args["AchievedDate"]);
            postData.Add("id", ConversionUtils.ToString(args["ID"]));
            postData.Add("achievedPrice", ConversionUtils.ToString(args["AchievedPrice"]));
            postData.Add("failedReasonType", ConversionUtils.ToString(args["FailedReasonType"]));
            postData.Add("failedReasonCustomMessage", ConversionUtils.ToString(args["FailedReasonCustomMessage"]));

            loHttpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            // send request
            string loResponseText = loHttpDataRequest.Send();

            return ToJson(loResponseText);
        }



        /// <summary>
        ///  Delete Smart Order HTTP Request
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public JToken DeleteSmartOrderHttpRequests(Dictionary<string, object> args)
        {
            // Removal is also a POST, to the remove path, and carries only the smart order's id.
            HttpDataRequest loHttpDataRequest = new HttpDataRequest();
            loHttpDataRequest.RequestMethod = RequestMethod.POST;
            loHttpDataRequest.BaseURL = string.Format("{0}/user/alert/orders/remove", AppConfiguration.GetInstance.Links.Link_SmartOrder);
            loHttpDataRequest.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);

            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("id", ConversionUtils.ToString(args["ID"]));

            loHttpDataRequest.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });


            // send request
            string loResponseText = loHttpDataRequest.Send();

            return ToJson(loResponseText);
        }



        /// <summary>
        ///  Load Smart Orders Http Requests
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public JToken LoadSmartOrdersHttpRequests(Dictionary<string, object> args)
        {
            // No RequestMethod is set, so this list request uses whatever default HttpDataRequest
            // carries, and no body is built; only the token accompanies the same path the add
            // request uses.
            HttpDataRequest loHttpDataRequest = new HttpDataRequest();

            loHttpDataRequest.BaseURL = string.Format("{0}/user/alert/orders", AppConfiguration.GetInstance.Links.Link_SmartOrder);
            loHttpDataRequest.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);

            // send request
            string loResponseText = loHttpDataRequest.Send();

            return ToJson(loResponseText);
        }



        /// <summary>
        /// convert data to JToken
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private JToken ToJson(string data)
        {
            // A null or empty reply gives null instead of an exception, while malformed text still
            // makes JToken.Parse throw JsonReaderException.
            JToken loJson = null;

            if (!string.IsNullOrEmpty(data))
            {
                loJson = JToken.Parse(data);
            }

            return loJson;
        }
    }
}
