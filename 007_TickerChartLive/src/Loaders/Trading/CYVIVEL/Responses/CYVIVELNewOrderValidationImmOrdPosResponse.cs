/*
 * Holds one position entry from a new-order validation response, filled by Newtonsoft.Json through
 * the JsonProperty keys. Renaming a C# property is harmless, but changing a key string stops that
 * field from being filled. The market and instrument parts are nested JSON objects, each read into
 * its own class.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses {
    public class CYVIVELNewOrderValidationImmOrdPosResponse {

        /// <summary>
        /// A key missing from the JSON leaves a number at 0 and a string or nested object at null,
        /// so a 0 here cannot be told apart from an absent value.
        /// </summary>
        [JsonProperty("mrkPrice")]
        public double MarketPrice { get; set; }
        [JsonProperty("cambioVsDvsRif")]
        public double FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency { get; set; }
        [JsonProperty("qtaInCarico")]
        public double QtaInCarico { get; set; }
        /// <summary>
        /// Read into CYVIVELNewOrderValidationImmOrdPosSecurityMarketResponse, and null if "mrk" is
        /// absent.
        /// </summary>
        [JsonProperty("mrk")]
        public CYVIVELNewOrderValidationImmOrdPosSecurityMarketResponse SecurityMarket { get; set; }
        [JsonProperty("qtaBloccata")]
        public int QtaBloccata { get; set; }
        [JsonProperty("MTDiscount")]
        public double MarginTradingDiscount { get; set; }
        [JsonProperty("fattConvPrz")]
        public double FattConvPrz { get; set; }
        [JsonProperty("strum")]
        public CYVIVELNewOrderValidationImmOrdPosStrumResponse Security { get; set; }
        [JsonProperty("MTValue")]
        public double MarginTradingValue { get; set; }
        [JsonProperty("ctviMrk_MRK_IXNOTIA")]
        public double CtviMrk_MRK_IXNOTIA { get; set; }
        [JsonProperty("qtaSaldo")]
        public double QtaSaldo { get; set; }
        [JsonProperty("ctvInCarico")]
        public double CostValue { get; set; }
        [JsonProperty("PMCInCarico")]
        public double PMCInCarico { get; set; }
        [JsonProperty("cambioVsDvsPref")]
        public double CambioVsDvsPref { get; set; }
        [JsonProperty("codFil")]
        public string CodFil { get; set; }
        [JsonProperty("qtaImpVen")]
        public double QtaImpVen { get; set; }
        [JsonProperty("codSdep")]
        public string CodSdep { get; set; }
        [JsonProperty("codDepo")]
        public string CodDepo { get; set; }
        [JsonProperty("ctvInCaricoDvsRif")]
        public double CostValueInBankReferenceCurrency { get; set; }
    }
}
