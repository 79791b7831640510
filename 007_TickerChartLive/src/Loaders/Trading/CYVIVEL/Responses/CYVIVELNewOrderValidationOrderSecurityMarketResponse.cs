/*
 * Maps a security-market description from a new-order validation reply. The outer type holds
 * search thresholds, provider codes and ticker data. It nests a segment array and two small
 * name/value objects, and Newtonsoft fills each one from the attributed keys.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderSecurityMarketResponse
    {
        [JsonProperty("codInfoProvider")]
        public string CodInfoProvider { get; set; }
        /// <summary>
        /// These odMinSearchChar thresholds are plain ints, so any that the reply leaves out stay
        /// at 0.
        /// </summary>
        [JsonProperty("odMinSearchCharExactMatch")]
        public int OdMinSearchCharExactMatch { get; set; }

        /// <summary>
        /// The outer JSON key "code" and the segment key "codiceMrk" both map to a C# property
        /// named SecurityMarketCode.
        /// </summary>
        [JsonProperty("code")]
        public string SecurityMarketCode { get; set; }

        /// <summary>
        /// This key is matched exactly as written. The array stays null if the reply leaves it out,
        /// so check it for null before you loop over it.
        /// </summary>
        [JsonProperty("SeqOfSegmentoStruct")]
        public CYVIVELNewOrderValidationOrderSecurityMarketSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct { get; set; }

        [JsonProperty("odMinSearchCharStarts")]
        public int OdMinSearchCharStarts { get; set; }
        /// <summary>
        /// Here "faseIxnotia" is an object with "str" and "val", while the segment type reads the same
        /// key as a plain string; the two shapes are not interchangeable.
        /// </summary>
        [JsonProperty("faseIxnotia")]
        public CYVIVELNewOrderValidationOrderSecurityMarketFaseIxnotiaResponse FaseIxnotia { get; set; } 
        [JsonProperty("withOnDemandStock")]
        public bool WithOnDemandStock { get; set; }
        [JsonProperty("odMinSearchCharEnds")]
        public int OdMinSearchCharEnds { get; set; }
        [JsonProperty("tickerMrk")]
        public string TickerMarket { get; set; }
        /// <summary>
        /// Both provider-code arrays stay null when absent, not empty.
        /// </summary>
        [JsonProperty("weightedCodInfoProvArray")]
        public string[] WeightedCodInfoProvArray { get; set; }
        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }
        [JsonProperty("marketType")]
        public CYVIVELNewOrderValidationOrderMarketTypeResponse MarketType { get; set; }
        [JsonProperty("odMinSearchCharContains")]
        public int OdMinSearchCharContains { get; set; }
        [JsonProperty("desc")]
        public string SecurityMarketDescription { get; set; }
    }

    /// <summary>
    /// Each entry describes one segment of the market. Its "faseIxnotia" is a plain string, not the
    /// object used by the outer type.
    /// </summary>
    public class CYVIVELNewOrderValidationOrderSecurityMarketSeqOfSegmentoStructResponse
    {
        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }
        [JsonProperty("faseIxnotia")]
        public string FaseIxnotia { get; set; }
        [JsonProperty("descrizioneSegmento")]
        public string SectorDescription { get; set; }
        /// <summary>
        /// Read as an int, this is 0 when the key is missing.
        /// </summary>
        [JsonProperty("ordine")]
        public int Ordine { get; set; }
        [JsonProperty("privateOrders")]
        public string PrivateOrders { get; set; }
        [JsonProperty("codiceSegmento")]
        public string SectorCode { get; set; }
    }

    /// <summary>
    /// The value comes from the "str"/"val" pair. Since "val" is a double, JSON integers and
    /// decimals both deserialize into it.
    /// </summary>
    public class CYVIVELNewOrderValidationOrderSecurityMarketFaseIxnotiaResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }
        [JsonProperty("val")]
        public double Value { get; set; }
    }
    
    /// <summary>
    /// This has the same shape as the FaseIxnotia type but is a separate class, so the compiler
    /// will not let one stand in for the other.
    /// </summary>
    public class CYVIVELNewOrderValidationOrderMarketTypeResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }
        /// <summary>
        /// As with FaseIxnotia, this double is 0 when "val" is absent.
        /// </summary>
        [JsonProperty("val")]
        public double Value { get; set; }
    }
}
