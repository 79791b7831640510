/*
 * Builds and sends the HTTP request for one symbol's historical big trades and hands back the raw
 * text reply as a JToken. The "type" argument picks the base URL from the configured link table,
 * and the symbol goes as a parameter beside empty date and market values. Null comes back when no
 * URL is set for that type, when the reply is empty, or when the reply's text up to its first ']'
 * holds no '['.
 */
using Common;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.BigTrades
{
	public class BigTradesHttpRequests
	{
		public JToken GetMarketHistoricalBigTradesDataHttpRequest(Dictionary<string, object> args)
		{
            string baseURL = "";
            // A missing table or key leaves baseURL empty, which the next check turns into a null
            // result.
            if (AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT != null && AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT.ContainsKey(ConversionUtils.ToString(args["type"])))
            {
                baseURL = Strings.Trim(AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT[ConversionUtils.ToString(args["type"])]);
            }

            if (string.IsNullOrEmpty(baseURL))
            {
                return null;
            }

            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = baseURL;
            // The request is flagged to need the application connected before it goes out.
            request.NeedApplicationToBeConnected = true;
            request.Params.Add(new clsHttpRequestParamsInfo("symbol", ConversionUtils.ToString(args["symbol"])));
            // No loader gives the period or the market's id: the server's are used.
            request.Params.Add(new clsHttpRequestParamsInfo("dateFrom", ""));
            request.Params.Add(new clsHttpRequestParamsInfo("dateTo", ""));
            request.Params.Add(new clsHttpRequestParamsInfo("marketId", ""));
            
            string response = request.Send();
            if (string.IsNullOrEmpty(response))
            {
                return null;
            }

            // Example: a reply "[{...}]" cut after its first ']' still contains '[' and is kept; a
            // reply with no ']' gives IndexOf -1 and an empty prefix, so null.
            if (response.Substring(0, response.IndexOf(']') + 1 ).Contains("["))
            {
                // The string converts implicitly to a JToken holding the raw text, unparsed.
                return response;
            }
            else
            {
                return null;
            }
		}
	}
}
