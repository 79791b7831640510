/*
 * Maps the nested reference-order object read from the "rifOrd" key: every field is a string
 * except the reference date, and the "nroRifOrdine" key lands in GBSOrderNumber. Missing keys
 * leave null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderRifOrderResponse
    {
        [JsonProperty("stato")]
        public string Status { get; set; }
        [JsonProperty("codEsito")]
        public string CodEsito { get; set; }
        [JsonProperty("dataRiferimento")]
        public CYVIVELDateTimeResponse ReferenceDate { get; set; }
        [JsonProperty("nroRifOrdine")]
        public string GBSOrderNumber { get; set; }
        [JsonProperty("msgEsito")]
        public string MsgEsito { get; set; }
        [JsonProperty("codBca")]
        public string CodBca { get; set; }
    }
}
