/*
 * Maps a Nordevio portfolio queue reply whose data field is a plain string, kept as QueueID.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioPortfolioQueueResponse : NordevioLoaderBaseResponse
    {
        [JsonProperty("data")]
        public string QueueID { get; set; }
    }
}
