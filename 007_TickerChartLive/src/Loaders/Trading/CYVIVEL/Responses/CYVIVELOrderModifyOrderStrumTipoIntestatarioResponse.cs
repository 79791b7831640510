/*
 * Maps the "str" and "val" keys of the nested "tipoIntestatario" object to a Name string and a
 * double Value.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderStrumTipoIntestatarioResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }

        [JsonProperty("val")]
        public double Value { get; set; }
    }
}
