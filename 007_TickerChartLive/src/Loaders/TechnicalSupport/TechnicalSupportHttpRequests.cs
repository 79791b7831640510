/*
 * Turns an argument dictionary into a JSON POST to the configured send-message-to-support link,
 * sends it, and parses the text reply into a JToken. The arguments must hold all six keys read
 * below.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;
using Common;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Loaders.TechnicalSupport
{
    public class TechnicalSupportHttpRequests
    {
        public JToken SendMessageToSupportHttpRequest(Dictionary<string, object> args)
        {
            var request = new HttpDataRequest();
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_SendMessageToSupport;
            request.NeedApplicationToBeConnected = false;
            var requestBody = new Dictionary<string, string>();
            // The dictionary indexer throws KeyNotFoundException when a key is absent. Each value
            // is turned into a string before it goes into the body.
            requestBody.Add(Constants.USER_NAME_PARAM_KEY, ConversionUtils.ToString(args[Constants.USER_NAME_PARAM_KEY]));
            requestBody.Add(Constants.EMAIL_KEY, ConversionUtils.ToString(args[Constants.EMAIL_KEY]));
            requestBody.Add(Constants.PHONE_NUMBER_KEY, ConversionUtils.ToString(args[Constants.PHONE_NUMBER_KEY]));
            requestBody.Add(Constants.RECEPIENT_EMAIL_KEY, ConversionUtils.ToString(args[Constants.RECEPIENT_EMAIL_KEY]));
            requestBody.Add(Constants.MESSAGE_PARAM_KEY, ConversionUtils.ToString(args[Constants.MESSAGE_PARAM_KEY]));
            requestBody.Add(Constants.APPLICATION_ID_KEY, ConversionUtils.ToString(args[Constants.APPLICATION_ID_KEY]));
            request.PostData = JsonConvert.SerializeObject(requestBody, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string data = request.Send();
            return ToJson(data);
        }

        /// <summary>
        /// A null or empty reply gives null instead of a token. Any other text goes to
        /// JToken.Parse, which throws if it is not valid JSON.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken token = null;
            if (!string.IsNullOrEmpty(data))
            {
                token = JToken.Parse(data);
            }
            return token;
        }
    }
}
