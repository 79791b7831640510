using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Classe utilizada para mapear objetos do tipo JSON.
    /// </summary>
    public class CYVIVELOrderDetailsOrderResponse
    {
        /// <summary>
        /// Nullable so that a missing or null "newPriceReq" stays null instead of reading as a
        /// price of zero. Callers must check HasValue before using it.
        /// </summary>
        private double? newLimitPrice;
        /// <summary>
        /// Non-nullable, so when "orderQty" is absent the field keeps its default of 0. A JSON null
        /// here makes Json.NET throw while deserializing, not quietly store 0.
        /// </summary>
        private int orderQuantity;
        /// <summary>
        /// The JSON key is "amount". When it is absent the value is 0.0, which cannot be told apart
        /// from a real zero amount.
        /// </summary>
        private double amount;
        /// <summary>
        /// The JSON key is "gbsOrderNumber", which differs from the property name. The rename lives
        /// only in the JsonProperty attribute, so that string must not change.
        /// </summary>
        private string gbsInternalOrderNumber;
        /// <summary>
        /// The JSON key is the short form "saCode". The field stays null when the key is absent.
        /// </summary>
        private string securityAccountCode;
        /// <summary>
        /// This raw integer is kept as the reply sends it. An absent key reads as 0, so 0 cannot be
        /// taken to mean a known type.
        /// </summary>
        private int orderType;
        private string securityAccountFriendlyName;
        /// <summary>
        /// This nested object is null whenever "cancellationType" is absent or null. Dereference it
        /// only after a null check.
        /// </summary>
        private CYVIVELOrderDetailsOrderCanellationTypeResponse cancellationType;
        /// <summary>
        /// The JSON key is "mrkOrdNum". It may be null when the reply carries no market number.
        /// </summary>
        private string marketOrderNumber;
        /// <summary>
        /// Every date in this class uses CYVIVELDateTimeResponse rather than DateTime. Each one is
        /// null when its key is missing.
        /// </summary>
        private CYVIVELDateTimeResponse valueDate;
        private string customerCode;
        /// <summary>
        /// The JSON key is "totAmtExec". This is non-nullable, unlike ExecutedAmount, so an absent
        /// value reads as 0.0.
        /// </summary>
        private double totalAmountOfExecutions;
        /// <summary>
        /// This is a raw integer from "priceType" and takes the same default of 0 when absent.
        /// </summary>
        private int priceType;
        private string securitySubAccountCode;
        /// <summary>
        /// This is kept apart from OrderQuantity so the quantity before any change stays readable.
        /// Both default to 0 when missing.
        /// </summary>
        private int originalOrderQuantity;
        /// <summary>
        /// The JSON key is "execQty". An order with no executions and a reply that leaves the key
        /// out both read as 0.
        /// </summary>
        private int executedQuantity;
        private string middleName;
        /// <summary>
        /// Nullable like LimitPrice. Null means the reply carried no original limit price.
        /// </summary>
        private double? originalLimitPrice;
        private string lastName;
        /// <summary>
        /// Nullable because an order may carry no limit price. A null must not be treated as a
        /// price of 0.
        /// </summary>
        private double? limitPrice;
        /// <summary>
        /// This is a double? even though the other quantities are ints, so a fractional JSON number
        /// is accepted here. Null means no new quantity was requested.
        /// </summary>
        private double? newQuantityRequested;
        /// <summary>
        /// The JSON key "rifOrd" maps to a nested object. It is null when absent.
        /// </summary>
        private CYVIVELOrderDetailsOrderRifOrderResponse rifOrd;
        /// <summary>
        /// Every bool flag in this class defaults to false when its key is missing. A missing flag
        /// therefore reads as "no" or "not allowed".
        /// </summary>
        private bool isOpen;
        /// <summary>
        /// The JSON key is "qtyParam". This is a raw integer with a default of 0.
        /// </summary>
        private int quantityParameter;
        /// <summary>
        /// This is false when absent, so a reply without the key reports the order as not
        /// revocable.
        /// </summary>
        private bool canBeRevoked;
        /// <summary>
        /// The JSON key is "timeParam". This is a raw integer with a default of 0.
        /// </summary>
        private int timeParameter;
        /// <summary>
        /// The JSON key is "estimatedComm". This is a nested object that is null when absent.
        /// </summary>
        private CYVIVELOrderDetailsOrderEstimatedCommissionsResponse estimatedCommissions;
        /// <summary>
        /// The JSON key is "sign", not "orderSignType". This is a raw integer with a default of 0.
        /// </summary>
        private int orderSignType;
        /// <summary>
        /// The JSON key is "qtyCanBeChanged". It defaults to false.
        /// </summary>
        private bool quantityCanBeChanged;
        /// <summary>
        /// The JSON key is the two-letter "ca". This is a nested object that is null when absent.
        /// </summary>
        private CYVIVELOrderDetailsOrderCashAccountResponse cashAccount;
        /// <summary>
        /// The JSON key is "fees". An absent value reads as 0.0.
        /// </summary>
        private double fees;
        /// <summary>
        /// The JSON key is "status". This is a raw integer, so an absent key reads as 0.
        /// </summary>
        private int statusType;
        /// <summary>
        /// The JSON key is "mrk". This is a nested object that is null when absent.
        /// </summary>
        private CYVIVELOrderDetailsOrderSecurityMarketResponse securityMarket;
        private bool canTimeInForceBeChanged;
        /// <summary>
        /// Nullable, unlike TotalAmountOfExecutions. Null here means the reply had no executed
        /// amount.
        /// </summary>
        private double? executedAmount;
        /// <summary>
        /// The JSON key is "canBeAnnulled". This is kept separate from CanBeRevoked. It defaults to
        /// false.
        /// </summary>
        private bool canBeAnnulled;
        /// <summary>
        /// The JSON key is "strum", mapped to the Security property. This is a nested object that
        /// is null when absent.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumResponse security;
        /// <summary>
        /// The JSON key is "quantitaMinima". Nullable, so null means no minimum was sent, rather
        /// than a minimum of 0.
        /// </summary>
        private int? minimumQuantity;
        /// <summary>
        /// The JSON key is "saBranchCode".
        /// </summary>
        private string securityAccountBranchCode;
        /// <summary>
        /// The JSON key is "pendingCancMod". When this is true, details are expected in
        /// CurrentPendingCancellationModification. That object is still null when its key is
        /// missing.
        /// </summary>
        private bool pendingCancellationModification;
        /// <summary>
        /// The JSON key is "currCancMod". Null-check it even when PendingCancellationModification
        /// is true.
        /// </summary>
        private CYVIVELOrderDetailsOrderCurrentPendingCancellationModificationResponse currentPendingCancellationModification;
        private CYVIVELDateTimeResponse expiryDate;
        private CYVIVELDateTimeResponse validFrom;
        /// <summary>
        /// This is kept apart from ExpiryDate so the expiry before any change stays available.
        /// </summary>
        private CYVIVELDateTimeResponse originalExpiryDate;
        private string firstName;
        private string externalCode;
        /// <summary>
        /// The JSON key is "disclosedQty". Null means no disclosed quantity was sent, which is
        /// different from 0.
        /// </summary>
        private int? disclosedQuantity;
        /// <summary>
        /// The JSON key is "remainingQty". It is taken from the reply as sent and is not derived
        /// from the other quantities here.
        /// </summary>
        private int remainingQuantity;
        /// <summary>
        /// Mapped from "insDate". The public property is named InsertinoDate, and callers bind to
        /// that name.
        /// </summary>
        private CYVIVELDateTimeResponse insertionDate;
        /// <summary>
        /// The JSON key "pmpEseg" is kept under the same name. An absent value reads as 0.0.
        /// </summary>
        private double pmpEseg;
        /// <summary>
        /// Mapped from "priceCanBeChanged". The public property is named PricCanBeModified.
        /// </summary>
        private bool priceCanBeModified;
        /// <summary>
        /// Mapped from "expiryDateCanBeChanged". The public property is named
        /// ExpiryDateCaBeModified.
        /// </summary>
        private bool expiryDateCanBeModified;
        private string thirdName;
        /// <summary>
        /// The JSON key is "chargedComm". This is a nested object that is null when absent.
        /// </summary>
        private CYVIVELOrderDetailsOrderChargedCommissionsResponse chargedCommissions;
        /// <summary>
        /// Nullable because only some orders carry a stop price.
        /// </summary>
        private double? stopPrice;
        /// <summary>
        /// The JSON key is "fatherOrderKey". It is null when the order has no such key.
        /// </summary>
        private string fatherOrderKey;
        /// <summary>
        /// This is a float, so it keeps about 7 significant digits. An amount such as 12345.678 may
        /// not round-trip exactly, unlike the double fields.
        /// </summary>
        private float vatAmount;
        /// <summary>
        /// The nullable float form of the charged VAT. Null means the key was absent or null.
        /// </summary>
        private float? vatAmountCharged;
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("newPriceReq")]
        public double? NewLimitPrice
        {
            get
            {
                return this.newLimitPrice;
            }
            set
            {
                this.newLimitPrice = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("orderQty")]
        public int OrderQuantity
        {
            get
            {
                return this.orderQuantity;
            }
            set
            {
                this.orderQuantity = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("amount")]
        public double Amount
        {
            get
            {
                return this.amount;
            }
            set
            {
                this.amount = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("gbsOrderNumber")]
        public string GBSInternalOrderNumber
        {
            get
            {
                return this.gbsInternalOrderNumber;
            }
            set
            {
                this.gbsInternalOrderNumber = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("saCode")]
        public string SecurityAccountCode
        {
            get
            {
                return this.securityAccountCode;
            }
            set
            {
                this.securityAccountCode = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("orderType")]
        public int OrderType
        {
            get
            {
                return this.orderType;
            }
            set
            {
                this.orderType = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("friendlyName")]
        public string SecurityAccountFriendlyName
        {
            get
            {
                return this.securityAccountFriendlyName;
            }
            set
            {
                this.securityAccountFriendlyName = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("cancellationType")]
        public CYVIVELOrderDetailsOrderCanellationTypeResponse CancellationType
        {
            get
            {
                return this.cancellationType;
            }
            set
            {
                this.cancellationType = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("mrkOrdNum")]
        public string MarketOrderNumber
        {
            get
            {
                return this.marketOrderNumber;
            }
            set
            {
                this.marketOrderNumber = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("valueDate")]
        public CYVIVELDateTimeResponse ValueDate
        {
            get
            {
                return this.valueDate;
            }
            set
            {
                this.valueDate = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("customerCode")]
        public string CustomerCode
        {
            get
            {
                return this.customerCode;
            }
            set
            {
                this.customerCode = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("totAmtExec")]
        public double TotalAmountOfExecutions
        {
            get
            {
                return this.totalAmountOfExecutions;
            }
            set
            {
                this.totalAmountOfExecutions = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("priceType")]
        public int PriceType
        {
            get
            {
                return this.priceType;
            }
            set
            {
                this.priceType = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode
        {
            get
            {
                return this.securitySubAccountCode;
            }
            set
            {
                this.securitySubAccountCode = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("origOrdQty")]
        public int OriginalOrderQuantity
        {
            get
            {
                return this.originalOrderQuantity;
            }
            set
            {
                this.originalOrderQuantity = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("execQty")]
        public int ExecutedQuantity
        {
            get
            {
                return this.executedQuantity;
            }
            set
            {
                this.executedQuantity = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("middleName")]
        public string MiddleName
        {
            get
            {
                return this.middleName;
            }
            set
            {
                this.middleName = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("origLimPrice")]
        public double? OriginalLimitPrice
        {
            get
            {
                return this.originalLimitPrice;
            }
            set
            {
                this.originalLimitPrice = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("lastName")]
        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("limPrice")]
        public double? LimitPrice
        {
            get
            {
                return this.limitPrice;
            }
            set
            {
                this.limitPrice = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("newQtyReq")]
        public double? NewQuantityRequested
        {
            get
            {
                return this.newQuantityRequested;
            }
            set
            {
                this.newQuantityRequested = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("rifOrd")]
        public CYVIVELOrderDetailsOrderRifOrderResponse RifOrd
        {
            get
            {
                return this.rifOrd;
            }
            set
            {
                this.rifOrd = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("isOpen")]
        public bool IsOpen
        {
            get
            {
                return this.isOpen;
            }
            set
            {
                this.isOpen = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("qtyParam")]
        public int QuantityParameter
        {
            get
            {
                return this.quantityParameter;
            }
            set
            {
                this.quantityParameter = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("canBeRevoked")]
        public bool CanBeRevoked
        {
            get
            {
                return this.canBeRevoked;
            }
            set
            {
                this.canBeRevoked = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("timeParam")]
        public int TimeParameter
        {
            get
            {
                return this.timeParameter;
            }
            set
            {
                this.timeParameter = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("estimatedComm")]
        public CYVIVELOrderDetailsOrderEstimatedCommissionsResponse EstimatedCommissions
        {
            get
            {
                return this.estimatedCommissions;
            }
            set
            {
                this.estimatedCommissions = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("sign")]
        public int OrderSignType
        {
            get
            {
                return this.orderSignType;
            }
            set
            {
                this.orderSignType = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("qtyCanBeChanged")]
        public bool QuantityCanBeChanged
        {
            get
            {
                return this.quantityCanBeChanged;
            }
            set
            {
                this.quantityCanBeChanged = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("ca")]
        public CYVIVELOrderDetailsOrderCashAccountResponse CashAccount
        {
            get
            {
                return this.cashAccount;
            }
            set
            {
                this.cashAccount = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("fees")]
        public double Fees
        {
            get
            {
                return this.fees;
            }
            set
            {
                this.fees = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("status")]
        public int StatusType
        {
            get
            {
                return this.statusType;
            }
            set
            {
                this.statusType = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("mrk")]
        public CYVIVELOrderDetailsOrderSecurityMarketResponse SecurityMarket
        {
            get
            {
                return this.securityMarket;
            }
            set
            {
                this.securityMarket = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("canTimeInForceBeChanged")]
        public bool CanTimeInForceBeChanged
        {
            get
            {
                return this.canTimeInForceBeChanged;
            }
            set
            {
                this.canTimeInForceBeChanged = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("execAmt")]
        public double? ExecutedAmount
        {
            get
            {
                return this.executedAmount;
            }
            set
            {
                this.executedAmount = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("canBeAnnulled")]
        public bool CanBeAnnulled
        {
            get
            {
                return this.canBeAnnulled;
            }
            set
            {
                this.canBeAnnulled = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("strum")]
        public CYVIVELOrderDetailsOrderStrumResponse Security
        {
            get
            {
                return this.security;
            }
            set
            {
                this.security = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("quantitaMinima")]
        public int? MinimumQuantity
        {
            get
            {
                return this.minimumQuantity;
            }
            set
            {
                this.minimumQuantity = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode
        {
            get
            {
                return this.securityAccountBranchCode;
            }
            set
            {
                this.securityAccountBranchCode = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("pendingCancMod")]
        public bool PendingCancellationModification
        {
            get
            {
                return this.pendingCancellationModification;
            }
            set
            {
                this.pendingCancellationModification = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("currCancMod")]
        public CYVIVELOrderDetailsOrderCurrentPendingCancellationModificationResponse CurrentPendingCancellationModification
        {
            get
            {
                return this.currentPendingCancellationModification;
            }
            set
            {
                this.currentPendingCancellationModification = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("expiryDate")]
        public CYVIVELDateTimeResponse ExpiryDate
        {
            get
            {
                return this.expiryDate;
            }
            set
            {
                this.expiryDate = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("validFrom")]
        public CYVIVELDateTimeResponse ValidFrom
        {
            get
            {
                return this.validFrom;
            }
            set
            {
                this.validFrom = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("origExpiryDate")]
        public CYVIVELDateTimeResponse OriginalExpiryDate
        {
            get
            {
                return this.originalExpiryDate;
            }
            set
            {
                this.originalExpiryDate = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("firstName")]
        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set
            {
                this.firstName = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("externalCode")]
        public string ExternalCode
        {
            get
            {
                return this.externalCode;
            }
            set
            {
                this.externalCode = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("disclosedQty")]
        public int? DisclosedQuantity
        {
            get
            {
                return this.disclosedQuantity;
            }
            set
            {
                this.disclosedQuantity = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("remainingQty")]
        public int RemainingQuantity
        {
            get
            {
                return this.remainingQuantity;
            }
            set
            {
                this.remainingQuantity = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("insDate")]
        public CYVIVELDateTimeResponse InsertinoDate
        {
            get
            {
                return this.insertionDate;
            }
            set
            {
                this.insertionDate = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("pmpEseg")]
        public double PmpEseg
        {
            get
            {
                return this.pmpEseg;
            }
            set
            {
                this.pmpEseg = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("priceCanBeChanged")]
        public bool PricCanBeModified
        {
            get
            {
                return this.priceCanBeModified;
            }
            set
            {
                this.priceCanBeModified = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("expiryDateCanBeChanged")]
        public bool ExpiryDateCaBeModified
        {
            get
            {
                return this.expiryDateCanBeModified;
            }
            set
            {
                this.expiryDateCanBeModified = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("thirdName")]
        public string ThirdName
        {
            get
            {
                return this.thirdName;
            }
            set
            {
                this.thirdName = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("chargedComm")]
        public CYVIVELOrderDetailsOrderChargedCommissionsResponse ChargedCommissions
        {
            get
            {
                return this.chargedCommissions;
            }
            set
            {
                this.chargedCommissions = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("stopPrice")]
        public double? StopPrice
        {
            get
            {
                return this.stopPrice;
            }
            set
            {
                this.stopPrice = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("fatherOrderKey")]
        public string FatherOrderKey
        {
            get
            {
                return this.fatherOrderKey;
            }
            set
            {
                this.fatherOrderKey = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("VATamt")]
        public float VATamt
        {
            get
            {
                return this.vatAmount;
            }
            set
            {
                this.vatAmount = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("VATamtCharged")]
        public float? VATamtCharged
        {
            get
            {
                return this.vatAmountCharged;
            }
            set
            {
                this.vatAmountCharged = value;
            }
        }
    }
}
