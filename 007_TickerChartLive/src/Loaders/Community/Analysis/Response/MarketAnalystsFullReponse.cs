/*
 * Pairs the success flag with the analysts payload.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MarketAnalystsFullReponse
    {
        [JsonProperty("success")] public bool Success { get; set; }

        [JsonProperty("response")] public MarketAnalystsResponse Data { get; set; }
    }
}
