/*
 * Holds one JSON object as Newtonsoft.Json deserializes it, matching each property by the key in
 * its JsonProperty attribute rather than by its C# name. Nested objects such as dvsEmi, dvsTrat,
 * tipoPaese and comparto are bound to their own response classes, while the other keys map to
 * strings, doubles or a string array. Keys without a matching property are skipped by default, and
 * keys absent from the JSON leave references null and doubles at 0.
 */
using System;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderStrumResponse
    {
        /// <summary>
        /// lottoMinimo is typed as a string, like ultimoPrezzo and MTStockDiscount, so the value is
        /// kept as text and any numeric use needs its own parsing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lottoMinimo")]
        public string MinimumLot { get; set; }

        /// <summary>
        /// The attribute is what binds this property: the key "_p_mrk" has a leading underscore
        /// that the property name lacks, so name matching alone would not find it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("_p_mrk")]
        public string P_MRK { get; set; }

        [Newtonsoft.Json.JsonProperty("codiceMrk")]
        public string SecurityMarketCode { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoPaese")]
        public CYVIVELCancelOrderConfirmationOrderStrumTipoPaeseResponse TipoPaese { get; set; }

        /// <summary>
        /// Because this is a double, a missing bullishCounter reads as 0, the same as an explicit
        /// 0; BearishCounter and ValueIndicator behave the same way.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("bullishCounter")]
        public double BullishCounter { get; set; }

        [Newtonsoft.Json.JsonProperty("type")]
        public CYVIVELCancelOrderConfirmationOrderSecurityTypeResponse Type { get; set; }

        [Newtonsoft.Json.JsonProperty("secDesc")]
        public string SecurityDescription { get; set; }

        [Newtonsoft.Json.JsonProperty("ticker")]
        public string SecurityTicker { get; set; }

        /// <summary>
        /// The array and the numbered codInfoProv keys below are read independently, and nothing
        /// here keeps them consistent; declaring them in the order 1, 10, 2 has no effect on
        /// binding.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv")]
        public string CodInfoProv { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv1")]
        public string CodInfoProv1 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv10")]
        public string CodInfoProv10 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv2")]
        public string CodInfoProv2 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv3")]
        public string CodInfoProv3 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv4")]
        public string CodInfoProv4 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv5")]
        public string CodInfoProv5 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv6")]
        public string CodInfoProv6 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv7")]
        public string CodInfoProv7 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv8")]
        public string CodInfoProv8 { get; set; }

        [Newtonsoft.Json.JsonProperty("codInfoProv9")]
        public string CodInfoProv9 { get; set; }

        /// <summary>
        /// This object's inner description sits under the key "descrizione", as DvsTrat's does.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dvsEmi")]
        public CYVIVELCancelOrderConfirmationOrderStrumDvsEmiResponse DvsEmi { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoIntestatario")]
        public CYVIVELCancelOrderConfirmationOrderStrumTipoIntestatarioResponse TipoIntestatario { get; set; }

        [Newtonsoft.Json.JsonProperty("bearishCounter")]
        public double BearishCounter { get; set; }

        [Newtonsoft.Json.JsonProperty("comparto")]
        public CYVIVELCancelOrderConfirmationOrderStrumCompartoResponse Comparto { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoStrumento")]
        public CYVIVELCancelOrderConfirmationOrderStrumTipoStrumentoResponse TipoStrumento { get; set; }

        [Newtonsoft.Json.JsonProperty("secCode")]
        public string SecurityCode { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoContrattazione")]
        public CYVIVELCancelOrderConfirmationOrderStrumTipoContrattazioneResponse TipoContrattazione { get; set; }

        [Newtonsoft.Json.JsonProperty("ultimoPrezzo")]
        public string LastPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("valueIndicator")]
        public double ValueIndicator { get; set; }

        [Newtonsoft.Json.JsonProperty("codiceIsin")]
        public string CodiceIsin { get; set; }

        [Newtonsoft.Json.JsonProperty("sottoTipo")]
        public CYVIVELCancelOrderConfirmationOrderStrumSottoTipoResponse SottoTipo { get; set; }

        [Newtonsoft.Json.JsonProperty("banca")]
        public string Banca { get; set; }

        /// <summary>
        /// DvsTrat and DvsEmi have the same layout but separate types, so a change to one class
        /// does not reach the other.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dvsTrat")]
        public CYVIVELCancelOrderConfirmationOrderStrumDvsTratResponse DvsTrat { get; set; }

        [Newtonsoft.Json.JsonProperty("MTStockDiscount")]
        public string MarginTradingStockDiscount { get; set; }
    }
}
