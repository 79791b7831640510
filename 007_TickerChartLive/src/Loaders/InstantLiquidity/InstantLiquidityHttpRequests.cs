/*
 * Builds one HTTP request for a symbol's historical instant-liquidity data and sends it. The base
 * address is taken from the configured historical-prices links for the market. The method returns
 * the raw response text, or null when that market has no link or only an empty one.
 */
using Common;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Loaders.InstantLiquidity
{
    public class InstantLiquidityHttpRequests
    {
        /// <summary>
        /// Builds the request from the args dictionary; all of "market_abrv", "userName", "code" and
        /// "symbol" must be present or the indexer throws.
        /// </summary>
        public string GetHistoricalInstantLiquidityData(Dictionary<string, object> args)
        {
            string market = ConversionUtils.ToString(args["market_abrv"]);
            string url = string.Empty;
            // The ContainsKey check stops an unknown market from throwing here; that market falls
            // through to the empty-url return below.
            if (AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices.ContainsKey(market))
            {
                url = AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices[market];
            }

            // Null means no request was made at all, so a null result can be told apart from an
            // empty response.
            if (string.IsNullOrEmpty(url))
                return null;

            HttpDataRequest httpRequest = new HttpDataRequest { BaseURL = url };
            httpRequest.Params.Add(new clsHttpRequestParamsInfo("user", ConversionUtils.ToString(args["userName"])));
            httpRequest.Params.Add(new clsHttpRequestParamsInfo("code", ConversionUtils.ToString(args["code"])));
            httpRequest.Params.Add(new clsHttpRequestParamsInfo("market_abrv", ConversionUtils.ToString(args["market_abrv"])));
            httpRequest.Params.Add(new clsHttpRequestParamsInfo("symbol", ConversionUtils.ToString(args["symbol"])));
            // Type and days are fixed at "5" for every request; only the four values read from
            // args vary between calls.
            httpRequest.Params.Add(new clsHttpRequestParamsInfo("type", "5"));
            httpRequest.Params.Add(new clsHttpRequestParamsInfo("days", "5"));
            return httpRequest.Send();
        }
    }
}
