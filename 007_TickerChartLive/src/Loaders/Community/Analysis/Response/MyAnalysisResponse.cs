/*
 * Holds the user's ideas array from "ideas".
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MyAnalysisResponse
    {
        [JsonProperty("ideas")] public AnalysisInfoResponse[] Analysis { get; set; }
    }
}
