/*
 * Maps one security object from the JSON response onto properties, where Newtonsoft.Json matches
 * each JsonProperty key rather than the C# name, as "secCode" fills SecurityCode. Descriptive
 * fields arrive as nested objects and deserialize into the HoldingPostionStrum response classes.
 * Prices, lot size and codes stay as strings, so this type does no number conversion itself.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELHoldingPostionSecurityResponse
    {
        #region Properties

        /// <summary>
        /// Kept as a string, so any arithmetic on it needs a parse first.
        /// </summary>
        [JsonProperty("MTStockDiscount")] public string MarginTradingStockDiscount { get; set; }

        [JsonProperty("_p_mrk")] public string P_MRK { get; set; }

        [JsonProperty("banca")] public string Banca { get; set; }

        /// <summary>
        /// Doubles stay 0 when the key is absent, so a missing counter looks the same as a zero
        /// count.
        /// </summary>
        [JsonProperty("bearishCounter")] public double BearishCounter { get; set; }

        [JsonProperty("bullishCounter")] public double BullishCounter { get; set; }

        /// <summary>
        /// The unnumbered key and the ten numbered ones each fill their own string property, apart
        /// from CodInfoProvArray.
        /// </summary>
        [JsonProperty("codInfoProv")] public string CodInfoProv { get; set; }

        [JsonProperty("codInfoProv1")] public string CodInfoProv1 { get; set; }

        [JsonProperty("codInfoProv10")] public string CodInfoProv10 { get; set; }

        [JsonProperty("codInfoProv2")] public string CodInfoProv2 { get; set; }

        [JsonProperty("codInfoProv3")] public string CodInfoProv3 { get; set; }

        [JsonProperty("codInfoProv4")] public string CodInfoProv4 { get; set; }

        [JsonProperty("codInfoProv5")] public string CodInfoProv5 { get; set; }

        [JsonProperty("codInfoProv6")] public string CodInfoProv6 { get; set; }

        [JsonProperty("codInfoProv7")] public string CodInfoProv7 { get; set; }

        [JsonProperty("codInfoProv8")] public string CodInfoProv8 { get; set; }

        [JsonProperty("codInfoProv9")] public string CodInfoProv9 { get; set; }

        [JsonProperty("codInfoProvArray")] public string[] CodInfoProvArray { get; set; }

        [JsonProperty("secCode")] public string SecurityCode { get; set; }

        [JsonProperty("codiceIsin")] public string CodiceIsin { get; set; }

        [JsonProperty("codiceMrk")] public string SecurityMarketCode { get; set; }

        /// <summary>
        /// Comparto, DvsEmi and the other nested object properties stay null when their key is
        /// missing.
        /// </summary>
        [JsonProperty("comparto")] public CYVIVELHoldingPostionStrumCompartoResponse Comparto { get; set; }

        [JsonProperty("secDesc")] public string SecurityDescription { get; set; }

        [JsonProperty("dvsEmi")] public CYVIVELHoldingPostionStrumDvsEmiResponse DvsEmi { get; set; }

        [JsonProperty("secTrdCurr")]
        public CYVIVELHoldingPostionStrumSecurityTradingCurrencyResponse SecurityTradingCurrency { get; set; }

        /// <summary>
        /// MinimumLot and LastPrice are strings, so parsing them into numbers is left to the code
        /// that reads them.
        /// </summary>
        [JsonProperty("minLot")] public string MinimumLot { get; set; }

        [JsonProperty("sottoTipo")] public CYVIVELHoldingPostionStrumSottoTipoResponse SottoTipo { get; set; }

        [JsonProperty("ticker")] public string SecurityTicker { get; set; }

        [JsonProperty("tipoContrattazione")]
        public CYVIVELHoldingPostionStrumTipoContrattazioneResponse TipoContrattazione { get; set; }

        [JsonProperty("tipoIntestatario")] public CYVIVELHoldingPostionStrumTipoIntestatarioResponse TipoIntestatario { get; set; }

        [JsonProperty("tipoPaese")] public CYVIVELHoldingPostionStrumTipoPaeseResponse TipoPaese { get; set; }

        [JsonProperty("tipoStrumento")] public CYVIVELHoldingPostionStrumTipoStrumentoResponse TipoStrumento { get; set; }

        /// <summary>
        /// Type is a nested object, not a string.
        /// </summary>
        [JsonProperty("type")] public CYVIVELHoldingPostionStrumTypeResponse Type { get; set; }

        [JsonProperty("ultimoPrezzo")] public string LastPrice { get; set; }

        [JsonProperty("valueIndicator")] public double ValueIndicator { get; set; }

        #endregion
    }
}
