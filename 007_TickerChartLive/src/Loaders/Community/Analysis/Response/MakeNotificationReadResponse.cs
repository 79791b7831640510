/*
 * Result of marking a notification read, carrying only a success flag.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MakeNotificationReadResponse
    {
        [JsonProperty("success")] public bool Success { get; set; }
    }
}
