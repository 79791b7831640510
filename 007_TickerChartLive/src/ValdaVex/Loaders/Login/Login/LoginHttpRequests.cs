using Common;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.Login.Login
{
    /// <summary>
    /// This class is responsible for the HTTP Requests Communications with the Server
    /// </summary>
    public class LoginHttpRequests
    {
        #region Login

        /// <summary>        
        /// Performs an HTTP Request (GET) to fetch the Login
        /// </summary>
        /// <param name="args">The URL Parameters</param>
        /// <returns>The result (JSON Object)</returns>
        public JToken Login(Dictionary<string, object> args)
        {
            // Every login variant passes "BaseURL"; an empty one returns null without any request.
            string baseURL = ConversionUtils.ToString(args["BaseURL"]);
            if (string.IsNullOrEmpty(baseURL))
                return null;

            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = baseURL;
            // The token and the credentials are optional, so the freemium login can go out without
            // authorization.
            if (args.ContainsKey("token"))
                request.Authorization = ConversionUtils.ToString(args["token"]);

            // "PT" is read without a ContainsKey check, so every caller has to supply it or the
            // lookup throws KeyNotFoundException.
            request.Params.Add(new clsHttpRequestParamsInfo("PT", ConversionUtils.ToString(args["PT"])));
            if (args.ContainsKey("Username"))
                request.Params.Add(new clsHttpRequestParamsInfo("Username", ConversionUtils.ToString(args["Username"])));
            if (args.ContainsKey("Password"))
                request.Params.Add(new clsHttpRequestParamsInfo("Password", ConversionUtils.ToString(args["Password"])));

            string result = request.Send();
            return ToJson(result);
        }

        #endregion

        /// <summary>
        /// Converts a String to a JSON Variable
        /// </summary>
        /// <param name="data">The String</param>
        /// <returns>The JSON Variable</returns>
        private JToken ToJson(string data)
        {
            JToken jsonVariable = null;
            // Unlike the other loaders, invalid JSON gives null here instead of an exception.
            if (!string.IsNullOrEmpty(data) && ValidatorUtils.IsValidJSON(data))
            {
                jsonVariable = JToken.Parse(data);
            }
            return jsonVariable;
        }
    }
}
