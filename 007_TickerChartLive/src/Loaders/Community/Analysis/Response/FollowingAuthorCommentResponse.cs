/*
 * Inner payload of a follow or comment call, holding only a success flag.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class FollowingAuthorCommentResponse
    {
        [JsonProperty("success")] public bool Success { get; set; }
    }
}
