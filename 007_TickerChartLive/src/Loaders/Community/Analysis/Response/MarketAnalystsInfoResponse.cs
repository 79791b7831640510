/*
 * Keeps only the name and nickname of an analyst profile.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class MarketAnalystsInfoResponse
    {
        [JsonProperty("name")] public string Name { get; set; }

        [JsonProperty("nick_name")] public string NickName { get; set; }
    }
}
