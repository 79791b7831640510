/*
 * Builds and sends the HTTP request for advance/decline line data, turning two entries of the
 * caller's argument dictionary into request parameters. ADLineLoader hands
 * GetAdLineDataHttpRequest to a DataRequest as the method to run, and the result is passed back as
 * a JToken.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;
using Common;

namespace TickerChartLive.Loaders.ADLineIndicator
{
    public class ADLineHttpRequest
    {
        /// <summary>
        /// Both values are read with the dictionary indexer, so a missing key throws
        /// KeyNotFoundException rather than sending a request without that parameter.
        /// </summary>
        public JToken GetAdLineDataHttpRequest(Dictionary<string, object> args)
        {
            var httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.ADLineIndicatorBasicUrl;
            httpDataRequest.NeedApplicationToBeConnected = false;
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo(ResponseText.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102791692), ConversionUtils.ToString(args[ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 50836416)])));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1520034680), ConversionUtils.ToString(args[ResponseText.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 980944581)])));
            // The cast throws InvalidCastException if Send returns an object that is not a JToken.
            return (JToken)httpDataRequest.Send();
        }

        public ADLineHttpRequest()
        {
        }
    }
}
