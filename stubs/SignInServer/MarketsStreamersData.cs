// Part of the sign-in stand-in: the streaming servers of each market, which the login loads after
// the markets' companies (MarketsStreamersLoader, read by MarketsStreamersParser).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SignInServer
{
    public static class MarketsStreamersData
    {
        /// <summary>
        /// GET, the session's token in the Authorization header. Every streamer points at this
        /// machine (the stand-in's own host and port, no domain). No streamer stands there: the
        /// program builds a stream's address from a hidden string, so no stream connects here. One market streamer per market of the data file, plus the general purpose and
        /// financial streamers that the parser reads without a check.
        /// </summary>
        [Path("/MarketsStreamersData")]
        public static string Answer(Request request)
        {
            var marketsStreamers = new Dictionary<string, object>();
            foreach (string market in Program.DataLines("StreamerMarkets.txt"))
            {
                marketsStreamers[market] = StreamerEntry(request, market);
            }

            var data = new Dictionary<string, object>
            {
                { "MarketsStreamingService", marketsStreamers },
                { "GeneralPurposeStreamingService", StreamerEntry(request, null) },
                { "FinancialStreamingService", StreamerEntry(request, null) },
            };
            return JsonConvert.SerializeObject(new Dictionary<string, object> { { "success", true }, { "Data", data } });
        }

        private static Dictionary<string, string> StreamerEntry(Request request, string market)
        {
            var streamer = new Dictionary<string, string>
            {
                { "Host", request.Http.Url.Host },
                { "Port", request.Http.Url.Port.ToString() },
                { "Domain", "" },
            };
            if (market != null)
            {
                streamer["Abrv"] = market;
                // The market's historical prices address (MarketsStreamersParser; Links.ht_Links_HistoricalPrices).
                streamer["HistoricalPricesUrl"] = request.BaseUrl + "/HistoricalPrices/" + market;
            }
            return streamer;
        }
    }
}
