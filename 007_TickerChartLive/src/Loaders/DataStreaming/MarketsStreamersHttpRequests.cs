/*
 * Fetches market streamer data over HTTP. It reads the configured URL, sends one request
 * authorized with the token taken from args, and parses the response text into a JToken. An unset
 * URL or an empty response yields null.
 */
using System.Collections.Generic;
using Common;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.DataStreaming
{
    public class MarketsStreamersHttpRequests
    {
        /// <summary>
        /// Expects the token entry (GlobalConstants.SYDETIA_TOKEN) in args; a missing key throws
        /// KeyNotFoundException before any request is made.
        /// </summary>
        public JToken GetMarketsStreamerData(Dictionary<string , object> args)
        {
            string url = AppConfiguration.GetInstance.Links.MarketsStreamersDataUrl;

            // With no URL configured, nothing is sent and callers get null, just as they do for an
            // empty response.
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            HttpDataRequest httpRequest = new HttpDataRequest();
            httpRequest.NeedApplicationToBeConnected = false;
            httpRequest.BaseURL   = url;
            httpRequest.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);

            string response = httpRequest.Send();
            return ToJson(response);
        }

        private JToken ToJson(string data)
        {
            JToken result = null;
            // JToken.Parse throws on empty text, so a null or empty response becomes null instead;
            // malformed non-empty text still throws.
            if (!string.IsNullOrEmpty(data))
            {
                result = JToken.Parse(data);
            }

            return result;
        }
    }
}
