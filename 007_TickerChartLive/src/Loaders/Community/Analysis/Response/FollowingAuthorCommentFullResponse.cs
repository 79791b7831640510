/*
 * Pairs the outer success flag with an inner response that carries its own flag.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class FollowingAuthorCommentFullResponse
    {
        [JsonProperty("success")] public bool Success { get; set; }

        [JsonProperty("response")] public FollowingAuthorCommentResponse Data { get; set; }
    }
}
