/*
 * Carries the JSON reply for a single order in the TalsaTro trading loader as two plain data
 * classes that Newtonsoft.Json fills in. Each public property is bound to one JSON key by its
 * JsonProperty attribute and reads and writes one private field, with no checks or conversions.
 * The order-level class holds a list of the per-fill class, so a single deserialization call
 * builds the whole tree. Callers deserialize first and then read the properties. Nothing is
 * computed or kept in step between fields, so totals, quantities and per-fill values are exactly
 * what the server sent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    /// <summary>
    /// One order's details. Every property here simply gets and sets its backing field, so a key
    /// missing from the JSON leaves the field at its default: null for strings and the list, 0 for
    /// numbers.
    /// </summary>
    public class TalsaTroOrderDetailsResponse
    {
        /// <summary>
        /// Private backing fields carry no attributes. Newtonsoft reaches them only through the
        /// attributed public properties below.
        /// </summary>
        private string _orderReferenceNumber;
        private string _customerNumber;
        private string _portfolioNumber;
        private string _exchangeOrderNumber;
        /// <summary>
        /// Dates and times are kept as raw text. Nothing here parses them, so their format is
        /// whatever the reply contains.
        /// </summary>
        private string _orderDate;
        private string _side;
        private string _symbol;
        /// <summary>
        /// Integer counts default to 0 when the key is absent, so an absent quantity cannot be told
        /// apart from a real zero.
        /// </summary>
        private int _quantity;
        private string _priceType;
        private double _price;
        private string _timeParameterType;
        private string _expiredDate;
        private string _executionInst;
        private int _minimumQuantity;
        private int _disclosedQuantity;
        private string _orderOption;
        private double _totalValue;
        private double _commission;
        private double _netOrderValue;
        private int _fillQuantity;
        private int _pendingQuantity;
        private double _averagePrice;
        private string _status;
        private string _orderStatusDescription;
        /// <summary>
        /// The three permission flags are stored as strings, not bool. Callers compare the text
        /// themselves, because no parsing happens in this class.
        /// </summary>
        private string _isChangeAllowed;
        private string _isCancelAllowed;
        private string _isDeleteAllowed;
        private string _orderChannel;
        private string _orderSubChannel;
        private string _exchange;
        private string _exchangeDescription;
        private string _broker;
        private string _lastUpdate;
        /// <summary>
        /// The exchange rate is a string, unlike the double money fields, so any arithmetic with it
        /// needs an explicit conversion by the caller.
        /// </summary>
        private string _exchangeRate;
        private string _transationCurrency;
        private string _settlementCurrency;
        private string _subMarket;
        private string _rejectedReason;
        private double _vatSourceAmount;
        private double _vatAmount;
        private double _vatPercentage;
        private string _vatText;
        /// <summary>
        /// Stays null if the reply has no "executionDetails" key, so callers should check for null
        /// before looping over it.
        /// </summary>
        private List<TalsaTroOrderExecutionDetailsResponse> _executionDetails;

        /// <summary>
        /// The attribute, not the property name, decides the bound key. Renaming the property keeps
        /// deserialization working, but changing the key string leaves the value unset without any
        /// error.
        /// </summary>
        [JsonProperty("orderRefNo")]
        public string OrderRefrenceNumber
        {
            get
            {
                return _orderReferenceNumber;
            }

            set
            {
                _orderReferenceNumber = value;
            }
        }

        [JsonProperty("customerNo")]
        public string CustomerNumber
        {
            get
            {
                return _customerNumber;
            }

            set
            {
                _customerNumber = value;
            }
        }

        [JsonProperty("portfolioNo")]
        public string PortfolioNumber
        {
            get
            {
                return _portfolioNumber;
            }

            set
            {
                _portfolioNumber = value;
            }
        }

        /// <summary>
        /// A separate identifier from OrderRefrenceNumber, taken from the "exchOrderRefNo" key. The
        /// two are never cross-checked.
        /// </summary>
        [JsonProperty("exchOrderRefNo")]
        public string ExchangeOrderNumber
        {
            get
            {
                return _exchangeOrderNumber;
            }

            set
            {
                _exchangeOrderNumber = value;
            }
        }

        [JsonProperty("orderDateTime")]
        public string OrderDate
        {
            get
            {
                return _orderDate;
            }

            set
            {
                _orderDate = value;
            }
        }

        [JsonProperty("orderSide")]
        public string Side
        {
            get
            {
                return _side;
            }

            set
            {
                _side = value;
            }
        }

        /// <summary>
        /// The JSON calls this "instrument". Only the attribute links that key to Symbol.
        /// </summary>
        [JsonProperty("instrument")]
        public string Symbol
        {
            get
            {
                return _symbol;
            }

            set
            {
                _symbol = value;
            }
        }

        /// <summary>
        /// Binds to an int. A JSON null under this key makes Newtonsoft throw instead of leaving
        /// the value at 0.
        /// </summary>
        [JsonProperty("orderQty")]
        public int Quantity
        {
            get
            {
                return _quantity;
            }

            set
            {
                _quantity = value;
            }
        }

        /// <summary>
        /// The "orderType" key is stored here under the name PriceType. The value is passed through
        /// as text and not mapped to any enum.
        /// </summary>
        [JsonProperty("orderType")]
        public string PriceType
        {
            get
            {
                return _priceType;
            }

            set
            {
                _priceType = value;
            }
        }

        /// <summary>
        /// Prices are held as double, so decimal amounts may carry binary rounding when compared or
        /// summed.
        /// </summary>
        [JsonProperty("orderPrice")]
        public double Price
        {
            get
            {
                return _price;
            }

            set
            {
                _price = value;
            }
        }

        /// <summary>
        /// The "timeInForce" key lands in TimeParameterType as plain text, with no validation of
        /// the allowed values.
        /// </summary>
        [JsonProperty("timeInForce")]
        public string TimeParameterType
        {
            get
            {
                return _timeParameterType;
            }

            set
            {
                _timeParameterType = value;
            }
        }

        /// <summary>
        /// Expiry is text, like the other dates. An empty or absent value is not distinguished from
        /// a real date here.
        /// </summary>
        [JsonProperty("expiryDate")]
        public string ExpiredDate
        {
            get
            {
                return _expiredDate;
            }

            set
            {
                _expiredDate = value;
            }
        }

        [JsonProperty("execInst")]
        public string ExecutionInst
        {
            get
            {
                return _executionInst;
            }

            set
            {
                _executionInst = value;
            }
        }

        [JsonProperty("minQty")]
        public int MinimumQuantity
        {
            get
            {
                return _minimumQuantity;
            }

            set
            {
                _minimumQuantity = value;
            }
        }

        /// <summary>
        /// The "maxFloor" key is exposed as DisclosedQuantity. It is an int, so a missing key reads
        /// as 0.
        /// </summary>
        [JsonProperty("maxFloor")]
        public int DisclosedQuantity
        {
            get
            {
                return _disclosedQuantity;
            }

            set
            {
                _disclosedQuantity = value;
            }
        }

        [JsonProperty("orderOption")]
        public string OrderOption
        {
            get
            {
                return _orderOption;
            }

            set
            {
                _orderOption = value;
            }
        }

        /// <summary>
        /// Total, commission and net value are three independent keys. Nothing here derives the net
        /// figure from the other two, so any mismatch passes through unchanged.
        /// </summary>
        [JsonProperty("totalOrderVal")]
        public double TotalValue
        {
            get
            {
                return _totalValue;
            }

            set
            {
                _totalValue = value;
            }
        }

        [JsonProperty("commission")]
        public double Commission
        {
            get
            {
                return _commission;
            }

            set
            {
                _commission = value;
            }
        }

        [JsonProperty("netOrderVal")]
        public double NetOrderValue
        {
            get
            {
                return _netOrderValue;
            }

            set
            {
                _netOrderValue = value;
            }
        }

        /// <summary>
        /// Filled and pending quantities are read as sent. No check ties their sum to Quantity.
        /// </summary>
        [JsonProperty("fillQty")]
        public int FillQuantity
        {
            get
            {
                return _fillQuantity;
            }

            set
            {
                _fillQuantity = value;
            }
        }

        [JsonProperty("pendingQty")]
        public int PendingQuantity
        {
            get
            {
                return _pendingQuantity;
            }

            set
            {
                _pendingQuantity = value;
            }
        }

        /// <summary>
        /// Not recomputed from ExecutionDetails. It is the server's own average, even if the fills
        /// listed below would give a different one.
        /// </summary>
        [JsonProperty("avgPrice")]
        public double AveragePrice
        {
            get
            {
                return _averagePrice;
            }

            set
            {
                _averagePrice = value;
            }
        }

        /// <summary>
        /// Status code and its description come from separate keys and are not checked against each
        /// other.
        /// </summary>
        [JsonProperty("orderStatus")]
        public string Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }

        [JsonProperty("orderStatusDesc")]
        public string OrderStatusDescription
        {
            get
            {
                return _orderStatusDescription;
            }

            set
            {
                _orderStatusDescription = value;
            }
        }

        /// <summary>
        /// Carries a text flag under "isChangeAllowed". Any truth test on it belongs to the caller.
        /// </summary>
        [JsonProperty("isChangeAllowed")]
        public string IsChangeAllowed
        {
            get
            {
                return _isChangeAllowed;
            }

            set
            {
                _isChangeAllowed = value;
            }
        }

        [JsonProperty("isCancelAllowed")]
        public string IsCancelAllowed
        {
            get
            {
                return _isCancelAllowed;
            }

            set
            {
                _isCancelAllowed = value;
            }
        }

        [JsonProperty("isDeleteAllowed")]
        public string IsDeleteAllowed
        {
            get
            {
                return _isDeleteAllowed;
            }

            set
            {
                _isDeleteAllowed = value;
            }
        }

        [JsonProperty("orderChannel")]
        public string OrderChannel
        {
            get
            {
                return _orderChannel;
            }

            set
            {
                _orderChannel = value;
            }
        }

        [JsonProperty("orderSubChannel")]
        public string OrderSubChannel
        {
            get
            {
                return _orderSubChannel;
            }

            set
            {
                _orderSubChannel = value;
            }
        }

        [JsonProperty("exchange")]
        public string Exchange
        {
            get
            {
                return _exchange;
            }

            set
            {
                _exchange = value;
            }
        }

        [JsonProperty("exchangeDesc")]
        public string ExchangeDescription
        {
            get
            {
                return _exchangeDescription;
            }

            set
            {
                _exchangeDescription = value;
            }
        }

        [JsonProperty("broker")]
        public string Broker
        {
            get
            {
                return _broker;
            }

            set
            {
                _broker = value;
            }
        }

        [JsonProperty("lastUpdate")]
        public string LastUpdate
        {
            get
            {
                return _lastUpdate;
            }

            set
            {
                _lastUpdate = value;
            }
        }

        /// <summary>
        /// Bound to "exchangeRate" as a string property, matching its backing field.
        /// </summary>
        [JsonProperty("exchangeRate")]
        public string ExchangeRate
        {
            get
            {
                return _exchangeRate;
            }

            set
            {
                _exchangeRate = value;
            }
        }

        /// <summary>
        /// Transaction and settlement currencies are separate text fields. Nothing here converts
        /// values between them.
        /// </summary>
        [JsonProperty("transCcy")]
        public string TransationCurrency
        {
            get
            {
                return _transationCurrency;
            }

            set
            {
                _transationCurrency = value;
            }
        }

        [JsonProperty("settlementCcy")]
        public string SettlementCurrency
        {
            get
            {
                return _settlementCurrency;
            }

            set
            {
                _settlementCurrency = value;
            }
        }

        [JsonProperty("subMarket")]
        public string SubMarket
        {
            get
            {
                return _subMarket;
            }

            set
            {
                _subMarket = value;
            }
        }

        /// <summary>
        /// Holds the reason text as sent. It is null whenever the reply omits the key.
        /// </summary>
        [JsonProperty("rejectedReason")]
        public string RejectedReason
        {
            get
            {
                return _rejectedReason;
            }

            set
            {
                _rejectedReason = value;
            }
        }

        /// <summary>
        /// The four VAT fields appear at order level here and again per fill in
        /// TalsaTroOrderExecutionDetailsResponse, under the same JSON keys.
        /// </summary>
        [JsonProperty("vatSrcAmount")]
        public double VATSourceAmount
        {
            get
            {
                return _vatSourceAmount;
            }

            set
            {
                _vatSourceAmount = value;
            }
        }

        [JsonProperty("vatAmount")]
        public double VATAmount
        {
            get
            {
                return _vatAmount;
            }

            set
            {
                _vatAmount = value;
            }
        }

        [JsonProperty("vatPercent")]
        public double VATPercentage
        {
            get
            {
                return _vatPercentage;
            }

            set
            {
                _vatPercentage = value;
            }
        }

        [JsonProperty("vatText")]
        public string VATText
        {
            get
            {
                return _vatText;
            }

            set
            {
                _vatText = value;
            }
        }

        /// <summary>
        /// The setter stores the list reference it is given, so later changes made through that
        /// same list object show up here too.
        /// </summary>
        [JsonProperty("executionDetails")]
        public List<TalsaTroOrderExecutionDetailsResponse> ExecutionDetails
        {
            get
            {
                return _executionDetails;
            }

            set
            {
                _executionDetails = value;
            }
        }
    }

    /// <summary>
    /// One fill of an order, deserialized as an element of the parent's "executionDetails" array.
    /// Like the parent, every property is a plain field wrapper.
    /// </summary>
    public class TalsaTroOrderExecutionDetailsResponse
    {
        /// <summary>
        /// The execution ID is held as a double. Very large integer IDs may lose precision when
        /// compared as numbers.
        /// </summary>
        private double _executionID;
        private int _executionVolume;
        private double _exectionPrice;
        private double _commission;
        private string _executionDateTime;
        private string _settlementDate;
        private double _vatSourceAmount;
        private double _vatAmount;
        private double _vatPercentage;
        private string _vatText;

        [JsonProperty("executionID")]
        public double ExecutionID
        {
            get
            {
                return _executionID;
            }

            set
            {
                _executionID = value;
            }
        }

        /// <summary>
        /// Volume for this fill alone. Summing the volumes of all fills is left to callers, since
        /// the parent's FillQuantity is not derived from them.
        /// </summary>
        [JsonProperty("execVol")]
        public int ExecutionVolume
        {
            get
            {
                return _executionVolume;
            }

            set
            {
                _executionVolume = value;
            }
        }

        /// <summary>
        /// Per-fill price as double. The parent's AveragePrice is not calculated from these values.
        /// </summary>
        [JsonProperty("execPrice")]
        public double ExectionPrice
        {
            get
            {
                return _exectionPrice;
            }

            set
            {
                _exectionPrice = value;
            }
        }

        /// <summary>
        /// Uses the same "commission" key as the order level. The two values are bound separately,
        /// and no total is built from the fills.
        /// </summary>
        [JsonProperty("commission")]
        public double Commission
        {
            get
            {
                return _commission;
            }

            set
            {
                _commission = value;
            }
        }

        /// <summary>
        /// Execution time and settlement date stay as unparsed strings, in whatever format the
        /// reply uses.
        /// </summary>
        [JsonProperty("execDateTime")]
        public string ExecutionDateTime
        {
            get
            {
                return _executionDateTime;
            }

            set
            {
                _executionDateTime = value;
            }
        }

        [JsonProperty("settlementDate")]
        public string SettlementDate
        {
            get
            {
                return _settlementDate;
            }

            set
            {
                _settlementDate = value;
            }
        }

        /// <summary>
        /// These per-fill VAT values are independent of the order-level ones. Nothing sums them or
        /// checks them against the parent.
        /// </summary>
        [JsonProperty("vatSrcAmount")]
        public double VATSourceAmount
        {
            get
            {
                return _vatSourceAmount;
            }

            set
            {
                _vatSourceAmount = value;
            }
        }

        [JsonProperty("vatAmount")]
        public double VATAmount
        {
            get
            {
                return _vatAmount;
            }

            set
            {
                _vatAmount = value;
            }
        }

        [JsonProperty("vatPercent")]
        public double VATPercentage
        {
            get
            {
                return _vatPercentage;
            }

            set
            {
                _vatPercentage = value;
            }
        }

        [JsonProperty("vatText")]
        public string VATText
        {
            get
            {
                return _vatText;
            }

            set
            {
                _vatText = value;
            }
        }
    }
}
