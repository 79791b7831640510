/*
 * Binds a nested order-reference object through JsonProperty keys; every field is a string except
 * ReferenceDate, a nested date object, and any absent key leaves its property null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderRifOrderResponse
    {
        #region Properties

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

        #endregion
    }
}
