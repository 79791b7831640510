/*
 * Maps a JSON keep-alive reply's integer status field for deserialization.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELKeepAliveResponse
    {
        [JsonProperty(PropertyName = "status")]
        public int Status { get; set; }
    }
}
