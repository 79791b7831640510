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
        /// machine: the stand-in's own host and port, with no domain (the streaming stand-in takes the
        /// connection on the same port). One market streamer per market of the data file, plus the
        /// general purpose and financial streamers that the parser reads without a check.
        /// </summary>
        [Path("/MarketsStreamersData")]
        // The program signs each request over its address from "dll" on (RestSharpService.GetSigningParam),
        // so the address handed on holds "/SignInServer.dll/".
        [Path("/SignInServer.dll/MarketsStreamersData")]
        public static string Answer(Request request)
        {
            var marketsStreamers = new Dictionary<string, object>();
            foreach (string market in Program.Data("StreamerMarkets.txt").Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                marketsStreamers[market] = Streamer(request, market);
            }

            var data = new Dictionary<string, object>
            {
                { "MarketsStreamingService", marketsStreamers },
                { "GeneralPurposeStreamingService", Streamer(request, null) },
                { "FinancialStreamingService", Streamer(request, null) },
            };
            return JsonConvert.SerializeObject(new Dictionary<string, object> { { "success", true }, { "Data", data } });
        }

        private static Dictionary<string, string> Streamer(Request request, string market)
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
            }
            return streamer;
        }
    }
}
