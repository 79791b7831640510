/*
 * Maps one instrument entry of an order validation response from JSON, with each property bound to
 * its wire key by a JsonProperty attribute rather than by its C# name. Several keys hold nested
 * objects, which are deserialized into their own response classes, so this object is the root of a
 * small tree. The class has no logic, so any checks on these values happen in the code that reads
 * them. With Newtonsoft.Json defaults, keys missing from the payload leave strings and objects
 * null and numbers at 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrdPosStrumResponse
    {
        /// <summary>
        /// The numbered keys codInfoProv through codInfoProv10 and the codInfoProvArray key are
        /// read separately, so the JSON can fill any mix of them without one affecting another.
        /// </summary>
        [JsonProperty("codInfoProv")]
        public string CodInfoProv { get; set; }

        [JsonProperty("codInfoProv1")]
        public string CodInfoProv1 { get; set; }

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

        [JsonProperty("codInfoProv10")]
        public string CodInfoProv10 { get; set; }

        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }

        [JsonProperty("codiceIsin")]
        public string CodiceIsin { get; set; }

        [JsonProperty("ticker")]
        public string SecurityTicker { get; set; }

        [JsonProperty("tipoContrattazione")]
        public CYVIVELNewOrderValidationOrderStrumTipoContrattazioneResponse TipoContrattazione { get; set; }

        /// <summary>
        /// The string "descrizione" key is read here directly, while the "descrizione" key inside
        /// dvsEmi is read as a nested object.
        /// </summary>
        [JsonProperty("descrizione")]
        public string SecurityDescription { get; set; }

        [JsonProperty("MTStockDiscount")]
        public string MarginTradingStockDiscount { get; set; }

        /// <summary>
        /// Under Newtonsoft.Json defaults, a JSON null here throws during deserialization, because
        /// a double cannot hold null; the same applies to ValueIndicator and BullishCounter.
        /// </summary>
        [JsonProperty("bearishCounter")]
        public double BearishCounter { get; set; }

        [JsonProperty("tipoPaese")]
        public CYVIVELNewOrderValidationOrderStrumTipoPaeseResponse TipoPaese { get; set; }

        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }

        [JsonProperty("tipoIntestatario")]
        public CYVIVELNewOrderValidationOrderStrumTipoIntestatarioResponse TipoIntestatario { get; set; }

        /// <summary>
        /// Only the exact key "_p_mrk", with its leading underscore, binds to this property.
        /// </summary>
        [JsonProperty("_p_mrk")]
        public string P_MRK { get; set; }

        [JsonProperty("tipoStrumento")]
        public CYVIVELNewOrderValidationOrderStrumTipoStrumentoResponse TipoStrumento { get; set; }

        /// <summary>
        /// Bound to the "codiceBanca" key, while the separate "banca" key is read into Banca.
        /// </summary>
        [JsonProperty("codiceBanca")]
        public string SecurityCode { get; set; }

        [JsonProperty("valueIndicator")]
        public double ValueIndicator { get; set; }

        [JsonProperty("dvsEmi")]
        public CYVIVELNewOrderValidationImmOrdPosStrumDvsEmiResponse DvsEmi { get; set; }

        /// <summary>
        /// Kept as text, so any number in it still has to be parsed by the code that uses it, as
        /// with LastPrice.
        /// </summary>
        [JsonProperty("lottoMinimo")]
        public string MinimumLot { get; set; }

        [JsonProperty("sottoTipo")]
        public CYVIVELNewOrderValidationOrderStrumSottoTipoResponse SottoTipo { get; set; }

        [JsonProperty("banca")]
        public string Banca { get; set; }

        [JsonProperty("bullishCounter")]
        public double BullishCounter { get; set; }

        [JsonProperty("dvsTrat")]
        public CYVIVELNewOrderValidationOrderStrumDvsTratResponse DvsTrat { get; set; }

        [JsonProperty("type")]
        public CYVIVELOrderSecurityTypeResponse Type { get; set; }

        [JsonProperty("ultimoPrezzo")]
        public string LastPrice { get; set; }

        [JsonProperty("comparto")]
        public CYVIVELNewOrderValidationOrderStrumCompartoResponse Comparto { get; set; }
    }
}
