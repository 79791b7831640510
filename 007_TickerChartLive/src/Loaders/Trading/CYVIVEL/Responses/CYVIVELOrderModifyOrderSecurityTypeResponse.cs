/*
 * Maps a JSON object with "str" and "val" keys onto a Name string and a double Value through
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderSecurityTypeResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }

        [JsonProperty("val")]
        public double Value { get; set; }
    }
}
