/*
 * Same str and val shape as the market type class; the market response uses it for its faseIxnotia
 * object.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderSecurityMarketFaseIxnotiaResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }
        [JsonProperty("val")]
        public double Value { get; set; }
    }
}
