/*
 * Pairs the text from key str with the integer from key val.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationPropOutOrdStrumTypeResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }
        
        [JsonProperty("val")]
        public int Value { get; set; }
    }
}
