/*
 * Builds an authorized JSON POST that adds a user filter, from an argument dictionary that
 * DataRequest passes in. It sends the request and parses the reply into a JToken, or null when the
 * reply is empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Common;
using TickerChartLive.Loaders.Http;
using Newtonsoft.Json;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.UploadFilterEquation
{
    public class UploadFilterEquationHttpRequests
    {
        public JToken UploadFilterEquationHttpRequest(Dictionary<string, object> args)
        {
            var request = new HttpDataRequest();
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.BaseURL = AppConfiguration.GetInstance.Links.UserFilterAddURL;
            // The authorization token is read from the arguments, not from the session service, so
            // the caller decides which token is sent.
            request.Authorization = ConversionUtils.ToString(args[Constants.AUTHORIZATION_KEY]);
            var requestBody = new Dictionary<string, string>();
            requestBody.Add(Constants.FILTER_TITLE_KEY, ConversionUtils.ToString(args[Constants.FILTER_TITLE_KEY]));
            requestBody.Add(Constants.FILTER_NOTE_KEY, ConversionUtils.ToString(args[Constants.FILTER_NOTE_KEY]));
            requestBody.Add(Constants.FILTER_EQUATION_KEY, ConversionUtils.ToString(args[Constants.FILTER_EQUATION_KEY]));
            // The sorting values are read under SORTING_COLUMN_KEY and SORTING_COLUMN_EQUATION_KEY
            // but are written to the body under separate _JSON_ keys. The argument names and the
            // JSON field names can therefore differ.
            requestBody.Add(Constants.SORTING_COLUMN_JSON_KEY, ConversionUtils.ToString(args[Constants.SORTING_COLUMN_KEY]));
            requestBody.Add(Constants.SORTING_COLUMN_EQUATION_JSON_KEY, ConversionUtils.ToString(args[Constants.SORTING_COLUMN_EQUATION_KEY]));
            request.PostData = JsonConvert.SerializeObject(requestBody, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string data = request.Send();
            return ToJson(data);
        }

        /// <summary>
        /// Empty or null text gives null. Anything else is parsed, and invalid JSON throws.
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
