namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELOrderToModifyInfoOrderRifOrderResponse
    {
        [JsonProperty("stato")]
        public string Status { get; set; }

        [JsonProperty("codEsito")]
        public string CodEsito { get; set; }

        /// <summary>
        /// Dates arrive as a nested object, not a string, so they deserialize into
        /// CYVIVELDateTimeResponse.
        /// </summary>
        [JsonProperty("dataRiferimento")]
        public CYVIVELDateTimeResponse ReferenceDate { get; set; }

        /// <summary>
        /// Filled from "nroRifOrdine"; the property name differs from the wire key, so search by
        /// the key when tracing payloads.
        /// </summary>
        [JsonProperty("nroRifOrdine")]
        public string GBSOrderNumber { get; set; }

        [JsonProperty("msgEsito")]
        public string MsgEsito { get; set; }

        [JsonProperty("codBca")]
        public string CodBca { get; set; }
    }
}
