/*
 * Fetches historical liquidity data for one company over HTTP and parses the reply as JSON. The
 * URL comes from a configured format string whose placeholders {0} to {3} are filled with the
 * market, symbol, interval ("studie") and start date from the argument dictionary. An empty reply
 * gives null.
 */
using System.Collections.Generic;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Loaders.Http;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.HistoricalLiquidity;
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Loaders.HistoricalLiquidity
{
    public class HistoricalLiquidityHttpRequest
    {
        public JToken GetCompanyHistoricalLiquidityDataHttpRequest(Dictionary<string, object> args)
        {
            var req = new HttpDataRequest
            {
                BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_HistoricalLiquidity, args["market"], args["company_symbol"], args["studie"], args["start_date"])
            };

            var result = req.Send();

            if (string.IsNullOrEmpty(result))
            {
                return null;
            }

            return ToJson(result);
        }

        /// <summary>
        /// Returns null for empty text. Any other text must be valid JSON, because JToken.Parse
        /// throws otherwise.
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
