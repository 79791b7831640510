/*
 * Wraps the notifications payload with the top-level success flag from the "response" envelope.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisNotificationsFullResponse
    {
        [JsonProperty("success")] public bool Success { get; set; }

        [JsonProperty("response")] public AnalysisNotificationsResponse Data { get; set; }
    }
}
