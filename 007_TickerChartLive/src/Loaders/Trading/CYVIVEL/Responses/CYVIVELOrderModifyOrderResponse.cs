/*
 * Holds one order's state as read from a JSON payload by Newtonsoft.Json, which matches the
 * JsonProperty keys rather than the C# property names. Nested objects carry the
 * cancellation/modification type, the reference order, commissions, cash account, market, security
 * and the current pending change, and every date arrives as a CYVIVELDateTimeResponse. Fields
 * declared nullable come back null when their key is missing, while plain int, double, float and
 * bool fields fall back to 0 or false, so a zero there cannot be told apart from an absent value.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderResponse
    {
        /// <summary>
        /// The key "newPriceReq" lands in NewLimitPrice, and because the type is nullable it stays
        /// null when the payload carries no new price.
        /// </summary>
        [JsonProperty("newPriceReq")]
        public double? NewLimitPrice { get; set; }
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
        /// Read from "cancModType" into the nested type holding a numeric value and the quantity,
        /// price and expiry change flags; it is null when the key is absent.
        /// </summary>
        [JsonProperty("cancModType")]
        public CYVIVELOrderModifyOrderCanellationTypeResponse CancellationType { get; set; }
        [JsonProperty("mrkOrdNum")]
        public string MarketOrderNumber { get; set; }
        /// <summary>
        /// All date fields use the shared CYVIVELDateTimeResponse type and are null when their key
        /// is missing.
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
        /// Unlike OrderQuantity, OriginalOrderQuantity and the other quantity fields, which are
        /// int, this one is a nullable double, so comparing it with them needs a conversion.
        /// </summary>
        [JsonProperty("newQtyReq")]
        public double? NewQuantityRequested { get; set; }
        [JsonProperty("rifOrd")]
        public CYVIVELOrderModifyOrderRifOrderResponse RifOrd { get; set; }
        [JsonProperty("isOpen")]
        public bool IsOpen { get; set; }
        [JsonProperty("qtyParam")]
        public int QuantityParameter { get; set; }
        [JsonProperty("canBeRevoked")]
        public bool CanBeRevoked { get; set; }
        [JsonProperty("timeParam")]
        public int TimeParameter { get; set; }
        [JsonProperty("estimatedComm")]
        public CYVIVELOrderModifyOrderEstimatedCommissionsResponse EstimatedCommissions { get; set; }
        [JsonProperty("sign")]
        public int OrderSignType { get; set; }
        /// <summary>
        /// The change-permission flags here and in PricCanBeModified, ExpiryDateCaBeModified and
        /// CanTimeInForceBeChanged come from keys ending in "CanBeChanged"; a missing key reads as
        /// false, which forbids the change.
        /// </summary>
        [JsonProperty("qtyCanBeChanged")]
        public bool QuantityCanBeChanged { get; set; }
        [JsonProperty("ca")]
        public CYVIVELOrderModifyOrderCashAccountResponse CashAccount { get; set; }
        [JsonProperty("fees")]
        public double Fees { get; set; }
        [JsonProperty("status")]
        public int StatusType { get; set; }
        [JsonProperty("mrk")]
        public CYVIVELOrderModifyOrderSecurityMarketResponse SecurityMarket { get; set; }
        [JsonProperty("canTimeInForceBeChanged")]
        public bool CanTimeInForceBeChanged { get; set; }
        [JsonProperty("execAmt")]
        public double? ExecutedAmount { get; set; }
        [JsonProperty("canBeAnnulled")]
        public bool CanBeAnnulled { get; set; }
        [JsonProperty("strum")]
        public CYVIVELOrderModifyOrderStrumResponse Security { get; set; }
        /// <summary>
        /// The key "quantitaMinima" is nullable, so a payload without it yields null rather than 0.
        /// </summary>
        [JsonProperty("quantitaMinima")]
        public int? MinimumQuantity { get; set; }
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }
        /// <summary>
        /// The flag and the "currCancMod" object are read independently; nothing in this type keeps
        /// the two consistent.
        /// </summary>
        [JsonProperty("pendingCancMod")]
        public bool PendingCancellationModification { get; set; }
        [JsonProperty("currCancMod")]
        public CYVIVELOrderModifyOrderCurrentPendingCancellationModificationResponse CurrentPendingCancellationModification { get; set; }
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
        [JsonProperty("disclosedQty")]
        public double? DisclosedQuantity { get; set; }
        [JsonProperty("remainingQty")]
        public int RemainingQuantity { get; set; }
        /// <summary>
        /// The key "insDate" is read into InsertinoDate.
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
        public CYVIVELOrderModifyOrderChargedCommissionsResponse ChargedCommissions { get; set; }
        [JsonProperty("stopPrice")]
        public double? StopPrice { get; set; }
        [JsonProperty("fatherOrderKey")]
        public string FatherOrderKey { get; set; }
        /// <summary>
        /// VATamt is a plain float and defaults to 0 when absent, whereas VAMamtCharged is nullable
        /// and stays null, so only the charged amount can show that the key was missing.
        /// </summary>
        [JsonProperty("VATamt")]
        public float VATamt { get; set; }
        [JsonProperty("VATamtCharged")]
        public float? VAMamtCharged { get; set; }
    }
}
