using Common;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.OpenLinkInBrowser
{
    /// <summary>
    /// This class is responsible for parsing the response from the Open Link in Browser HTTP Requests
    /// </summary>
    public class OpenLinkInBrowserParser
    {
        /// <summary>
        /// Parses the response from the GetRedirectAuthenticationTokenHttpRequest method 
        /// </summary>        
        /// <param name="jsResult">The Response Content (JSON Data)</param>        
        /// <returns>Redirect Authentication Token</returns>
        public string ParseGetRedirectAuthenticationTokenResponse(JToken jsResult)
        {
            // If "response" is missing, indexing into null throws; the loader catches that and
            // returns null.
            return ConversionUtils.ToString(jsResult["response"]["redirect"]);
        }
    }
}
