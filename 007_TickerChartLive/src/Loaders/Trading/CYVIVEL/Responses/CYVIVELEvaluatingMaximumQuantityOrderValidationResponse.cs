/*
 * Holds the result of validating an order against its maximum quantity, filled by Newtonsoft.Json,
 * where each JsonProperty attribute maps a short wire key to a descriptive property. Scalar
 * properties carry the order's amounts, quantities, parameters and codes. Dates, currency,
 * security, the rifOrd block and the balances arrive as nested response objects that are
 * deserialized the same way. A non-nullable number or bool left out of the JSON keeps 0 or false,
 * so it cannot be told apart from a real zero.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELEvaluatingMaximumQuantityOrderValidationResponse
    {
        [JsonProperty("BBAN ")]
        public string BBAN { get; set; }

        [JsonProperty("IBAN")]
        public string IBAN { get; set; }

        [JsonProperty("applErrId ")]
        public string ApplErrId { get; set; }

        [JsonProperty("basketCode ")]
        public string BasketCode { get; set; }

        [JsonProperty("commission")]
        public double Commission { get; set; }

        [JsonProperty("creationDate")]
        public CYVIVELDateTimeResponse CreationDate { get; set; }

        [JsonProperty("csdCode ")]
        public string CSDCode { get; set; }

        [JsonProperty("currency")]
        public CYVIVELEvaluatingMaximumQuantityOrderValidationCurrencyResponse Currency { get; set; }

        /// <summary>
        /// Nullable, so a null or absent disclosed quantity stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("disclosedQty")]
        public int? DisclosedQuantity { get; set; }

        [JsonProperty("errorDesc")]
        public string ErrorDescription { get; set; }

        [JsonProperty("estAmt")]
        public double EstimatedTotalAmount { get; set; }

        [JsonProperty("estAmtCA")]
        public double EstimatedTotalAmountInCashAccountCurrency { get; set; }

        [JsonProperty("expiryDate")]
        public CYVIVELDateTimeResponse ExpiryDate { get; set; }

        /// <summary>
        /// Declared as double, so a fractional fee such as 1.5 converts.
        /// </summary>
        [JsonProperty("fees")]
        public double Fees { get; set; }

        [JsonProperty("friendlyName")]
        public string SecurityAccountFriendlyName { get; set; }

        [JsonProperty("isProcessed")]
        public bool IsProcessed { get; set; }

        [JsonProperty("keyOpe")]
        public string BasketOrderCode { get; set; }

        [JsonProperty("limPrice")]
        public double LimitPrice { get; set; }

        [JsonProperty("minimumQty")]
        public int MinimumQuantity { get; set; }

        [JsonProperty("mrkCode")]
        public string MarketCode { get; set; }

        /// <summary>
        /// Plain int: with Newtonsoft's default settings, a JSON null here makes deserialization
        /// throw, while an absent key leaves 0.
        /// </summary>
        [JsonProperty("ordFailReasId")]
        public int OrderFailReasonId { get; set; }

        [JsonProperty("orderQty")]
        public int OrderQuantity { get; set; }

        /// <summary>
        /// Nullable single-precision float, holding about seven significant digits, so a value such
        /// as 123456.789 reads back near 123456.8; it stays null when the key is absent.
        /// </summary>
        [JsonProperty("buyingPowerPerSecurity")]
        public float? BuyingPowerPerSecurity { get; set; }
        
        [JsonProperty("prcParam")]
        public int PriceParameter { get; set; }

        [JsonProperty("priceType")]
        public int PriceType { get; set; }

        [JsonProperty("qtyParam")]
        public int QuantityParameter { get; set; }

        /// <summary>
        /// Left null when the response carries no rifOrd object.
        /// </summary>
        [JsonProperty("rifOrd")]
        public CYVIVELEvaluatingMaximumQuantityOrderValidationRifOrdResponse RifOrd { get; set; }

        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }

        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }

        [JsonProperty("saldi")]
        public CYVIVELEvaluatingMaximumQuantityOrderValidationSaldiResponse Saldi { get; set; }

        [JsonProperty("sgmCode")]
        public string SectorCode { get; set; }

        [JsonProperty("sign")]
        public int OrderSignType { get; set; }
        
        [JsonProperty("sliceInterval")]
        public int SliceInterval { get; set; }

        [JsonProperty("sliceQty")]
        public int SlicingStepQuantity { get; set; }
                
        [JsonProperty("slicingType")]
        public int SlicingType { get; set; }

        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// The "strum" key carries the nested security details.
        /// </summary>
        [JsonProperty("strum")]
        public CYVIVELEvaluatingMaximumQuantityOrderValidationSecurityResponse Security { get; set; }

        [JsonProperty("timeParam")]
        public int TimeParameter { get; set; }

        [JsonProperty("validFrom")]
        public CYVIVELDateTimeResponse ValidFrom { get; set; }

        /// <summary>
        /// Single-precision like BuyingPowerPerSecurity, unlike the double amounts above, and 0
        /// when absent.
        /// </summary>
        [JsonProperty("VATamt")]
        public float VATamt { get; set; }
    }
}
