/*
 * Binds the JSON keys "codice" and "descrizione" to the Code and Description strings when
 * Newtonsoft.Json deserializes the object.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderStrumCompartoResponse
    {
        [JsonProperty("codice")]
        public string Code { get; set; }

        [JsonProperty("descrizione")]
        public string Description { get; set; }
    }
}
