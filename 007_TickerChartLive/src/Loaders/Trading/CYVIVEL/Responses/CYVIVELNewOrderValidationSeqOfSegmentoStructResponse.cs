using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses {
    /// <summary>
    /// One market segment, an element of the market's "SeqOfSegmentoStruct" array.
    /// </summary>
    public class CYVIVELNewOrderValidationSeqOfSegmentoStructResponse {

        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }
        [JsonProperty("codiceSegmento")]
        public string SecuritySectorCode { get; set; }
        [JsonProperty("descrizioneSegmento")]
        public string SecuritySectorDescription { get; set; }
        /// <summary>
        /// Read as a plain string here, unlike the market's "faseIxnotia", which is an object.
        /// </summary>
        [JsonProperty("faseIxnotia")]
        public string FaseIxnotia { get; set; }
        /// <summary>
        /// Defaults to 0 when the key is missing.
        /// </summary>
        [JsonProperty("ordine")]
        public int Ordine { get; set; }
        [JsonProperty("privateOrders")]
        public string PrivateOrders { get; set; }
    }
}
