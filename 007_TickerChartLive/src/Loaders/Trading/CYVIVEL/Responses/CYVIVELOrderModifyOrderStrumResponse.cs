/*
 * Receives one instrument object from JSON through Newtonsoft.Json. Most scalar members go into
 * strings or doubles. Nine members are nested objects, and each is handed to its own response
 * type. Six of those types share the "str"/"val" name-and-number shape. Comparto carries a code
 * and a description, and DvsEmi and DvsTrat each carry a code, a text pair and a decimal count.
 * Keys that are absent leave references null and numbers at zero, so callers must check nested
 * objects before reading through them.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderStrumResponse
    {
        /// <summary>
        /// MinimumLot is typed as a string, so any numeric use has to parse it first. The same
        /// holds for LastPrice and MarginTradingStockDiscount.
        /// </summary>
        [JsonProperty("lottoMinimo")]
        public string MinimumLot { get; set; }

        /// <summary>
        /// The attribute binds the "_p_mrk" key, leading underscore included, to this property.
        /// </summary>
        [JsonProperty("_p_mrk")]
        public string P_MRK { get; set; }

        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }

        [JsonProperty("tipoPaese")]
        public CYVIVELOrderModifyOrderStrumTipoPaeseResponse TipoPaese { get; set; }

        /// <summary>
        /// A missing counter key leaves the value at 0, which cannot be told apart from a zero that
        /// was actually sent. The same applies to BearishCounter and ValueIndicator.
        /// </summary>
        [JsonProperty("bullishCounter")]
        public double BullishCounter { get; set; }

        [JsonProperty("type")]
        public CYVIVELOrderModifyOrderSecurityTypeResponse Type { get; set; }

        [JsonProperty("secDesc")]
        public string SecurityDescription { get; set; }

        [JsonProperty("ticker")]
        public string SecurityTicker { get; set; }

        /// <summary>
        /// The array form sits beside eleven separately keyed strings, "codInfoProv" plus
        /// "codInfoProv1" through "codInfoProv10". Each property binds only its own key, and the
        /// order in which the properties are declared plays no part in the binding.
        /// </summary>
        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }

        [JsonProperty("codInfoProv")]
        public string CodInfoProv { get; set; }

        [JsonProperty("codInfoProv1")]
        public string CodInfoProv1 { get; set; }

        [JsonProperty("codInfoProv10")]
        public string CodInfoProv10 { get; set; }

        [JsonProperty("codInfoProv2")]
        public string CodInfoProv2 { get; set; }

        [JsonProperty("codInfoProv3")]
        public string CodInfoProv3 { get; set; }

        [JsonProperty("codInfoProv4")]
        public string CodInfoProv4 { get; set; }

        [JsonProperty("codInfoProv5")]
        public string CodInfoProv5 { get; set; }

        [JsonProperty("codInfoProv6")]
        public string CodInfoProv6 { get; set; }

        [JsonProperty("codInfoProv7")]
        public string CodInfoProv7 { get; set; }

        [JsonProperty("codInfoProv8")]
        public string CodInfoProv8 { get; set; }

        [JsonProperty("codInfoProv9")]
        public string CodInfoProv9 { get; set; }

        /// <summary>
        /// DvsEmi and DvsTrat have the same field layout, yet their descriptions come from
        /// different JSON keys, "dvsEmi" and "descrizione".
        /// </summary>
        [JsonProperty("dvsEmi")]
        public CYVIVELOrderModifyOrderStrumDvsEmiResponse DvsEmi { get; set; }

        [JsonProperty("tipoIntestatario")]
        public CYVIVELOrderModifyOrderStrumTipoIntestatarioResponse TipoIntestatario { get; set; }

        [JsonProperty("bearishCounter")]
        public double BearishCounter { get; set; }

        [JsonProperty("comparto")]
        public CYVIVELOrderModifyOrderStrumCompartoResponse Comparto { get; set; }

        [JsonProperty("tipoStrumento")]
        public CYVIVELOrderModifyOrderStrumTipoStrumentoResponse TipoStrumento { get; set; }

        [JsonProperty("secCode")]
        public string SecurityCode { get; set; }

        [JsonProperty("tipoContrattazione")]
        public CYVIVELOrderModifyOrderStrumTipoContrattazioneResponse TipoContrattazione { get; set; }

        [JsonProperty("ultimoPrezzo")]
        public string LastPrice { get; set; }

        [JsonProperty("valueIndicator")]
        public double ValueIndicator { get; set; }

        [JsonProperty("codiceIsin")]
        public string CodiceIsin { get; set; }

        [JsonProperty("sottoTipo")]
        public CYVIVELOrderModifyOrderStrumSottoTipoResponse SottoTipo { get; set; }

        [JsonProperty("banca")]
        public string Banca { get; set; }

        [JsonProperty("dvsTrat")]
        public CYVIVELOrderModifyOrderStrumDvsTratResponse DvsTrat { get; set; }

        [JsonProperty("MTStockDiscount")]
        public string MarginTradingStockDiscount { get; set; }
    }
}
