/*
 * Maps one order record from JSON through Newtonsoft.Json. Each property is bound by its
 * JsonProperty key, not by its own name, so renaming a property is harmless but editing a key
 * string stops that field from binding. Scalar fields hold prices, quantities, amounts, flags and
 * numeric codes. Nested response classes carry the dates, market, security, cash account,
 * commissions and current pending cancellation or modification. The class has no logic, so any
 * relation between fields comes only from the server data.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderToModifyInfoOrderResponse
    {
        /// <summary>
        /// The property name differs from the key "newPriceReq". Being nullable, it stays null when
        /// the key is missing or null in the JSON.
        /// </summary>
        [JsonProperty("newPriceReq")]
        public Nullable<double> NewLimitPrice { get; set; }

        /// <summary>
        /// A non-nullable int reads 0 when the key is missing. Newtonsoft throws if the JSON holds
        /// null for it.
        /// </summary>
        [JsonProperty("orderQty")]
        public int OrderQuantity { get; set; }

        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("gbsOrderNumber")] public string GBSInternalOrderNumber { get; set; }

        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }

        /// <summary>
        /// The raw integer code is kept as sent, and no enum mapping happens here. PriceType,
        /// OrderSignType and StatusType follow the same pattern.
        /// </summary>
        [JsonProperty("orderType")]
        public int OrderType { get; set; }

        [JsonProperty("friendlyName")]
        public string SecurityAccountFriendlyName { get; set; }

        [JsonProperty("cancModType")]
        public CYVIVELOrderToModifyInfoOrderCanellationTypeResponse CancellationType { get; set; }

        [JsonProperty("mrkOrdNum")]
        public string MarketOrderNumber { get; set; }

        /// <summary>
        /// Dates bind to CYVIVELDateTimeResponse rather than DateTime, so their shape follows that
        /// class. ExpiryDate, ValidFrom, OriginalExpiryDate and InsertinoDate use the same type.
        /// </summary>
        [JsonProperty("valueDate")]
        public CYVIVELDateTimeResponse ValueDate { get; set; }

        [JsonProperty("customerCode")]
        public string CustomerCode { get; set; }

        /// <summary>
        /// This field is a plain double and reads 0 when absent. ExecutedAmount below is nullable
        /// and can be null.
        /// </summary>
        [JsonProperty("totAmtExec")]
        public double TotalAmountOfExecutions { get; set; }

        [JsonProperty("priceType")]
        public int PriceType { get; set; }

        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }

        /// <summary>
        /// The original, executed and remaining quantities are stored independently. Nothing here
        /// checks that they add up.
        /// </summary>
        [JsonProperty("origOrdQty")]
        public int OriginalOrderQuantity { get; set; }

        [JsonProperty("execQty")]
        public int ExecutedQuantity { get; set; }

        [JsonProperty("middleName")]
        public string MiddleName { get; set; }

        /// <summary>
        /// The original limit price, current limit price and requested new price are separate
        /// nullable values. Null means the JSON carried no value.
        /// </summary>
        [JsonProperty("origLimPrice")]
        public Nullable<double> OriginalLimitPrice { get; set; }

        [JsonProperty("lastName")] 
        public string LastName { get; set; }

        [JsonProperty("limPrice")]
        public Nullable<double> LimitPrice { get; set; }

        [JsonProperty("newQtyReq")]
        public Nullable<double> NewQuantityRequested { get; set; }

        [JsonProperty("rifOrd")]
        public CYVIVELOrderToModifyInfoOrderRifOrderResponse RifOrd { get; set; }

        [JsonProperty("isOpen")] 
        public bool IsOpen { get; set; }

        [JsonProperty("qtyParam")]
        public int QuantityParameter { get; set; }

        /// <summary>
        /// This and the other capability flags read false whenever their key is missing from the
        /// JSON.
        /// </summary>
        [JsonProperty("canBeRevoked")]
        public bool CanBeRevoked { get; set; }

        [JsonProperty("timeParam")] 
        public int TimeParameter { get; set; }

        [JsonProperty("estimatedComm")]
        public CYVIVELOrderToModifyInfoOrderEstimatedCommissionsResponse EstimatedCommissions { get; set; }

        [JsonProperty("sign")] 
        public int OrderSignType { get; set; }

        [JsonProperty("qtyCanBeChanged")]
        public bool QuantityCanBeChanged { get; set; }

        [JsonProperty("ca")]
        public CYVIVELOrderToModifyInfoOrderCashAccountResponse CashAccount { get; set; }

        [JsonProperty("fees")] 
        public double Fees { get; set; }

        [JsonProperty("status")] 
        public int StatusType { get; set; }

        [JsonProperty("mrk")]
        public CYVIVELOrderToModifyInfoOrderSecurityMarketResponse SecurityMarket { get; set; }

        [JsonProperty("canTimeInForceBeChanged")]
        public bool CanTimeInForceBeChanged { get; set; }

        [JsonProperty("execAmt")]
        public Nullable<double> ExecutedAmount { get; set; }

        [JsonProperty("canBeAnnulled")]
        public bool CanBeAnnulled { get; set; }

        [JsonProperty("strum")]
        public CYVIVELOrderToModifyInfoOrderStrumResponse Security { get; set; }

        /// <summary>
        /// MinimumQuantity is a nullable int, so a missing or null value stays null instead of
        /// becoming 0.
        /// </summary>
        [JsonProperty("quantitaMinima")] 
        public Nullable<int> MinimumQuantity { get; set; }

        [JsonProperty("saBranchCode")] 
        public string SecurityAccountBranchCode { get; set; }

        /// <summary>
        /// This flag and CurrentPendingCancellationModification are bound separately. The class
        /// does not enforce that one is set only when the other is.
        /// </summary>
        [JsonProperty("pendingCancMod")]
        public bool PendingCancellationModification { get; set; }

        [JsonProperty("currCancMod")]
        public CYVIVELOrderToModifyInfoOrderCurrentPendingCancellationModificationResponse CurrentPendingCancellationModification { get; set; }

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
        public Nullable<double> DisclosedQuantity { get; set; }

        [JsonProperty("remainingQty")] 
        public int RemainingQuantity { get; set; }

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
        public CYVIVELOrderToModifyInfoOrderChargedCommissionsResponse ChargedCommissions { get; set; }

        [JsonProperty("stopPrice")] 
        public Nullable<double> StopPrice { get; set; }

        [JsonProperty("fatherOrderKey")] 
        public string FatherOrderKey { get; set; }

        /// <summary>
        /// Stored as float, so this amount keeps about seven significant digits, fewer than the
        /// double fields. It reads 0 when absent.
        /// </summary>
        [JsonProperty("VATamt")] 
        public float VATamt { get; set; }

        /// <summary>
        /// This is the nullable counterpart of VATamt, so a null in the JSON stays null here.
        /// </summary>
        [JsonProperty("VATamtCharged")]
        public Nullable<float> VAMamtCharged { get; set; }
    }
}
