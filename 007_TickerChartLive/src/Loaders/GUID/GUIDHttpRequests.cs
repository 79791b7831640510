/*
 * Turns an argument dictionary into one HTTP request. The base URL and four named parameters are
 * copied from the dictionary as strings, and the raw response string from Send is returned
 * unchanged.
 */
using System.Collections.Generic;

namespace TickerChartLive.Loaders.GUID
{
    public class GUIDHttpRequests
    {
        /// <summary>
        /// Each value is read with the dictionary indexer, so a missing key throws
        /// KeyNotFoundException rather than sending an empty parameter. The caller's dictionary
        /// must hold every key read here.
        /// </summary>
        public string SendGUID(Dictionary<string, object> args)
        {
            TickerChartLive.Loaders.Http.HttpDataRequest request = new TickerChartLive.Loaders.Http.HttpDataRequest();
            request.BaseURL = Common.ConversionUtils.ToString(args[bv.ajj.tE1kD1vbB(2107136034 ^ 2107132958)]);
            request.Params.Add(new TickerChartLive.Loaders.Http.clsHttpRequestParamsInfo(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302127334),
                Common.ConversionUtils.ToString(args[bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250219923)])));
            request.Params.Add(new TickerChartLive.Loaders.Http.clsHttpRequestParamsInfo(bv.ajj.tE1kD1vbB(-1522168350 ^ -1520730538),
                Common.ConversionUtils.ToString(args[bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264345804)])));
            request.Params.Add(new TickerChartLive.Loaders.Http.clsHttpRequestParamsInfo(bv.ajj.tE1kD1vbB(240627106 ^ 239323322),
                Common.ConversionUtils.ToString(args[bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995896839)])));
            request.Params.Add(new TickerChartLive.Loaders.Http.clsHttpRequestParamsInfo(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995957909),
                Common.ConversionUtils.ToString(args[bv.ajj.tE1kD1vbB(102178807 ^ 100820093)])));
            return request.Send();
        }
    }
}
