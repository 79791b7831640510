/*
 * Holds the company's ideas array from the "ideas" key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class CompanyAnalysisReponse
    {
        [JsonProperty("ideas")] public AnalysisInfoResponse[] Analysis { get; set; }
    }
}
