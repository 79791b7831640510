/*
 * Holds the market ideas array read from "ideas".
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MarketAnalysisResponse
    {
        [JsonProperty("ideas")] public AnalysisInfoResponse[] MarketAnalysis { get; set; }
    }
}
