/*
 * Deserializes a security market: its codes and description, info-provider code lists, an array of
 * segment entries, and two small objects for "faseIxnotia" and "marketType". JSON keys mix casing;
 * Newtonsoft tries an exact key match first, then a case-insensitive one.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELOrderToModifyInfoOrderSecurityMarketResponse
    {
        [JsonProperty("codInfoProvider")]
        public string CodInfoProvider { get; set; }

        /// <summary>
        /// The four odMinSearchChar counts are non-nullable ints, so any missing one reads as 0.
        /// </summary>
        [JsonProperty("odMinSearchCharExactMatch")]
        public int OdMinSearchCharExactMatch { get; set; }

        [JsonProperty("code")]
        public string SecurityMarketCode { get; set; }

        /// <summary>
        /// Stays null when the key is absent and is an empty array when the JSON array is empty;
        /// loops need a null check.
        /// </summary>
        [JsonProperty("SeqOfSegmentoStruct")]
        public CYVIVELOrderToModifyInfoOrderSecurityMarketSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct { get; set; }

        [JsonProperty("odMinSearchCharStarts")]
        public int OdMinSearchCharStarts { get; set; }

        [JsonProperty("faseIxnotia")]
        public CYVIVELOrderToModifyInfoOrderSecurityMarketFaseIxnotiaResponse FaseIxnotia { get; set; }

        [JsonProperty("withOnDemandStock")]
        public bool WithOnDemandStock { get; set; }

        [JsonProperty("odMinSearchCharEnds")]
        public int OdMinSearchCharEnds { get; set; }

        [JsonProperty("tickerMrk")]
        public string TickerMarket { get; set; }

        /// <summary>
        /// Either string array stays null when its key is missing.
        /// </summary>
        [JsonProperty("weightedCodInfoProvArray")]
        public string[] WeightedCodInfoProvArray { get; set; }

        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }

        [JsonProperty("marketType")]
        public CYVIVELOrderToModifyInfoOrderMarketTypeResponse MarketType { get; set; }

        [JsonProperty("odMinSearchCharContains")]
        public int OdMinSearchCharContains { get; set; }

        [JsonProperty("desc")]
        public string SecurityMarketDescription { get; set; }
    }

    public class CYVIVELOrderToModifyInfoOrderSecurityMarketSeqOfSegmentoStructResponse
    {
        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }

        /// <summary>
        /// Here "faseIxnotia" is a plain string, while on the market it is a name/value object; the two
        /// types are not interchangeable.
        /// </summary>
        [JsonProperty("faseIxnotia")]
        public string FaseIxnotia { get; set; }

        [JsonProperty("descrizioneSegmento")]
        public string SectorDescription { get; set; }

        /// <summary>
        /// A missing "ordine" reads as 0, which callers cannot tell apart from a real 0.
        /// </summary>
        [JsonProperty("ordine")]
        public int Ordine { get; set; }

        [JsonProperty("privateOrders")]
        public string PrivateOrders { get; set; }

        [JsonProperty("codiceSegmento")]
        public string SectorCode { get; set; }
    }

    public class CYVIVELOrderToModifyInfoOrderSecurityMarketFaseIxnotiaResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }

        /// <summary>
        /// A double, so both integral and fractional JSON numbers deserialize here.
        /// </summary>
        [JsonProperty("val")]
        public double Value { get; set; }
    }

    /// <summary>
    /// Same "str"/"val" shape as the class above but a separate type, so the two properties cannot
    /// share one instance type.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderMarketTypeResponse
    {
        [JsonProperty("str")]
        public string Name { get; set; }

        [JsonProperty("val")]
        public double Value { get; set; }
    }
}
