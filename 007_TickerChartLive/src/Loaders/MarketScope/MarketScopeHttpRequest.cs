/*
 * Fetches a market's historical MarketScope text over HTTP and hands back the body. The base URL
 * comes from the per-market table in the application configuration, and the nif, lang, market and
 * json arguments are sent as request parameters. The body after a header line naming JSON is
 * returned wrapped as a JToken. A missing table, an empty URL, an empty reply, a rejected header
 * or any thrown exception all end in null, and exceptions are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.Markets;
using Common.Market;
using Common.TimeUtilites;
using Microsoft.VisualBasic;
using TickerChartLive.Loaders.Http;
namespace TickerChartLive.Loaders.MarketScope
{
    public class MarketScopeHttpRequest
    {
        public JToken GetMarketScopeHistoricalDataHttpRequest(Dictionary<string, object> args)
        {
            try
            {
                if (AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT == null)
                {
                    return null;
                }

                var res = false;

                var url = "";

                // The market argument is the key into the configured URL table. Surrounding
                // whitespace is trimmed from the stored URL before use.
                res = AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT.ContainsKey(ConversionUtils.ToString(args["market"]));

                url = Microsoft.VisualBasic.Strings.Trim(AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT[ConversionUtils.ToString(args["market"])]);

                if (string.IsNullOrEmpty(url))
                {
                    return null;
                }

                var req = new HttpDataRequest();
                req.BaseURL = url;
                // All four keys must be present in args. A missing key makes the dictionary
                // indexer throw KeyNotFoundException, which the catch below logs before null is
                // returned.
                req.Params.Add(new clsHttpRequestParamsInfo("nif", ConversionUtils.ToString(args["nif"])));
                req.Params.Add(new clsHttpRequestParamsInfo("lang", ConversionUtils.ToString(args["lang"])));
                req.Params.Add(new clsHttpRequestParamsInfo("market", ConversionUtils.ToString(args["market"])));
                req.Params.Add(new clsHttpRequestParamsInfo("json", ConversionUtils.ToString(args["json"])));

                string s = req.Send();

                if (string.IsNullOrEmpty(s))
                {
                    return null;
                }

                // The reply is accepted only when its first line contains "JSON". The text after
                // the header line is returned as a JValue. A reply with no newline
                // gives an empty first line and is rejected.
                if (s.Substring(0, s.IndexOf("\n", StringComparison.CurrentCulture) + 1).Contains("JSON"))
                {
                    // For a reply "JSON\nrows", IndexOf finds the newline at index 4, so the
                    // header test sees "JSON\n" and the returned text starts at index 5 with
                    // "rows". The test is case-sensitive, so a header of "json" is rejected.
                    return ((JToken)s.Substring(s.IndexOf("\n", StringComparison.CurrentCulture) + 1));

                }
            }
            catch (Exception ex)
            {
                // Callers receive the same null for an exception as for a rejected or empty reply.
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }
    }
}
