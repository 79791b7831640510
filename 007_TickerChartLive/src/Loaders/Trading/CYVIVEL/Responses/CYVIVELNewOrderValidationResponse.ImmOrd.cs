/*
 * Plain data classes that Newtonsoft.Json fills from the instrument, segment and order-parameter
 * parts of a new-order validation reply. Each JsonProperty attribute binds a C# property to a JSON
 * key, so renaming a property is harmless but editing an attribute string breaks the binding.
 * Nested objects and arrays deserialize into the other classes here or into other response types.
 * No class holds logic or shared state, and any key absent from the JSON leaves its property at
 * the type default.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Instrument record from the reply. Several keys, such as "ticker", "descrizione" and
    /// "codiceBanca", bind to English property names, so search by the attribute string when
    /// matching against the JSON.
    /// </summary>
    public class CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumStrumentiResponse
    {
        /// <summary>
        /// Each numbered codInfoProv key binds to its own property, and codInfoProvArray
        /// deserializes separately, so nothing here copies values between the numbered fields and
        /// the array.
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

        [JsonProperty("descrizione")]
        public string SecurityDescription { get; set; }

        /// <summary>
        /// Typed as string, not a number, so any caller doing arithmetic must parse it and handle
        /// null when the key is absent.
        /// </summary>
        [JsonProperty("MTStockDiscount")]
        public string MarginTradingStockDiscount { get; set; }

        /// <summary>
        /// Like the other double fields, this stays 0 when the key is missing, so 0 cannot be told
        /// apart from an absent value.
        /// </summary>
        [JsonProperty("bearishCounter")]
        public double BearishCounter { get; set; }

        [JsonProperty("tipoPaese")]
        public CYVIVELNewOrderValidationOrderStrumTipoPaeseResponse TipoPaese { get; set; }

        [JsonProperty("codiceMrk")]
        public string MarketCode { get; set; }

        [JsonProperty("tipoIntestatario")]
        public CYVIVELNewOrderValidationOrderStrumTipoIntestatarioResponse TipoIntestatario { get; set; }

        /// <summary>
        /// The leading underscore in "_p_mrk" is part of the key, so the attribute must keep it
        /// exactly.
        /// </summary>
        [JsonProperty("_p_mrk")]
        public string P_MRK { get; set; }

        [JsonProperty("tipoStrumento")]
        public CYVIVELNewOrderValidationOrderStrumTipoStrumentoResponse TipoStrumento { get; set; }

        /// <summary>
        /// The same "codiceBanca" key also binds to SecurityCode in the order-parameters class at
        /// the end of this file.
        /// </summary>
        [JsonProperty("codiceBanca")]
        public string SecurityCode { get; set; }

        [JsonProperty("valueIndicator")]
        public double ValueIndicator { get; set; }

        [JsonProperty("dvsEmi")]
        public CYVIVELNewOrderValidationImmOrdPosStrumDvsEmiResponse DvsEmi { get; set; }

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
        public CYVIVELNewOrderValidationOrderSecurityTypeResponse Type { get; set; }

        [JsonProperty("comparto")]
        public CYVIVELNewOrderValidationOrderStrumCompartoResponse Comparto { get; set; }
    }

    /// <summary>
    /// Segment-level rules for placing orders, including per-phase allowed values and price and
    /// quantity limits.
    /// </summary>
    public class CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoResponse
    {
        [JsonProperty("alwaysAllowMarketPriceForMarkets")]
        public bool AlwaysAllowMarketPriceForMarkets { get; set; }

        /// <summary>
        /// Stays null, not an empty array, when "faseIns" is absent, so callers must check before
        /// iterating.
        /// </summary>
        [JsonProperty("faseIns")]
        public CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoFaseInsResponse[] FaseIns { get; set; }

        [JsonProperty("allowPriceTypeParam")]
        public bool AllowPriceTypeParam { get; set; }

        [JsonProperty("pmlr")]
        public CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoPmlrResponse Pmlr { get; set; }

        [JsonProperty("disclosedVolumeMinPercAllowed")]
        public double DisclosedVolumeMinPercAllowed { get; set; }

        /// <summary>
        /// The JSON key is "oeInfo" even though the property is named for the minimum and maximum
        /// order price it carries.
        /// </summary>
        [JsonProperty("oeInfo")]
        public CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoOeInfoResponse MinMaxPriceAllowedForOrder { get; set; }

        [JsonProperty("faseIxnotia")]
        public int FaseIxnotia { get; set; }

        [JsonProperty("ordiniPrivati")]
        public bool PrivateOrder { get; set; }

        [JsonProperty("codSegmento")]
        public string SectorCode { get; set; }

        [JsonProperty("codMercato")]
        public string MarketCode { get; set; }
    }

    /// <summary>
    /// One entry per allowed phase. It pairs the faseAmmessa value with plain integer code arrays
    /// that have no enum mapping in this class.
    /// </summary>
    public class CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoFaseInsResponse
    {
        [JsonProperty("tempiAmmessi")]
        public int[] TempiAmmessi { get; set; }

        [JsonProperty("faseAmmessa")]
        public int FaseAmmessa { get; set; }

        [JsonProperty("tipiPrezzi")]
        public int[] TipiPrezzi { get; set; }

        [JsonProperty("quantitaAmmesse")]
        public int[] QuantitaAmmesse { get; set; }

        [JsonProperty("prezziAmmessi")]
        public int[] PrezziAmmessi { get; set; }
    }

    /// <summary>
    /// Price and quantity limits. All are doubles, so integer and decimal JSON values both
    /// deserialize.
    /// </summary>
    public class CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoPmlrResponse
    {
        [JsonProperty("hPrice")]
        public double HPrice { get; set; }

        [JsonProperty("minimumLot")]
        public double MinimumLot { get; set; }

        [JsonProperty("maximumQty")]
        public double MaximumQuantity { get; set; }

        [JsonProperty("minimumQty")]
        public double MinimumQuantity { get; set; }

        [JsonProperty("lPrice")]
        public double LPrice { get; set; }

        [JsonProperty("tickSize")]
        public double TickSize { get; set; }
    }

    /// <summary>
    /// Min and Max bind straight to "min" and "max". The VSD pair uses separate keys and separate
    /// properties.
    /// </summary>
    public class CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoOeInfoResponse
    {
        [JsonProperty("min")]
        public double Min { get; set; }
            
        [JsonProperty("maxVSD")]
        public double MaxVSD { get; set; }

        [JsonProperty("max")]
        public double Max { get; set; }

        [JsonProperty("minVSD")]
        public double MinVSD { get; set; }

        /// <summary>
        /// MinimumLot is an int here, a double in the Pmlr limits and a string in the instrument
        /// record. A fractional "minLot" value would not convert to this int property.
        /// </summary>
        [JsonProperty("minLot")]
        public int MinimumLot { get; set; }
    }

    /// <summary>
    /// Order parameters returned with the validation. TipoStrum and SottoTipo are integers here,
    /// while the instrument record holds same-named data as nested objects.
    /// </summary>
    public class CYVIVELNewOrderValidationImmOrdOrdineParamsResponse
    {
        [JsonProperty("mercato")]
        public string Market { get; set; }

        [JsonProperty("tipoStrum")]
        public int TipoStrum { get; set; }

        [JsonProperty("sottoTipo")]
        public int SottoTipo { get; set; }

        /// <summary>
        /// Defaults to false when the key is absent.
        /// </summary>
        [JsonProperty("allowFakFox")]
        public bool AllowFakFox { get; set; }

        [JsonProperty("codiceBanca")]
        public string SecurityCode { get; set; }
    }
}
