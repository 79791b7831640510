/*
 * Pairs the success flag with the company ideas payload under "response".
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class CompanyAnalysisFullReponse
    {
        [JsonProperty("success")] public bool Success { get; set; }

        [JsonProperty("response")] public CompanyAnalysisReponse Data { get; set; }
    }
}
