/*
 * Requests historical technical signal data for a market from the configured numerical alerts link
 * and parses the reply as JSON. It sends user, language, interval ("studie") and market
 * parameters. A missing link or an empty reply yields null, while malformed JSON makes
 * JToken.Parse throw to the caller.
 */
using Common;
using Common.Market;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TechnicalSignals;

namespace TickerChartLive.Loaders.TechnicalSignals
{
    public class TechnicalSignalsHttpRequest
    {
        public JToken GetMarketHistoricalTechnicalSignalsDataHttpRequest(Dictionary<string, object> args)
        {
            var url = AppConfiguration.GetInstance.Links.Link_HistoricalNumericalAlerts;
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // The request is flagged as needing the application to be connected, which the
            // liquidity request does not set.
            var req = new HttpDataRequest
            {
                BaseURL = url,
                NeedApplicationToBeConnected = true,

            };
            req.Params.Add(new clsHttpRequestParamsInfo("nif", ConversionUtils.ToString(args["nif"])));
            req.Params.Add(new clsHttpRequestParamsInfo("lang", ConversionUtils.ToString(args["lang"])));
            req.Params.Add(new clsHttpRequestParamsInfo("studie", ConversionUtils.ToString(args["studie"])));
            req.Params.Add(new clsHttpRequestParamsInfo("market", ConversionUtils.ToString(args["market"])));

            var result = req.Send();

            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            return ToJson(result);
        }

        /// <summary>
        /// Returns null for empty text and the parsed token otherwise.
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
