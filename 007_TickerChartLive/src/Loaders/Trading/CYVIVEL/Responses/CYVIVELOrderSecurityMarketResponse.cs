/*
 * Describes one security market as returned in JSON, gathering its codes, search length settings
 * and flags with three nested types: an array of segment entries, a str and val pair for the
 * market type and another for faseIxnotia. Newtonsoft.Json fills the whole tree in one pass by the
 * key names on the properties. Any key the reply leaves out keeps its default: null for strings,
 * arrays and nested objects, 0 for ints and false for the bool.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderSecurityMarketResponse
    {
        [JsonProperty("codInfoProvider")]
        public string CodInfoProvider { get; set; }
        [JsonProperty("odMinSearchCharExactMatch")]
        public int OdMinSearchCharExactMatch { get; set; }
        [JsonProperty("code")]
        public string SecurityMarketCode { get; set; }
        /// <summary>
        /// Null, not empty, when the reply has no such key, so code that loops over it needs a null
        /// check.
        /// </summary>
        [JsonProperty("SeqOfSegmentoStruct")]
        public CYVIVELOrderSecurityMarketSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct { get; set; }
        [JsonProperty("odMinSearchCharStarts")]
        public int OdMinSearchCharStarts { get; set; }
        /// <summary>
        /// Here "faseIxnotia" is an object with str and val, unlike the plain string under the same key
        /// in each segment.
        /// </summary>
        [JsonProperty("faseIxnotia")]
        public CYVIVELOrderSecurityMarketFaseIxnotiaResponse FaseIxnotia { get; set; }
        [JsonProperty("withOnDemandStock")]
        public bool WithOnDemandStock { get; set; }
        [JsonProperty("odMinSearchCharEnds")]
        public int OdMinSearchCharEnds { get; set; }
        [JsonProperty("tickerMrk")]
        public string TickerMarket { get; set; }
        [JsonProperty("weightedCodInfoProvArray")]
        public string[] WeightedCodInfoProvArray { get; set; }
        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }
        [JsonProperty("marketType")]
        public CYVIVELOrderMarketTypeResponse MarketType { get; set; }
        [JsonProperty("odMinSearchCharContains")]
        public int OdMinSearchCharContains { get; set; }
        [JsonProperty("desc")]
        public string SecurityMarketDescription { get; set; }
    }
}
