/*
 * Defines plain data classes that Newtonsoft.Json fills from an order-validation JSON reply, with
 * each JsonProperty attribute binding one JSON key to a property whose C# name may differ. The
 * main order class nests the other two classes shown here, along with further response types for
 * dates, accounts, markets and commissions. No logic runs here: values arrive only through
 * deserialization or direct property sets. How Newtonsoft treats absent or null keys depends on
 * whether a property is a reference, a value type or a nullable value type.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderResponse
    {
        /// <summary>
        /// Nullable, so a missing or null "newPriceReq" key stays null instead of becoming 0, which
        /// lets callers tell "no new price" apart from a zero price.
        /// </summary>
        [JsonProperty( "newPriceReq" )]
        public double? NewLimitPrice { get; set; }

        /// <summary>
        /// A non-nullable int: if the key is absent it stays 0, and if the JSON holds an explicit
        /// null, Newtonsoft's default settings raise a serialization error.
        /// </summary>
        [JsonProperty( "orderQty" )]
        public int OrderQuantity { get; set; }

        [JsonProperty( "amount" )]
        public double Amount { get; set; }

        [JsonProperty( "gbsOrderNumber" )]
        public string GBSInternalOrderNumber { get; set; }

        [JsonProperty( "saCode" )]
        public string SecurityAccountCode { get; set; }

        /// <summary>
        /// OrderType, PriceType, StatusType and OrderSignType are kept as the raw integers from the
        /// JSON, and nothing in this class maps them to named values.
        /// </summary>
        [JsonProperty( "orderType" )]
        public int OrderType { get; set; }

        [JsonProperty( "friendlyName" )]
        public string SecurityAccountFriendlyName { get; set; }

        [JsonProperty( "cancModType" )]
        public CYVIVELNewOrderValidationOrderCanellationTypeResponse CancellationType { get; set; }

        [JsonProperty( "mrkOrdNum" )]
        public string MarketOrderNumber { get; set; }

        /// <summary>
        /// Every date in this class is deserialized into the nested CYVIVELDateTimeResponse shape,
        /// not straight into DateTime, so callers convert it themselves.
        /// </summary>
        [JsonProperty( "valueDate" )]
        public CYVIVELDateTimeResponse ValueDate { get; set; }

        [JsonProperty( "customerCode" )]
        public string CustomerCode { get; set; }

        [JsonProperty( "totAmtExec" )]
        public double TotalAmountOfExecutions { get; set; }

        [JsonProperty( "priceType" )]
        public int PriceType { get; set; }

        [JsonProperty( "ssaCode" )]
        public string SecuritySubAccountCode { get; set; }

        [JsonProperty( "origOrdQty" )]
        public int OriginalOrderQuantity { get; set; }

        [JsonProperty( "execQty" )]
        public int ExecutedQuantity { get; set; }

        [JsonProperty( "middleName" )]
        public string MiddleName { get; set; }

        [JsonProperty( "origLimPrice" )]
        public double? OriginalLimitPrice { get; set; }

        [JsonProperty( "lastName" )]
        public string LastName { get; set; }

        [JsonProperty( "limPrice" )]
        public double? LimitPrice { get; set; }

        /// <summary>
        /// Typed as double? even though the other quantity fields are int, so a fractional or null
        /// value in "newQtyReq" deserializes without error.
        /// </summary>
        [JsonProperty( "newQtyReq" )]
        public double? NewQuantityRequested { get; set; }

        [JsonProperty( "rifOrd" )]
        public CYVIVELNewOrderValidationOrderRifOrderResponse RifOrd { get; set; }

        /// <summary>
        /// The bool flags default to false whenever their key is missing, so an absent flag reads
        /// the same as an explicit false.
        /// </summary>
        [JsonProperty( "isOpen" )]
        public bool IsOpen { get; set; }

        [JsonProperty( "qtyParam" )]
        public int QuantityParameter { get; set; }

        [JsonProperty( "canBeRevoked" )]
        public bool CanBeRevoked { get; set; }

        [JsonProperty( "timeParam" )]
        public int TimeParameter { get; set; }

        [JsonProperty( "estimatedComm" )]
        public CYVIVELNewOrderValidationOrderEstimatedCommissionsResponse EstimatedCommissions { get; set; }

        [JsonProperty( "sign" )]
        public int OrderSignType { get; set; }

        [JsonProperty( "qtyCanBeChanged" )]
        public bool QuantityCanBeChanged { get; set; }

        [JsonProperty( "ca" )]
        public CYVIVELNewOrderValidationOrderCashAccountResponse CashAccount { get; set; }

        [JsonProperty( "fees" )]
        public double Fees { get; set; }

        [JsonProperty( "status" )]
        public int StatusType { get; set; }

        [JsonProperty( "mrk" )]
        public CYVIVELNewOrderValidationOrderSecurityMarketResponse SecurityMarket { get; set; }

        [JsonProperty( "canTimeInForceBeChanged" )]
        public bool CanTimeInForceBeChanged { get; set; }

        [JsonProperty( "execAmt" )]
        public double? ExecutedAmount { get; set; }

        [JsonProperty( "canBeAnnulled" )]
        public bool CanBeAnnulled { get; set; }

        [JsonProperty( "strum" )]
        public CYVIVELNewOrderValidationOrderStrumResponse Security { get; set; }

        /// <summary>
        /// Nullable, so null here means the reply carried no minimum quantity, which differs from a
        /// minimum of 0.
        /// </summary>
        [JsonProperty( "quantitaMinima" )]
        public int? MinimumQuantity { get; set; }

        [JsonProperty( "saBranchCode" )]
        public string SecurityAccountBranchCode { get; set; }

        [JsonProperty( "pendingCancMod" )]
        public bool PendingCancellationModification { get; set; }

        /// <summary>
        /// Holds the nested object from "currCancMod", while PendingCancellationModification above
        /// carries only the yes/no flag, and the two keys are deserialized independently.
        /// </summary>
        [JsonProperty( "currCancMod" )]
        public CYVIVELNewOrderValidationOrderCurrentPendingCancellationModificationResponse CurrentPendingCancellationModification { get; set; }

        [JsonProperty( "expiryDate" )]
        public CYVIVELDateTimeResponse ExpiryDate { get; set; }

        [JsonProperty( "validFrom" )]
        public CYVIVELDateTimeResponse ValidFrom { get; set; }

        [JsonProperty( "origExpiryDate" )]
        public CYVIVELDateTimeResponse OriginalExpiryDate { get; set; }

        [JsonProperty( "firstName" )]
        public string FirstName { get; set; }

        [JsonProperty( "externalCode" )]
        public string ExternalCode { get; set; }

        [JsonProperty( "disclosedQty" )]
        public double? DisclosedQuantity { get; set; }

        [JsonProperty( "remainingQty" )]
        public int RemainingQuantity { get; set; }

        [JsonProperty( "insDate" )]
        public CYVIVELDateTimeResponse InsertinoDate { get; set; }

        [JsonProperty( "pmpEseg" )]
        public double PmpEseg { get; set; }

        [JsonProperty( "priceCanBeChanged" )]
        public bool PricCanBeModified { get; set; }

        [JsonProperty( "expiryDateCanBeChanged" )]
        public bool ExpiryDateCaBeModified { get; set; }

        [JsonProperty( "thirdName" )]
        public string ThirdName { get; set; }

        [JsonProperty( "chargedComm" )]
        public CYVIVELNewOrderValidationOrderChargedCommissionsResponse ChargedCommissions { get; set; }

        [JsonProperty( "stopPrice" )]
        public double? StopPrice { get; set; }

        [JsonProperty( "fatherOrderKey" )]
        public string FatherOrderKey { get; set; }

        /// <summary>
        /// Held as float, so it keeps about seven significant digits, fewer than the double amount
        /// fields; for example, 1234567.89 reads back as roughly 1234568.
        /// </summary>
        [JsonProperty( "VATamt" )]
        public float VATamt { get; set; }

        /// <summary>
        /// Nullable, unlike VATamt, so a missing "VATamtCharged" key stays null while a missing
        /// "VATamt" becomes 0.
        /// </summary>
        [JsonProperty( "VATamtCharged" )]
        public float? VAMamtCharged { get; set; }
    }

    /// <summary>
    /// Fills the "cancModType" object: an integer code plus three flags named for quantity, price
    /// and expiry, each false when its key is absent.
    /// </summary>
    public class CYVIVELNewOrderValidationOrderCanellationTypeResponse
    {
        [JsonProperty( "value" )]
        public int Value { get; set; }

        [JsonProperty( "modifyQuantity" )]
        public bool ModifyQuantity { get; set; }

        [JsonProperty( "modifyPrice" )]
        public bool ModifyPrice { get; set; }

        [JsonProperty( "modifyExpiry" )]
        public bool ModifyExpiry { get; set; }
    }

    /// <summary>
    /// Fills the "estimatedComm" object, pairing the detail object from "commItem" with the integer
    /// from "discriminator".
    /// </summary>
    public class CYVIVELNewOrderValidationOrderEstimatedCommissionsResponse
    {
        [JsonProperty( "commItem" )]
        public CYVIVELNewOrderValidationOrderEstimatedCommissionsDetailsResponse CommissionsDetails { get; set; }

        [JsonProperty( "discriminator" )]
        public int EstimatedCommissionsType { get; set; }
    }
}
