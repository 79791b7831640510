/*
 * Describes a security's type as a text name and a numeric value, both read from JSON.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityOrderSecurityTypeResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }
        [JsonProperty("val")]
        public double Value { get; set; }
    }
}
