/*
 * Describes the market of a position, read by Newtonsoft.Json from the parent response's "mrk"
 * object. Its segment list holds CYVIVELNewOrderValidationSeqOfSegmentoStructResponse entries, and
 * each of these carries its own market code again.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses {
    public class CYVIVELNewOrderValidationImmOrdPosSecurityMarketResponse {

        /// <summary>
        /// A JSON array maps to a string array, but a missing key leaves null rather than an empty
        /// array, so check it before iterating.
        /// </summary>
        [JsonProperty("weightedCodInfoProvArray")]
        public string[] WeightedCodInfoProvArray { get; set; }
        [JsonProperty("odMinSearchCharExactMatch")]
        public int OdMinSearchCharExactMatch { get; set; }
        [JsonProperty("withOnDemandStock")]
        public bool WithOnDemandStock { get; set; }
        /// <summary>
        /// This key starts with an upper-case letter, unlike the other keys.
        /// </summary>
        [JsonProperty("SeqOfSegmentoStruct")]
        public CYVIVELNewOrderValidationSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct { get; set; }
        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }
        [JsonProperty("odMinSearchCharStarts")]
        public int OdMinSearchCharStarts { get; set; }
        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }
        [JsonProperty("odMinSearchCharEnds")]
        public int OdMinSearchCharEnds { get; set; }
        /// <summary>
        /// Needs a JSON object under this key, while the segment entries read the same key as a
        /// string.
        /// </summary>
        [JsonProperty("faseIxnotia")]
        public CYVIVELNewOrderValidationOrderSecurityMarketFaseIxnotiaResponse FaseIxnotia { get; set; }
        [JsonProperty("marketType")]
        public CYVIVELNewOrderValidationOrderMarketTypeResponse MarketType { get; set; }
        [JsonProperty("descrizioneMrk")]
        public string SecurityMarketDescription { get; set; }
        [JsonProperty("codInfoProvider")]
        public string CodInfoProvider { get; set; }
        [JsonProperty("odMinSearchCharContains")]
        public int OdMinSearchCharContains { get; set; }
        [JsonProperty("tickerMrk")]
        public string TickerMarket { get; set; }
    }
}
