/*
 * Carries one object of an order-validation payload deserialized with Newtonsoft.Json. Each
 * private field backs a public property, and that property's JsonProperty attribute names the JSON
 * key it binds to, so binding follows that string and not the C# name. Nested keys such as rifOrd
 * and adeguatezza map to their own response classes and are filled the same way in one pass. No
 * setter validates or converts anything; each stores what the serializer hands it. A key missing
 * from the payload leaves its field at the type default, so references stay null, numbers stay 0
 * and the bool stays false.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationPropOutOrdResponse
    {
        /// <summary>
        /// Backing fields, one per property below; within this class only the matching getter and
        /// setter read or write them.
        /// </summary>
        private string controparte;
        private int slicingStepQuantity;
        private CYVIVELDateTimeResponse expiryDate;
        /// <summary>
        /// This is the only float field, while the other amounts are double, so VATamt keeps about
        /// seven significant digits and widens to double when combined with them.
        /// </summary>
        private float vatAmt;
        private int param;
        private int paramTempo;
        private double commissioniValutarie;
        private int paramQta;
        private CYVIVELNewOrderValidationPropOutOrdRifOrdResponse rifOrd;
        private double commissioniMin;
        private int contoInAltraDivisa;
        private double speseIneseguito;
        private double estimatedTotalAmountInCashAccountCurrency;
        private double estimatedCommission;
        private CYVIVELNewOrderValidationPropOutOrdAdeguatezzaResponse adeguatezza;
        private CYVIVELNewOrderValidationCashAccountCurrencyResponse currency;
        private CYVIVELNewOrderValidationPropOutOrdSaldiResponse saldi;
        private CYVIVELDateTimeResponse validFrom;
        /// <summary>
        /// Held as a string, not a number, so arithmetic needs parsing first, and an absent key
        /// leaves null rather than 0.
        /// </summary>
        private string expiryDays;
        private CYVIVELDateTimeResponse dataCambio;
        private double maximumCommission;
        private int faseImmis;
        private double stopPrice;
        private int paramPrz;
        private string tipoCambio;
        private int paramTipoPrezzo;
        /// <summary>
        /// Typed int while the ctvMax field below is double, so the two limits carry different
        /// numeric types.
        /// </summary>
        private int ctvMin;
        private CYVIVELDateTimeResponse dataOperazione;
        private int sliceInterval;
        private double quantity;
        private double commissionDiscountPercentage;
        private double disclosedVolume;
        private double cambioCC;
        private double fees;
        private double minimumQuantity;
        private int ordByQty;
        private double estimatedTotalAmountInTradingCurrency;
        private int slicingType;
        private double ctvMax;
        private int quantityParameter;
        private string friendlyName;
        private CYVIVELNewOrderValidationPropOutOrdStrumResponse security;
        private string marketCode;
        private int timeParameter;
        private string errorDescription;
        private int status;
        private int priceType;
        private bool isProcessed;
        private string basketCode;
        private string basketOrderCode;
        private string iban;
        private int orderSignType;
        private CYVIVELDateTimeResponse creationDate;
        private int orderQuantity;
        private CYVIVELNewOrderValidationOrderResponse order;
        private string csdCode;
        private string securityAccountBranchCode;
        private string securityAccountCode;
        private string securitySubAccountCode;
        private double limitPrice;

        /// <summary>
        /// Key and property name match, and the string stays null when controparte is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "controparte")]
        public string Controparte
        {
            get
            {
                return this.controparte;
            }
            set
            {
                this.controparte = value;
            }
        }

        /// <summary>
        /// Bound from sliceQty, not slicingStepQuantity. The property can be renamed freely, but
        /// changing the attribute string breaks binding, and the value then silently stays 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sliceQty")]
        public int SlicingStepQuantity
        {
            get
            {
                return this.slicingStepQuantity;
            }
            // Stores the value without checks, so a negative or zero slice quantity from the
            // payload passes through unchanged.
            set
            {
                this.slicingStepQuantity = value;
            }
        }

        /// <summary>
        /// Dates arrive as nested CYVIVELDateTimeResponse objects, not strings. When expiryDate is
        /// absent this property is null, so callers must null-check it before reading its members.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "expiryDate")]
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
        /// The property name copies the JSON key VATamt exactly. The incoming number is stored as
        /// float, so digits beyond float precision are lost.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "VATamt")]
        public float VATamt
        {
            get
            {
                return this.vatAmt;
            }
            set
            {
                this.vatAmt = value;
            }
        }

        /// <summary>
        /// Integer code stored as sent. 0 is both a possible value and the default when param is
        /// absent, so the two cases look alike.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "param")]
        public int Param
        {
            get
            {
                return this.param;
            }
            set
            {
                this.param = value;
            }
        }

        /// <summary>
        /// Separate from TimeParameter, which binds from timeParam further down; the two come from
        /// distinct keys and nothing here keeps them in step.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "paramTempo")]
        public int ParamTempo
        {
            get
            {
                return this.paramTempo;
            }
            set
            {
                this.paramTempo = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "commissioniValutarie")]
        public double CommissioniValutarie
        {
            get
            {
                return this.commissioniValutarie;
            }
            set
            {
                this.commissioniValutarie = value;
            }
        }

        /// <summary>
        /// Likewise distinct from QuantityParameter (key qtyParam); each holds only what its own
        /// key carried.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "paramQta")]
        public int ParamQta
        {
            get
            {
                return this.paramQta;
            }
            set
            {
                this.paramQta = value;
            }
        }

        /// <summary>
        /// Nested object whose fields are all strings apart from its date. It is null when rifOrd
        /// is absent, so any read of its members needs a null check first.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "rifOrd")]
        public CYVIVELNewOrderValidationPropOutOrdRifOrdResponse RifOrd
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
        /// Counterpart of MaximumCommission (key commissioniMax). The class never compares the two,
        /// so a minimum above the maximum is accepted.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "commissioniMin")]
        public double CommissioniMin
        {
            get
            {
                return this.commissioniMin;
            }
            set
            {
                this.commissioniMin = value;
            }
        }

        /// <summary>
        /// Held as an int rather than a bool, so callers compare it against numeric values, not
        /// true or false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "contoInAltraDivisa")]
        public int ContoInAltraDivisa
        {
            get
            {
                return this.contoInAltraDivisa;
            }
            set
            {
                this.contoInAltraDivisa = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "speseIneseguito")]
        public double SpeseIneseguito
        {
            get
            {
                return this.speseIneseguito;
            }
            set
            {
                this.speseIneseguito = value;
            }
        }

        /// <summary>
        /// Key estAmtCA pairs with EstimatedTotalAmountInTradingCurrency, which binds from estAmt.
        /// The two keys differ only by the CA suffix, and swapping the attribute strings would
        /// exchange the values without any error.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "estAmtCA")]
        public double EstimatedTotalAmountInCashAccountCurrency
        {
            get
            {
                return this.estimatedTotalAmountInCashAccountCurrency;
            }
            set
            {
                this.estimatedTotalAmountInCashAccountCurrency = value;
            }
        }

        /// <summary>
        /// Bound from the bare key commission; the Estimated prefix exists only in the C# name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "commission")]
        public double EstimatedCommission
        {
            get
            {
                return this.estimatedCommission;
            }
            set
            {
                this.estimatedCommission = value;
            }
        }

        /// <summary>
        /// Nested object holding only the warnMsgs array. Either this reference or that array can
        /// be null, so reading warnings needs a check at both levels before iterating.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "adeguatezza")]
        public CYVIVELNewOrderValidationPropOutOrdAdeguatezzaResponse Adeguatezza
        {
            get
            {
                return this.adeguatezza;
            }
            set
            {
                this.adeguatezza = value;
            }
        }

        /// <summary>
        /// Nested object bound from currency, null when the key is missing, like the other
        /// object-typed properties.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "currency")]
        public CYVIVELNewOrderValidationCashAccountCurrencyResponse Currency
        {
            get
            {
                return this.currency;
            }
            set
            {
                this.currency = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "saldi")]
        public CYVIVELNewOrderValidationPropOutOrdSaldiResponse Saldi
        {
            get
            {
                return this.saldi;
            }
            set
            {
                this.saldi = value;
            }
        }

        /// <summary>
        /// Another date wrapper, independent of ExpiryDate; the class never checks that validFrom
        /// comes before the expiry.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "validFrom")]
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
        /// Key giorniScadenza binds to this string. Null means the key was missing or sent as JSON
        /// null, while an empty string means it was sent empty.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "giorniScadenza")]
        public string ExpiryDays
        {
            get
            {
                return this.expiryDays;
            }
            set
            {
                this.expiryDays = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dataCambio")]
        public CYVIVELDateTimeResponse DataCambio
        {
            get
            {
                return this.dataCambio;
            }
            set
            {
                this.dataCambio = value;
            }
        }

        /// <summary>
        /// Binds from commissioniMax although the property name is English, so search by the key
        /// string when tracing payload fields.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "commissioniMax")]
        public double MaximumCommission
        {
            get
            {
                return this.maximumCommission;
            }
            set
            {
                this.maximumCommission = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "faseImmis")]
        public int FaseImmis
        {
            get
            {
                return this.faseImmis;
            }
            set
            {
                this.faseImmis = value;
            }
        }

        /// <summary>
        /// Defaults to 0 when stopPrice is not sent, so without the raw JSON a zero here cannot be
        /// told apart from an absent stop price.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "stopPrice")]
        public double StopPrice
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
        /// Integer code separate from PriceType (key priceType) and ParamTipoPrezzo; each is filled
        /// only from its own key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "paramPrz")]
        public int ParamPrz
        {
            get
            {
                return this.paramPrz;
            }
            set
            {
                this.paramPrz = value;
            }
        }

        /// <summary>
        /// Text value, whereas CambioCC is a double; the two bind from different keys and are never
        /// converted into each other here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "tipoCambio")]
        public string TipoCambio
        {
            get
            {
                return this.tipoCambio;
            }
            set
            {
                this.tipoCambio = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "paramTipoPrezzo")]
        public int ParamTipoPrezzo
        {
            get
            {
                return this.paramTipoPrezzo;
            }
            set
            {
                this.paramTipoPrezzo = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ctvMin")]
        public int CtvMin
        {
            get
            {
                return this.ctvMin;
            }
            set
            {
                this.ctvMin = value;
            }
        }

        /// <summary>
        /// Date wrapper from dataOperazione; like CreationDate further down, it is null when its
        /// key is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "dataOperazione")]
        public CYVIVELDateTimeResponse DataOperazione
        {
            get
            {
                return this.dataOperazione;
            }
            set
            {
                this.dataOperazione = value;
            }
        }

        /// <summary>
        /// This class gives the integer no unit. It sits alongside SlicingStepQuantity and
        /// SlicingType, and each of the three is filled independently from its own key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sliceInterval")]
        public int SliceInterval
        {
            get
            {
                return this.sliceInterval;
            }
            set
            {
                this.sliceInterval = value;
            }
        }

        /// <summary>
        /// Key quantita binds to a double, so fractional quantities fit, unlike OrderQuantity (key
        /// orderQty), which is int. Both are read independently and nothing here keeps them equal,
        /// so a value of 2.5 here can sit beside 0 there.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "quantita")]
        public double Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }

        /// <summary>
        /// Key commDiscountPerc is stored exactly as sent, with no scaling or range check applied.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "commDiscountPerc")]
        public double CommissionDiscountPercentage
        {
            get
            {
                return this.commissionDiscountPercentage;
            }
            set
            {
                this.commissionDiscountPercentage = value;
            }
        }

        /// <summary>
        /// Double that defaults to 0 when disclosedVolume is not in the payload.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "disclosedVolume")]
        public double DisclosedVolume
        {
            get
            {
                return this.disclosedVolume;
            }
            set
            {
                this.disclosedVolume = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cambioCC")]
        public double CambioCC
        {
            get
            {
                return this.cambioCC;
            }
            set
            {
                this.cambioCC = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "fees")]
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
        /// Key quantitaMinima is never compared with Quantity here, so a minimum above the quantity
        /// is accepted.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "quantitaMinima")]
        public double MinimumQuantity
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

        [Newtonsoft.Json.JsonProperty(PropertyName = "ordByQty")]
        public int OrdByQty
        {
            get
            {
                return this.ordByQty;
            }
            set
            {
                this.ordByQty = value;
            }
        }

        /// <summary>
        /// Key estAmt is the counterpart of the estAmtCA value above; the two are filled
        /// separately.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "estAmt")]
        public double EstimatedTotalAmountInTradingCurrency
        {
            get
            {
                return this.estimatedTotalAmountInTradingCurrency;
            }
            set
            {
                this.estimatedTotalAmountInTradingCurrency = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "slicingType")]
        public int SlicingType
        {
            get
            {
                return this.slicingType;
            }
            set
            {
                this.slicingType = value;
            }
        }

        /// <summary>
        /// Double, unlike the int CtvMin; both default to 0 when absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ctvMax")]
        public double CtvMax
        {
            get
            {
                return this.ctvMax;
            }
            set
            {
                this.ctvMax = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "qtyParam")]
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

        [Newtonsoft.Json.JsonProperty(PropertyName = "friendlyName")]
        public string FriendlyName
        {
            get
            {
                return this.friendlyName;
            }
            set
            {
                this.friendlyName = value;
            }
        }

        /// <summary>
        /// Key strum maps to the Security property. Its type is another response class, so its
        /// details sit one level deeper and the property is null when strum is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "strum")]
        public CYVIVELNewOrderValidationPropOutOrdStrumResponse Security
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
        /// Key mrkCode binds to a plain string that is null when absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "mrkCode")]
        public string MarketCode
        {
            get
            {
                return this.marketCode;
            }
            set
            {
                this.marketCode = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "timeParam")]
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
        /// Key errorDesc is null when absent and can be empty when sent, so a null-or-empty test
        /// covers both cases before the text is shown.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "errorDesc")]
        public string ErrorDescription
        {
            get
            {
                return this.errorDescription;
            }
            set
            {
                this.errorDescription = value;
            }
        }

        /// <summary>
        /// Int here, while the nested RifOrd.Status is a string bound from stato, so the two values
        /// cannot be compared without conversion.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "status")]
        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "priceType")]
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
        /// Defaults to false when isProcessed is absent, so false alone does not prove the payload
        /// said false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isProcessed")]
        public bool IsProcessed
        {
            get
            {
                return this.isProcessed;
            }
            set
            {
                this.isProcessed = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "basketCode")]
        public string BasketCode
        {
            get
            {
                return this.basketCode;
            }
            set
            {
                this.basketCode = value;
            }
        }

        /// <summary>
        /// Bound from keyOpe, not basketOrderCode; BasketCode above uses a key that matches its
        /// name, and this one does not.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "keyOpe")]
        public string BasketOrderCode
        {
            get
            {
                return this.basketOrderCode;
            }
            set
            {
                this.basketOrderCode = value;
            }
        }

        /// <summary>
        /// Property name and key are both IBAN in capitals, and the value is kept as sent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "IBAN")]
        public string IBAN
        {
            get
            {
                return this.iban;
            }
            set
            {
                this.iban = value;
            }
        }

        /// <summary>
        /// Key sign holds an integer code, and no enum or range check constrains it here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sign")]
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

        [Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
        public CYVIVELDateTimeResponse CreationDate
        {
            get
            {
                return this.creationDate;
            }
            set
            {
                this.creationDate = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orderQty")]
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
        /// Key order carries a further nested object, separate from rifOrd; either one can be null
        /// independently of the other.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "order")]
        public CYVIVELNewOrderValidationOrderResponse Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "csdCode")]
        public string CSDCode
        {
            get
            {
                return this.csdCode;
            }
            set
            {
                this.csdCode = value;
            }
        }

        /// <summary>
        /// First of three account strings (saBranchCode, saCode, ssaCode). The class keeps them
        /// separate and never joins them, so any combined account reference must be built by the
        /// caller.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "saBranchCode")]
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

        [Newtonsoft.Json.JsonProperty(PropertyName = "saCode")]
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

        [Newtonsoft.Json.JsonProperty(PropertyName = "ssaCode")]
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
        /// Key limPrice. As with StopPrice, 0 stands for both a sent zero and a missing key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "limPrice")]
        public double LimitPrice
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
    }
}
