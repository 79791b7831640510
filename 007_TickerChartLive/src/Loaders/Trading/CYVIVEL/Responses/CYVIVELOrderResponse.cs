/*
 * Maps one order record from JSON into flat properties, which Newtonsoft.Json fills by the key
 * named in each JsonProperty attribute. C# property names can therefore change freely, but each
 * key string must match the payload exactly or that property silently keeps its default. Prices,
 * requested changes and some quantities are nullable, so an absent or null key stays null instead
 * of reading as zero. Dates, commissions, accounts, market and security come as nested response
 * objects that stay null when their key is missing.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderResponse
    {
        #region Properties

        /// <summary>
        /// Null when the payload sends no requested price; the current and original limit prices
        /// arrive under their own keys and bind separately.
        /// </summary>
        [JsonProperty("newPriceReq")]
        public double? NewLimitPrice { get; set; }

        /// <summary>
        /// Non-nullable: a missing key leaves 0, while an explicit JSON null makes Newtonsoft throw
        /// during deserialization, unlike the nullable fields here.
        /// </summary>
        [JsonProperty("orderQty")]
        public int OrderQuantity { get; set; }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("gbsOrderNumber")]
        public string GBSInternalOrderNumber { get; set; }

        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }

        [JsonProperty("orderType")]
        public int OrderType { get; set; }

        [JsonProperty("friendlyName")]
        public string SecurityAccountFriendlyName { get; set; }

        /// <summary>
        /// A separate object from CurrentPendingCancellationModification below; each binds from its
        /// own key.
        /// </summary>
        [JsonProperty("cancModType")]
        public CYVIVELOrderCanellationTypeResponse CancellationType { get; set; }

        [JsonProperty("mrkOrdNum")]
        public string MarketOrderNumber { get; set; }

        /// <summary>
        /// Each date in this class is a nested object parsed by its own type's mapping, not a
        /// string, and is null when its key is absent.
        /// </summary>
        [JsonProperty("valueDate")]
        public CYVIVELDateTimeResponse ValueDate { get; set; }

        [JsonProperty("customerCode")]
        public string CustomerCode { get; set; }

        [JsonProperty("totAmtExec")]
        public double TotalAmountOfExecutions { get; set; }

        [JsonProperty("priceType")]
        public int PriceType { get; set; }

        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }

        /// <summary>
        /// Kept alongside OrderQuantity, ExecutedQuantity and RemainingQuantity; each binds
        /// independently, so no relation between them is computed or enforced here.
        /// </summary>
        [JsonProperty("origOrdQty")]
        public int OriginalOrderQuantity { get; set; }

        [JsonProperty("execQty")]
        public int ExecutedQuantity { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [JsonProperty("origLimPrice")]
        public double? OriginalLimitPrice { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("limPrice")]
        public double? LimitPrice { get; set; }

        /// <summary>
        /// Typed double? although the other quantity fields are int, so it stays null when no new
        /// quantity is requested.
        /// </summary>
        [JsonProperty("newQtyReq")]
        public double? NewQuantityRequested { get; set; }

        /// <summary>
        /// Nested order-reference object; null if the key is missing.
        /// </summary>
        [JsonProperty("rifOrd")]
        public CYVIVELOrderRifOrderResponse RifOrd { get; set; }

        [JsonProperty("isOpen")]
        public bool IsOpen { get; set; }

        [JsonProperty("qtyParam")]
        public int QuantityParameter { get; set; }

        [JsonProperty("canBeRevoked")]
        public bool CanBeRevoked { get; set; }

        [JsonProperty("timeParam")]
        public int TimeParameter { get; set; }

        [JsonProperty("estimatedComm")]
        public CYVIVELOrderEstimatedCommissionsResponse EstimatedCommissions { get; set; }

        [JsonProperty("sign")]
        public int OrderSignType { get; set; }

        [JsonProperty("qtyCanBeChanged")]
        public bool QuantityCanBeChanged { get; set; }

        [JsonProperty("ca")]
        public CYVIVELOrderCashAccountResponse CashAccount { get; set; }

        [JsonProperty("fees")]
        public double Fees { get; set; }

        [JsonProperty("status")]
        public int StatusType { get; set; }

        [JsonProperty("mrk")]
        public CYVIVELOrderSecurityMarketResponse SecurityMarket { get; set; }

        [JsonProperty("canTimeInForceBeChanged")]
        public bool CanTimeInForceBeChanged { get; set; }

        [JsonProperty("execAmt")]
        public double? ExecutedAmount { get; set; }

        [JsonProperty("canBeAnnulled")]
        public bool CanBeAnnulled { get; set; }

        [JsonProperty("strum")]
        public CYVIVELOrderStrumResponse Security { get; set; }

        /// <summary>
        /// Nullable, so a payload without "quantitaMinima" gives null rather than 0.
        /// </summary>
        [JsonProperty("quantitaMinima")]
        public int? MinimumQuantity { get; set; }

        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }

        /// <summary>
        /// Flag read independently of the nested object bound from "currCancMod"; nothing here ties
        /// one to the other.
        /// </summary>
        [JsonProperty("pendingCancMod")]
        public bool PendingCancellationModification { get; set; }

        [JsonProperty("currCancMod")]
        public CYVIVELOrderCurrentPendingCancellationModificationResponse CurrentPendingCancellationModification { get; set; }

        [JsonProperty("expiryDate")]
        public CYVIVELDateTimeResponse ExpiryDate { get; set; }

        [JsonProperty("validFrom")]
        public CYVIVELDateTimeResponse ValidFrom { get; set; }

        [JsonProperty("origExpiryDate")]
        public CYVIVELDateTimeResponse OriginalExpiryDate { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }

        /// <summary>
        /// Typed double?, unlike the int quantities above.
        /// </summary>
        [JsonProperty("disclosedQty")]
        public double? DisclosedQuantity { get; set; }

        [JsonProperty("remainingQty")]
        public int RemainingQuantity { get; set; }

        /// <summary>
        /// Bound from "insDate"; the property name stands as declared and renaming it would not
        /// change the key.
        /// </summary>
        [JsonProperty("insDate")]
        public CYVIVELDateTimeResponse InsertinoDate { get; set; }

        [JsonProperty("pmpEseg")]
        public double PmpEseg { get; set; }

        [JsonProperty("priceCanBeChanged")]
        public bool PricCanBeModified { get; set; }

        [JsonProperty("expiryDateCanBeChanged")]
        public bool ExpiryDateCaBeModified { get; set; }

        [JsonProperty("thirdName")]
        public string ThirdName { get; set; }

        [JsonProperty("chargedComm")]
        public CYVIVELOrderChargedCommissionsResponse ChargedCommissions { get; set; }

        [JsonProperty("stopPrice")]
        public double? StopPrice { get; set; }

        [JsonProperty("fatherOrderKey")]
        public string FatherOrderKey { get; set; }

        /// <summary>
        /// Stored as float, keeping about seven significant digits; a missing key leaves 0.
        /// </summary>
        [JsonProperty("VATamt")]
        public float VATamt { get; set; }

        /// <summary>
        /// Nullable float, so an absent "VATamtCharged" stays null while VATamt falls back to 0.
        /// </summary>
        [JsonProperty("VATamtCharged")]
        public float? VAMamtCharged { get; set; }

        #endregion
    }
}
