/*
 * Holds the analyst profiles read from the "profiles" key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MarketAnalystsResponse
    {
        [JsonProperty("profiles")] public MarketAnalystsInfoResponse[] MarketAnalysts { get; set; }
    }
}
