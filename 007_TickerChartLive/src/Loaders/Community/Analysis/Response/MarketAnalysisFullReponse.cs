/*
 * Pairs the success flag with the market ideas payload.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MarketAnalysisFullReponse
    {
        [JsonProperty("success")] public bool Success { get; set; }

        [JsonProperty("response")] public MarketAnalysisResponse Data { get; set; }
    }
}
