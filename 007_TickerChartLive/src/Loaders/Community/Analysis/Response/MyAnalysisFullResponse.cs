/*
 * Pairs the success flag with the user's own ideas.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MyAnalysisFullResponse
    {
        [JsonProperty("success")] public bool Success { get; set; }

        [JsonProperty("response")] public MyAnalysisResponse Data { get; set; }
    }
}
