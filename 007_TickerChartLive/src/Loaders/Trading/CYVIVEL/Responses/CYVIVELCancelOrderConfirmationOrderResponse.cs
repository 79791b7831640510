/*
 * Describes the JSON of a single order record in a cancel-order confirmation, bound by
 * Newtonsoft.Json through the JsonProperty key strings rather than the C# property names.
 * CYVIVELCancelOrderConfirmationOrderResponse is the root object, and its nested JSON objects
 * deserialize into their own response classes, two of which are declared below. None of the types
 * holds logic or shared state: the deserializer fills the public setters and callers read the
 * properties afterwards, so the attribute strings are the contract with the JSON.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    /// <summary>
    /// Nullable properties such as NewLimitPrice, LimitPrice and StopPrice stay null when their key
    /// is absent or null. The non-nullable int, double and bool properties fall back to 0 or false
    /// when the key is absent, but Newtonsoft.Json rejects an explicit JSON null for them with a
    /// serialization error.
    /// </summary>
    public class CYVIVELCancelOrderConfirmationOrderResponse
    {
        /// <summary>
        /// Bound to newPriceReq rather than to a key matching the property name, so the property
        /// can be renamed freely while the attribute string must match the JSON exactly.
        /// </summary>
        [JsonProperty(PropertyName = "newPriceReq")]
        public double? NewLimitPrice { get; set; }

        [JsonProperty(PropertyName = "orderQty")]
        public int OrderQuantity { get; set; }

        [JsonProperty(PropertyName = "amount")]
        public double Amount { get; set; }

        /// <summary>
        /// Order numbers and account codes are typed as string, so no numeric parsing happens for
        /// them and a missing key leaves null instead of raising an error.
        /// </summary>
        [JsonProperty(PropertyName = "gbsOrderNumber")]
        public string GBSInternalOrderNumber { get; set; }

        [JsonProperty(PropertyName = "saCode")]
        public string SecurityAccountCode { get; set; }

        [JsonProperty(PropertyName = "orderType")]
        public int OrderType { get; set; }

        [JsonProperty(PropertyName = "friendlyName")]
        public string SecurityAccountFriendlyName { get; set; }

        /// <summary>
        /// cancModType arrives as a nested object with its own flags, not as a bare number, and
        /// deserializes into the class declared below.
        /// </summary>
        [JsonProperty(PropertyName = "cancModType")]
        public CYVIVELCancelOrderConfirmationOrderCanellationTypeResponse CancellationType { get; set; }

        [JsonProperty(PropertyName = "mrkOrdNum")]
        public string MarketOrderNumber { get; set; }

        /// <summary>
        /// Dates arrive as a nested object handled by CYVIVELDateTimeResponse rather than as a
        /// plain JSON date string. Any of these date properties may be null.
        /// </summary>
        [JsonProperty(PropertyName = "valueDate")]
        public CYVIVELDateTimeResponse ValueDate { get; set; }

        [JsonProperty(PropertyName = "customerCode")]
        public string CustomerCode { get; set; }

        [JsonProperty(PropertyName = "totAmtExec")]
        public double TotalAmountOfExecutions { get; set; }

        [JsonProperty(PropertyName = "priceType")]
        public int PriceType { get; set; }

        [JsonProperty(PropertyName = "ssaCode")]
        public string SecuritySubAccountCode { get; set; }

        [JsonProperty(PropertyName = "origOrdQty")]
        public int OriginalOrderQuantity { get; set; }

        [JsonProperty(PropertyName = "execQty")]
        public int ExecutedQuantity { get; set; }

        [JsonProperty(PropertyName = "middleName")]
        public string MiddleName { get; set; }

        [JsonProperty(PropertyName = "origLimPrice")]
        public double? OriginalLimitPrice { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        [JsonProperty(PropertyName = "limPrice")]
        public double? LimitPrice { get; set; }

        /// <summary>
        /// Unlike OrderQuantity and the other int quantities, this is a nullable double, so it can
        /// hold a fractional value and can distinguish a missing request from zero.
        /// </summary>
        [JsonProperty(PropertyName = "newQtyReq")]
        public double? NewQuantityRequested { get; set; }

        [JsonProperty(PropertyName = "rifOrd")]
        public CYVIVELCancelOrderConfirmationOrderRifOrderResponse RifOrd { get; set; }

        [JsonProperty(PropertyName = "isOpen")]
        public bool IsOpen { get; set; }

        [JsonProperty(PropertyName = "qtyParam")]
        public int QuantityParameter { get; set; }

        [JsonProperty(PropertyName = "canBeRevoked")]
        public bool CanBeRevoked { get; set; }

        [JsonProperty(PropertyName = "timeParam")]
        public int TimeParameter { get; set; }

        [JsonProperty(PropertyName = "estimatedComm")]
        public CYVIVELCancelOrderConfirmationOrderEstimatedCommissionsResponse EstimatedCommissions { get; set; }

        [JsonProperty(PropertyName = "sign")]
        public int OrderSignType { get; set; }

        [JsonProperty(PropertyName = "qtyCanBeChanged")]
        public bool QuantityCanBeChanged { get; set; }

        [JsonProperty(PropertyName = "ca")]
        public CYVIVELCancelOrderConfirmationOrderCashAccountResponse CashAccount { get; set; }

        [JsonProperty(PropertyName = "fees")]
        public double Fees { get; set; }

        [JsonProperty(PropertyName = "status")]
        public int StatusType { get; set; }

        [JsonProperty(PropertyName = "mrk")]
        public CYVIVELCancelOrderConfirmationOrderSecurityMarketResponse SecurityMarket { get; set; }

        [JsonProperty(PropertyName = "canTimeInForceBeChanged")]
        public bool CanTimeInForceBeChanged { get; set; }

        [JsonProperty(PropertyName = "execAmt")]
        public double? ExecutedAmount { get; set; }

        [JsonProperty(PropertyName = "canBeAnnulled")]
        public bool CanBeAnnulled { get; set; }

        [JsonProperty(PropertyName = "strum")]
        public CYVIVELCancelOrderConfirmationOrderStrumResponse Security { get; set; }

        [JsonProperty(PropertyName = "quantitaMinima")]
        public int? MinimumQuantity { get; set; }

        [JsonProperty(PropertyName = "saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }

        /// <summary>
        /// Deserialization enforces no link between this flag and
        /// CurrentPendingCancellationModification, so that object may be null even when this is
        /// true.
        /// </summary>
        [JsonProperty(PropertyName = "pendingCancMod")]
        public bool PendingCancellationModification { get; set; }

        [JsonProperty(PropertyName = "currCancMod")]
        public CYVIVELCancelOrderConfirmationOrderCurrentPendingCancellationModificationResponse CurrentPendingCancellationModification { get; set; }

        /// <summary>
        /// ExpiryDate, ValidFrom and OriginalExpiryDate share the same nested date shape as
        /// ValueDate and may each be null independently.
        /// </summary>
        [JsonProperty(PropertyName = "expiryDate")]
        public CYVIVELDateTimeResponse ExpiryDate { get; set; }

        [JsonProperty(PropertyName = "validFrom")]
        public CYVIVELDateTimeResponse ValidFrom { get; set; }

        [JsonProperty(PropertyName = "origExpiryDate")]
        public CYVIVELDateTimeResponse OriginalExpiryDate { get; set; }

        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "externalCode")]
        public string ExternalCode { get; set; }

        [JsonProperty(PropertyName = "disclosedQty")]
        public double? DisclosedQuantity { get; set; }

        /// <summary>
        /// RemainingQuantity, ExecutedQuantity and OriginalOrderQuantity are copied as sent, and no
        /// relation between them is checked here.
        /// </summary>
        [JsonProperty(PropertyName = "remainingQty")]
        public int RemainingQuantity { get; set; }

        [JsonProperty(PropertyName = "insDate")]
        public CYVIVELDateTimeResponse InsertinoDate { get; set; }

        [JsonProperty(PropertyName = "pmpEseg")]
        public double PmpEseg { get; set; }

        [JsonProperty(PropertyName = "priceCanBeChanged")]
        public bool PricCanBeModified { get; set; }

        [JsonProperty(PropertyName = "expiryDateCanBeChanged")]
        public bool ExpiryDateCaBeModified { get; set; }

        [JsonProperty(PropertyName = "thirdName")]
        public string ThirdName { get; set; }

        [JsonProperty(PropertyName = "chargedComm")]
        public CYVIVELCancelOrderConfirmationOrderChargedCommissionsResponse ChargedCommissions { get; set; }

        [JsonProperty(PropertyName = "stopPrice")]
        public double? StopPrice { get; set; }

        [JsonProperty(PropertyName = "fatherOrderKey")]
        public string FatherOrderKey { get; set; }

        /// <summary>
        /// The VAT fields use float rather than double like the other amounts, so they keep only
        /// about seven significant digits; VATamt defaults to 0 when absent, while the charged
        /// value stays null.
        /// </summary>
        [JsonProperty(PropertyName = "VATamt")]
        public float VATamt { get; set; }

        [JsonProperty(PropertyName = "VATamtCharged")]
        public float? VAMamtCharged { get; set; }
    }

    /// <summary>
    /// Nested under cancModType. Besides the integer Value it carries three independent booleans,
    /// so any combination of them, including all or none, can be set.
    /// </summary>
    public class CYVIVELCancelOrderConfirmationOrderCanellationTypeResponse
    {
        [JsonProperty(PropertyName = "value")]
        public int Value { get; set; }

        [JsonProperty(PropertyName = "modifyQuantity")]
        public bool ModifyQuantity { get; set; }

        [JsonProperty(PropertyName = "modifyPrice")]
        public bool ModifyPrice { get; set; }

        [JsonProperty(PropertyName = "modifyExpiry")]
        public bool ModifyExpiry { get; set; }
    }

    /// <summary>
    /// Nested under rifOrd. Only stato and nroRifOrdine are mapped onto differently named
    /// properties, Status and GBSOrderNumber, while the other keys keep their spelling as property
    /// names. Every member is a reference type, so any missing key leaves null rather than causing
    /// an error.
    /// </summary>
    public class CYVIVELCancelOrderConfirmationOrderRifOrderResponse
    {
        [JsonProperty(PropertyName = "stato")]
        public string Status { get; set; }

        [JsonProperty(PropertyName = "codEsito")]
        public string CodEsito { get; set; }

        /// <summary>
        /// Uses the same nested date object as the order's own dates, not a plain date string.
        /// </summary>
        [JsonProperty(PropertyName = "dataRiferimento")]
        public CYVIVELDateTimeResponse ReferenceDate { get; set; }

        [JsonProperty(PropertyName = "nroRifOrdine")]
        public string GBSOrderNumber { get; set; }

        [JsonProperty(PropertyName = "msgEsito")]
        public string MsgEsito { get; set; }

        [JsonProperty(PropertyName = "codBca")]
        public string CodBca { get; set; }
    }
}
