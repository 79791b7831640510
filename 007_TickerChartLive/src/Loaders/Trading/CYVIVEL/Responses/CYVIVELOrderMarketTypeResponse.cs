/*
 * Maps a market type JSON object, reading its str key as text and its val key as a number.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderMarketTypeResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }
        [JsonProperty("val")]
        public double Value { get; set; }
    }
}
