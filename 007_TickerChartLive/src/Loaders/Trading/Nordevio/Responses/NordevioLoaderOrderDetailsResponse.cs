/*
 * Maps the JSON reply to an order-details call. The wrapper adds a data object that splits into
 * result, one flat record of the order's identifiers, prices, quantities, fees, VAT and status,
 * and actions, an array of OrderDetailsActionsResponseModel items. Newtonsoft.Json fills every
 * level through the JsonProperty keys. Nothing here validates, converts or links the values, so
 * dates stay as text and codes stay as raw integers. A key left out of the reply keeps its
 * default: null for strings, the nested objects and the array, and 0 for numbers.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderDetailsResponse : NordevioLoaderBaseResponse
    {
        // Fields
        private NordevioOrderDetailsResponseInfo dataField;
        /// <summary>
        /// Null when the reply has no "data" key, so callers must check it before reading result or
        /// actions.
        /// </summary>
        [JsonProperty("data")]
        // Properties
        public NordevioOrderDetailsResponseInfo data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }
    public class NordevioOrderDetailsResponseInfo
    {
        // Fields
        private OrderDetailsResultResponseModel resultField;
        private OrderDetailsActionsResponseModel[] actionsField;
        /// <summary>
        /// Holds a single record, not a list, so the reply must carry one JSON object under
        /// "result".
        /// </summary>
        [JsonProperty("result")]
        // Properties
        public OrderDetailsResultResponseModel result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
        /// <summary>
        /// An empty JSON array gives a zero-length array, while a missing or null "actions" key
        /// leaves this null, so code that loops over it has to handle both.
        /// </summary>
        [JsonProperty("actions")]
        public OrderDetailsActionsResponseModel[] actions
        {
            get
            {
                return this.actionsField;
            }
            set
            {
                this.actionsField = value;
            }
        }
    }
    /// <summary>
    /// One flat record with 44 properties, each bound to the JSON key of the same spelling. The
    /// class holds no logic, so any derived figure, such as quantity less filled quantity, has to
    /// be computed by the caller or read from its own field.
    /// </summary>
    public class OrderDetailsResultResponseModel
    {
        // Fields
        private int orderNoField;
        private int branchCodeField;
        private int portfolioField;
        private int currencyField;
        private int ledgerCodeField;
        private int seqNoField;
        private int exchangeCodeField;
        /// <summary>
        /// Both dates are kept as strings exactly as sent; nothing here parses them, so any date
        /// comparison or arithmetic needs an explicit parse in the server's format.
        /// </summary>
        private string orderDateField;
        private string orderDateTimeField;
        private string accountNoField;
        private string userIdField;
        private string symbolField;
        private string symbolNameArField;
        private string symbolNameEnField;
        /// <summary>
        /// side and the other int codes below, such as executionType, fillType, validTill and
        /// orderstatus, are kept as raw integers; this class gives them no names or ranges, so a
        /// value the caller does not recognise passes through unchanged.
        /// </summary>
        private int sideField;
        private int executionTypeField;
        /// <summary>
        /// The money fields are double, so they carry binary rounding: a price of 10.1 is stored as
        /// the nearest double, and sums of such values can drift in the last digits.
        /// </summary>
        private double priceField;
        private double stopPriceField;
        private double averagePriceField;
        private int quantityField;
        private int fillTypeField;
        private int filledQuantityField;
        private int remainingQuantityField;
        private int minQuantityField;
        private int validTillField;
        private string validTillDateField;
        private int discloseQuantityField;
        private double estimatedFeeField;
        private double estimatedAmountField;
        private double blockedAmountField;
        private int orderstatusField;
        private double executionAmountField;
        private double feesCollectedField;
        private double netAmountField;
        private double netAmountInAcctCurrencyField;
        private double vatAmountField;
        private double vatAmountEquField;
        private string vatIdNoField;
        private double execVATField;
        private double execVATEquField;
        private double accruedAmountField;
        private double execAccruedAmountField;
        private double outDervOrdTypeField;
        private string cashAccountNameField;
        /// <summary>
        /// orderNo is an int, so a JSON number above 2,147,483,647 cannot be read into it, and
        /// Newtonsoft.Json raises an error instead.
        /// </summary>
        [JsonProperty("orderNo")]
        // Properties
        public int orderNo
        {
            get
            {
                return this.orderNoField;
            }
            set
            {
                this.orderNoField = value;
            }
        }
        /// <summary>
        /// branchCode, portfolio, currency, ledgerCode, seqNo and exchangeCode are int values read
        /// as sent; currency is a number, not letter text, so it cannot be shown as a code such as
        /// USD without a lookup.
        /// </summary>
        [JsonProperty("branchCode")]
        public int branchCode
        {
            get
            {
                return this.branchCodeField;
            }
            set
            {
                this.branchCodeField = value;
            }
        }
        [JsonProperty("portfolio")]
        public int portfolio
        {
            get
            {
                return this.portfolioField;
            }
            set
            {
                this.portfolioField = value;
            }
        }
        [JsonProperty("currency")]
        public int currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }
        [JsonProperty("ledgerCode")]
        public int ledgerCode
        {
            get
            {
                return this.ledgerCodeField;
            }
            set
            {
                this.ledgerCodeField = value;
            }
        }

        [JsonProperty("seqNo")]
        public int seqNo
        {
            get
            {
                return this.seqNoField;
            }
            set
            {
                this.seqNoField = value;
            }
        }

        [JsonProperty("exchangeCode")]
        public int exchangeCode
        {
            get
            {
                return this.exchangeCodeField;
            }
            set
            {
                this.exchangeCodeField = value;
            }
        }

        [JsonProperty("orderDate")]
        public string orderDate
        {
            get
            {
                return this.orderDateField;
            }
            set
            {
                this.orderDateField = value;
            }
        }

        /// <summary>
        /// orderDate and orderDateTime are separate keys; neither is derived from the other here,
        /// so they can disagree if the reply does.
        /// </summary>
        [JsonProperty("orderDateTime")]
        public string orderDateTime
        {
            get
            {
                return this.orderDateTimeField;
            }
            set
            {
                this.orderDateTimeField = value;
            }
        }
        /// <summary>
        /// Kept as strings rather than numbers, so a value such as "00123" in the reply keeps its
        /// leading zeros.
        /// </summary>
        [JsonProperty("accountNo")]
        public string accountNo
        {
            get
            {
                return this.accountNoField;
            }
            set
            {
                this.accountNoField = value;
            }
        }
        [JsonProperty("userId")]
        public string userId
        {
            get
            {
                return this.userIdField;
            }
            set
            {
                this.userIdField = value;
            }
        }
        [JsonProperty("symbol")]
        public string symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
            }
        }
        /// <summary>
        /// The Arabic and English names are read independently, and either is null when its key is
        /// missing, so a display that falls back from one to the other must test both.
        /// </summary>
        [JsonProperty("symbolNameAr")]
        public string symbolNameAr
        {
            get
            {
                return this.symbolNameArField;
            }
            set
            {
                this.symbolNameArField = value;
            }
        }
        [JsonProperty("symbolNameEn")]
        public string symbolNameEn
        {
            get
            {
                return this.symbolNameEnField;
            }
            set
            {
                this.symbolNameEnField = value;
            }
        }
        [JsonProperty("side")]
        public int side
        {
            get
            {
                return this.sideField;
            }
            set
            {
                this.sideField = value;
            }
        }
        [JsonProperty("executionType")]
        public int executionType
        {
            get
            {
                return this.executionTypeField;
            }
            set
            {
                this.executionTypeField = value;
            }
        }
        [JsonProperty("price")]
        public double price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }
        [JsonProperty("stopPrice")]
        public double stopPrice
        {
            get
            {
                return this.stopPriceField;
            }
            set
            {
                this.stopPriceField = value;
            }
        }
        [JsonProperty("averagePrice")]
        public double averagePrice
        {
            get
            {
                return this.averagePriceField;
            }
            set
            {
                this.averagePriceField = value;
            }
        }
        /// <summary>
        /// quantity, filledQuantity and remainingQuantity are stored as sent, and nothing checks
        /// that filled plus remaining equals quantity: for quantity 100 and filledQuantity 40,
        /// remainingQuantity is whatever the reply holds, and this class does not compute 60.
        /// </summary>
        [JsonProperty("quantity")]
        public int quantity
        {
            get
            {
                return this.quantityField;
            }
            set
            {
                this.quantityField = value;
            }
        }
        [JsonProperty("fillType")]
        public int fillType
        {
            get
            {
                return this.fillTypeField;
            }
            set
            {
                this.fillTypeField = value;
            }
        }
        [JsonProperty("filledQuantity")]
        public int filledQuantity
        {
            get
            {
                return this.filledQuantityField;
            }
            set
            {
                this.filledQuantityField = value;
            }
        }
        [JsonProperty("remainingQuantity")]
        public int remainingQuantity
        {
            get
            {
                return this.remainingQuantityField;
            }
            set
            {
                this.remainingQuantityField = value;
            }
        }
        [JsonProperty("minQuantity")]
        public int minQuantity
        {
            get
            {
                return this.minQuantityField;
            }
            set
            {
                this.minQuantityField = value;
            }
        }
        /// <summary>
        /// validTill is an int code and validTillDate a separate string; the class does not tie one
        /// to the other, and validTillDate stays null when its key is absent.
        /// </summary>
        [JsonProperty("validTill")]
        public int validTill
        {
            get
            {
                return this.validTillField;
            }
            set
            {
                this.validTillField = value;
            }
        }
        [JsonProperty("validTillDate")]
        public string validTillDate
        {
            get
            {
                return this.validTillDateField;
            }
            set
            {
                this.validTillDateField = value;
            }
        }
        [JsonProperty("discloseQuantity")]
        public int discloseQuantity
        {
            get
            {
                return this.discloseQuantityField;
            }
            set
            {
                this.discloseQuantityField = value;
            }
        }
        /// <summary>
        /// estimatedFee, estimatedAmount and blockedAmount are separate values from
        /// executionAmount, feesCollected and netAmount below; none of them is computed from
        /// another here.
        /// </summary>
        [JsonProperty("estimatedFee")]
        public double estimatedFee
        {
            get
            {
                return this.estimatedFeeField;
            }
            set
            {
                this.estimatedFeeField = value;
            }
        }
        [JsonProperty("estimatedAmount")]
        public double estimatedAmount
        {
            get
            {
                return this.estimatedAmountField;
            }
            set
            {
                this.estimatedAmountField = value;
            }
        }
        [JsonProperty("blockedAmount")]
        public double blockedAmount
        {
            get
            {
                return this.blockedAmountField;
            }
            set
            {
                this.blockedAmountField = value;
            }
        }
        /// <summary>
        /// The JSON key is all-lowercase "orderstatus", unlike the camel-case keys around it; the
        /// attribute pins that exact spelling, and when reading Newtonsoft.Json also falls back to
        /// a case-insensitive match.
        /// </summary>
        [JsonProperty("orderstatus")]
        public int orderstatus
        {
            get
            {
                return this.orderstatusField;
            }
            set
            {
                this.orderstatusField = value;
            }
        }
        [JsonProperty("executionAmount")]
        public double executionAmount
        {
            get
            {
                return this.executionAmountField;
            }
            set
            {
                this.executionAmountField = value;
            }
        }
        [JsonProperty("feesCollected")]
        public double feesCollected
        {
            get
            {
                return this.feesCollectedField;
            }
            set
            {
                this.feesCollectedField = value;
            }
        }
        [JsonProperty("netAmount")]
        public double netAmount
        {
            get
            {
                return this.netAmountField;
            }
            set
            {
                this.netAmountField = value;
            }
        }
        /// <summary>
        /// netAmount and netAmountInAcctCurrency are two separate keys; no rate or conversion is
        /// applied here, and each is read as sent.
        /// </summary>
        [JsonProperty("netAmountInAcctCurrency")]
        public double netAmountInAcctCurrency
        {
            get
            {
                return this.netAmountInAcctCurrencyField;
            }
            set
            {
                this.netAmountInAcctCurrencyField = value;
            }
        }

        /// <summary>
        /// The VAT group pairs each amount with an Equ variant, vatAmount with vatAmountEqu and
        /// execVAT with execVATEqu, next to a vatIdNo string; all are plain copies of the reply.
        /// </summary>
        [JsonProperty("vatAmount")]
        public double vatAmount
        {
            get
            {
                return this.vatAmountField;
            }
            set
            {
                this.vatAmountField = value;
            }
        }

        [JsonProperty("vatAmountEqu")]
        public double vatAmountEqu
        {
            get
            {
                return this.vatAmountEquField;
            }
            set
            {
                this.vatAmountEquField = value;
            }
        }

        [JsonProperty("vatIdNo")]
        public string vatIdNo
        {
            get
            {
                return this.vatIdNoField;
            }
            set
            {
                this.vatIdNoField = value;
            }
        }

        [JsonProperty("execVAT")]
        public double execVAT
        {
            get
            {
                return this.execVATField;
            }
            set
            {
                this.execVATField = value;
            }
        }

        [JsonProperty("execVATEqu")]
        public double execVATEqu
        {
            get
            {
                return this.execVATEquField;
            }
            set
            {
                this.execVATEquField = value;
            }
        }

        [JsonProperty("accruedAmount")]
        public double accruedAmount
        {
            get
            {
                return this.accruedAmountField;
            }
            set
            {
                this.accruedAmountField = value;
            }
        }

        [JsonProperty("execAccruedAmount")]
        public double execAccruedAmount
        {
            get
            {
                return this.execAccruedAmountField;
            }
            set
            {
                this.execAccruedAmountField = value;
            }
        }

        /// <summary>
        /// Typed double, unlike the int codes above, so a reply value of 2 is held as 2.0 and needs
        /// a cast wherever an int is expected.
        /// </summary>
        [JsonProperty("outDervOrdType")]
        public double outDervOrdType
        {
            get
            {
                return this.outDervOrdTypeField;
            }
            set
            {
                this.outDervOrdTypeField = value;
            }
        }

        /// <summary>
        /// A string like the other text fields and null when its key is absent, so any code that
        /// shows it has to allow for that.
        /// </summary>
        [JsonProperty("cashAccountName")]
        public string cashAccountName
        {
            get
            {
                return this.cashAccountNameField;
            }
            set
            {
                this.cashAccountNameField = value;
            }
        }


    }
}
