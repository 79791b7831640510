/*
 * Maps one market object from the JSON response onto properties through Newtonsoft.Json
 * attributes, so a key such as "code" or "desc" fills SecurityMarketCode or
 * SecurityMarketDescription whatever the C# name. Nested objects and the segment array deserialize
 * into the sibling response classes, which keeps this type to the market level only.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELHoldingPositionMarketResponse
    {
        #region Properties

        [JsonProperty("SeqOfSegmentoStruct")] public CYVIVELSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct { get; set; }

        [JsonProperty("codInfoProvArray")] public string[] CodInfoProvArray { get; set; }

        [JsonProperty("codInfoProvider")] public string CodInfoProvider { get; set; }

        [JsonProperty("code")] public string SecurityMarketCode { get; set; }

        [JsonProperty("desc")] public string SecurityMarketDescription { get; set; }

        /// <summary>
        /// Deserialized as an object with str and val, unlike the plain string under the same key
        /// on each segment entry.
        /// </summary>
        [JsonProperty("faseIxnotia")] public CYVIVELFaseIxnotiaResponse FaseIxnotia { get; set; }

        [JsonProperty("marketType")] public CYVIVELMarketTypeResponse MarketType { get; set; }

        /// <summary>
        /// Each of these int properties stays 0 when its key is absent from the JSON.
        /// </summary>
        [JsonProperty("odMinSearchCharContains")]
        public int OdMinSearchCharContains { get; set; }

        [JsonProperty("odMinSearchCharEnds")] public int OdMinSearchCharEnds { get; set; }

        [JsonProperty("odMinSearchCharExactMatch")]
        public int OdMinSearchCharExactMatch { get; set; }

        [JsonProperty("odMinSearchCharStarts")]
        public int OdMinSearchCharStarts { get; set; }

        [JsonProperty("tickerMrk")] public string TickerMarket { get; set; }

        [JsonProperty("weightedCodInfoProvArray")]
        public string[] WeightedCodInfoProvArray { get; set; }

        [JsonProperty("withOnDemandStock")] public bool WithOnDemandStock { get; set; }

        #endregion
    }
}
