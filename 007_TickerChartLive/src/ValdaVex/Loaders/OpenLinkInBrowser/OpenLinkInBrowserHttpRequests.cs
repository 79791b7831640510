using Common;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.OpenLinkInBrowser
{
    /// <summary>
    /// This class is responsible for the HTTP Requests Communications with the Server
    /// </summary>
    public class OpenLinkInBrowserHttpRequests
    {
        #region Get Redirect Authentication Token

        /// <summary>        
        /// Performs an HTTP Request (POST) to fetch the Redirect Authentication Token
        /// </summary>
        /// <param name="args">The URL Parameters</param>
        /// <returns>The result (JSON Object)</returns>
        public JToken GetRedirectAuthenticationTokenHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.RequestMethod = RequestMethod.POST;
            // The token is sent only as the authorization value, and the request has no body or
            // parameters.
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_RedirectTokenURL;
            request.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);
            // An empty reply yields null instead of a parse error.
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
            if (!string.IsNullOrEmpty(data))
            {
                // Non-JSON text makes JToken.Parse throw, and the loader's catch handles that.
                jsonVariable = JToken.Parse(data);
            }
            return jsonVariable;
        }
    }
}
