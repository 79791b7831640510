/*
 * Holds one order record as the trading service returns it in JSON, so that Json.NET can bind each
 * response key onto a typed property. Every public property carries a JsonProperty attribute that
 * names its wire key. Each property only reads or writes a private backing field, with no
 * conversion, validation or derived values. Timestamps, status codes, permission flags and the
 * exchange rate stay as the raw strings sent, and callers parse them. Quantities bind as int,
 * money amounts as double, and the nested execution list binds element by element into
 * TalsaTroOrderExecutionDetailsResponse.
 */
namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// The class declares no constructor, so Json.NET creates it through the implicit parameterless
    /// one and then assigns each matched key through its setter. Keys absent from the payload leave
    /// their members at the field defaults: null for strings and the list, and zero for the
    /// numbers.
    /// </summary>
    public class TalsaTroOrderResponse
    {
        #region Public Instance Properties
        /// <summary>
        /// The attribute string, not the property name, is what must match the payload key. A C#
        /// property can be renamed without affecting binding, but editing the attribute text stops
        /// the value from binding without any error. The same name is written if an instance is
        /// serialized back to JSON.
        /// </summary>
        [JsonProperty("portfolioNo")]
        public string PortfolioNumber
        {
            #region get

            get { return this.portfolioNo; }
            #endregion

            #region set

            set { this.portfolioNo = value; }
            #endregion
        }

        /// <summary>
        /// This is kept alongside OrderReferenceNumber as a second, separate identifier; both are
        /// opaque text and nothing here relates one to the other.
        /// </summary>
        [JsonProperty("exchOrderRefNo")]
        public string ExchangeOrderReferenceNumber
        {
            #region get

            get { return this.exchOrderRefNo; }
            #endregion

            #region set

            set { this.exchOrderRefNo = value; }
            #endregion
        }

        /// <summary>
        /// The value is kept as the text received, with no date parsing or time zone handling, so
        /// whatever format the server sends reaches callers unchanged.
        /// </summary>
        [JsonProperty("orderDateTime")]
        public string OrderDate
        {
            #region get

            get { return this.orderDateTime; }
            #endregion

            #region set

            set { this.orderDateTime = value; }
            #endregion
        }

        /// <summary>
        /// Side, type and validity arrive as codes in text form and are not mapped to enums, so an
        /// unexpected code is accepted as it is.
        /// </summary>
        [JsonProperty("orderSide")]
        public string OrderSide
        {
            #region get

            get { return this.orderSide; }
            #endregion

            #region set

            set { this.orderSide = value; }
            #endregion
        }

        /// <summary>
        /// The value is bound from the payload key instrument, although it is exposed as Symbol.
        /// </summary>
        [JsonProperty("instrument")]
        public string Symbol
        {
            #region get

            get { return this.instrument; }
            #endregion

            #region set

            set { this.instrument = value; }
            #endregion
        }

        [JsonProperty("orderType")]
        public string OrderType
        {
            #region get

            get { return this.orderType; }
            #endregion

            #region set

            set { this.orderType = value; }
            #endregion
        }

        /// <summary>
        /// The value is bound from timeInForce and passed through as text; nothing here checks it
        /// against OrderExpiryDate.
        /// </summary>
        [JsonProperty("timeInForce")]
        public string OrderTimeParameterType
        {
            #region get

            get { return this.timeInForce; }
            #endregion

            #region set

            set { this.timeInForce = value; }
            #endregion
        }

        /// <summary>
        /// Like OrderDate this stays a string, so a missing expiry is null rather than some default
        /// date.
        /// </summary>
        [JsonProperty("expiryDate")]
        public string OrderExpiryDate
        {
            #region get

            get { return this.expiryDate; }
            #endregion

            #region set

            set { this.expiryDate = value; }
            #endregion
        }

        [JsonProperty("execInst")]
        public string ExecutionInst
        {
            #region get

            get { return this.execInst; }
            #endregion

            #region set

            set { this.execInst = value; }
            #endregion
        }

        [JsonProperty("orderOption")]
        public string OrderOption
        {
            #region get

            get { return this.orderOption; }
            #endregion

            #region set

            set { this.orderOption = value; }
            #endregion
        }

        /// <summary>
        /// OrderStatus carries the code and OrderStatusDescription carries the text. The two are
        /// stored independently and can disagree without any error.
        /// </summary>
        [JsonProperty("orderStatus")]
        public string OrderStatus
        {
            #region get

            get { return this.orderStatus; }
            #endregion

            #region set

            set { this.orderStatus = value; }
            #endregion
        }

        [JsonProperty("orderRefNo")]
        public string OrderReferenceNumber
        {
            #region get

            get { return this.orderRefNo; }
            #endregion

            #region set

            set { this.orderRefNo = value; }
            #endregion
        }

        [JsonProperty("customerNo")]
        public string CustomerNumber
        {
            #region get

            get { return this.customerNo; }
            #endregion

            #region set

            set { this.customerNo = value; }
            #endregion
        }

        /// <summary>
        /// Quantities are non-nullable int. A JSON null here makes Json.NET fail for the whole
        /// object, while a missing key just leaves zero.
        /// </summary>
        [JsonProperty("orderQty")]
        public int Quantity
        {
            #region get

            get { return this.orderQty; }
            #endregion

            #region set

            set { this.orderQty = value; }
            #endregion
        }

        /// <summary>
        /// Nothing here enforces that PendingQuantity plus FillQuantity equals Quantity; each value
        /// is whatever the server reported.
        /// </summary>
        [JsonProperty("pendingQty")]
        public int PendingQuantity
        {
            #region get

            get { return this.pendingQty; }
            #endregion

            #region set

            set { this.pendingQty = value; }
            #endregion
        }

        [JsonProperty("fillQty")]
        public int FillQuantity
        {
            #region get

            get { return this.fillQty; }
            #endregion

            #region set

            set { this.fillQty = value; }
            #endregion
        }

        [JsonProperty("minQty")]
        public int MinimumQuantity
        {
            #region get

            get { return this.minQty; }
            #endregion

            #region set

            set { this.minQty = value; }
            #endregion
        }

        /// <summary>
        /// The value is bound from maxFloor and exposed as DisclosedQuantity. A zero may be a
        /// reported zero or an absent key, and the two cannot be told apart.
        /// </summary>
        [JsonProperty("maxFloor")]
        public int DisclosedQuantity
        {
            #region get

            get { return this.maxFloor; }
            #endregion

            #region set

            set { this.maxFloor = value; }
            #endregion
        }

        /// <summary>
        /// Amounts are stored as received, and NetOrderValue is not recomputed from TotalValue and
        /// Commission, so callers see the server's own figures.
        /// </summary>
        [JsonProperty("totalOrderVal")]
        public double TotalValue
        {
            #region get

            get { return this.totalOrderVal; }
            #endregion

            #region set

            set { this.totalOrderVal = value; }
            #endregion
        }

        [JsonProperty("commission")]
        public double Commission
        {
            #region get

            get { return this.commission; }
            #endregion

            #region set

            set { this.commission = value; }
            #endregion
        }

        [JsonProperty("netOrderVal")]
        public double NetOrderValue
        {
            #region get

            get { return this.netOrderVal; }
            #endregion

            #region set

            set { this.netOrderVal = value; }
            #endregion
        }

        [JsonProperty("avgPrice")]
        public double AveragePrice
        {
            #region get

            get { return this.avgPrice; }
            #endregion

            #region set

            set { this.avgPrice = value; }
            #endregion
        }

        /// <summary>
        /// Unlike the other amounts this one is a string and is not parsed here, so callers must
        /// convert it themselves and choose a culture for the decimal separator.
        /// </summary>
        [JsonProperty("exchangeRate")]
        public string ExchangeRate
        {
            #region get

            get { return this.exchangeRate; }
            #endregion

            #region set

            set { this.exchangeRate = value; }
            #endregion
        }

        /// <summary>
        /// This is a double like the other amounts, so a missing key leaves zero and a JSON null
        /// fails deserialization, just as with the quantities.
        /// </summary>
        [JsonProperty("orderPrice")]
        public double Price
        {
            #region get

            get { return this.orderPrice; }
            #endregion

            #region set

            set { this.orderPrice = value; }
            #endregion
        }

        [JsonProperty("orderStatusDesc")]
        public string OrderStatusDescription
        {
            #region get

            get { return this.orderStatusDesc; }
            #endregion

            #region set

            set { this.orderStatusDesc = value; }
            #endregion
        }

        /// <summary>
        /// The three permission flags are strings, not bool, so each caller decides which text
        /// counts as allowed.
        /// </summary>
        [JsonProperty("isChangeAllowed")]
        public string IsChangeAllowed
        {
            #region get

            get { return this.isChangeAllowed; }
            #endregion

            #region set

            set { this.isChangeAllowed = value; }
            #endregion
        }

        [JsonProperty("isCancelAllowed")]
        public string IsCancelAllowed
        {
            #region get

            get { return this.isCancelAllowed; }
            #endregion

            #region set

            set { this.isCancelAllowed = value; }
            #endregion
        }

        [JsonProperty("isDeleteAllowed")]
        public string IsDeleteAllowed
        {
            #region get

            get { return this.isDeleteAllowed; }
            #endregion

            #region set

            set { this.isDeleteAllowed = value; }
            #endregion
        }

        [JsonProperty("orderChannel")]
        public string OrderChannel
        {
            #region get

            get { return this.orderChannel; }
            #endregion

            #region set

            set { this.orderChannel = value; }
            #endregion
        }

        [JsonProperty("orderSubChannel")]
        public string OrderSubChannel
        {
            #region get

            get { return this.orderSubChannel; }
            #endregion

            #region set

            set { this.orderSubChannel = value; }
            #endregion
        }

        [JsonProperty("exchange")]
        public string Exchange
        {
            #region get

            get { return this.exchange; }
            #endregion

            #region set

            set { this.exchange = value; }
            #endregion
        }

        [JsonProperty("exchangeDesc")]
        public string ExchangeDescription
        {
            #region get

            get { return this.exchangeDesc; }
            #endregion

            #region set

            set { this.exchangeDesc = value; }
            #endregion
        }

        [JsonProperty("broker")]
        public string Broker
        {
            #region get

            get { return this.broker; }
            #endregion

            #region set

            set { this.broker = value; }
            #endregion
        }

        /// <summary>
        /// This is also text, so judging which of two updates is newer needs the caller to parse
        /// the value first.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public string LastUpdate
        {
            #region get

            get { return this.lastUpdate; }
            #endregion

            #region set

            set { this.lastUpdate = value; }
            #endregion
        }

        [JsonProperty("transCcy")]
        public string TransationCurrency
        {
            #region get

            get { return this.transCcy; }
            #endregion

            #region set

            set { this.transCcy = value; }
            #endregion
        }

        [JsonProperty("settlementCcy")]
        public string SettlementCurrency
        {
            #region get

            get { return this.settlementCcy; }
            #endregion

            #region set

            set { this.settlementCcy = value; }
            #endregion
        }

        [JsonProperty("subMarket")]
        public string SubMarket
        {
            #region get

            get { return this.subMarket; }
            #endregion

            #region set

            set { this.subMarket = value; }
            #endregion
        }

        /// <summary>
        /// The field is set only when the payload carries rejectedReason and is otherwise null, so
        /// callers should not assume any text is present for a rejected status.
        /// </summary>
        [JsonProperty("rejectedReason")]
        public string RejectedReason
        {
            #region get

            get { return this.rejectedReason; }
            #endregion

            #region set

            set { this.rejectedReason = value; }
            #endregion
        }

        /// <summary>
        /// Source amount, percentage and VAT amount are three independent doubles, and VATAmount is
        /// not derived from the other two. For example, a source of 100 at 15 percent is never
        /// checked against an amount of 15.
        /// </summary>
        [JsonProperty("vatSrcAmount")]
        public double VATSourceAmount
        {
            #region get

            get { return this.vatSrcAmount; }
            #endregion

            #region set

            set { this.vatSrcAmount = value; }
            #endregion
        }

        [JsonProperty("vatPercent")]
        public double VATPercentage
        {
            #region get

            get { return this.vatPercent; }
            #endregion

            #region set

            set { this.vatPercent = value; }
            #endregion
        }

        [JsonProperty("vatAmount")]
        public double VATAmount
        {
            #region get

            get { return this.vatAmount; }
            #endregion

            #region set

            set { this.vatAmount = value; }
            #endregion
        }

        [JsonProperty("vatText")]
        public string VATText
        {
            #region get

            get { return this.vatText; }
            #endregion

            #region set

            set { this.vatText = value; }
            #endregion
        }

        /// <summary>
        /// Json.NET fills this list only when the key is present. A missing key leaves null and an
        /// empty array gives an empty list, so callers must handle both cases before iterating. The
        /// setter replaces the whole list with the reference it is given.
        /// </summary>
        [JsonProperty("executionDetails")]
        public List<TalsaTroOrderExecutionDetailsResponse> ExecutionDetails
        {
            #region get

            get { return this.executionDetails; }
            #endregion

            #region set

            set { this.executionDetails = value; }
            #endregion
        }
        #endregion

        #region Private Instance Variables
        /// <summary>
        /// The backing fields are private and carry no attributes, so under Json.NET's default
        /// rules they are reached only through the properties above and are not serialized a second
        /// time.
        /// </summary>
        string portfolioNo;

        string exchOrderRefNo;

        string orderDateTime;

        string orderSide;

        string instrument;

        string orderType;

        string timeInForce;

        string expiryDate;

        string execInst;

        string orderOption;

        string orderStatus;

        string orderRefNo;

        string customerNo;

        int orderQty;

        int pendingQty;

        int fillQty;

        int minQty;

        int maxFloor;

        double totalOrderVal;

        double commission;

        double netOrderVal;

        double avgPrice;

        string exchangeRate;

        double orderPrice;

        string orderStatusDesc;

        string isChangeAllowed;

        string isCancelAllowed;

        string isDeleteAllowed;

        string orderChannel;

        string orderSubChannel;

        string exchange;

        string exchangeDesc;

        string broker;

        string lastUpdate;

        string transCcy;

        string settlementCcy;

        string subMarket;

        string rejectedReason;

        double vatSrcAmount;

        double vatPercent;

        double vatAmount;

        string vatText;

        List<TalsaTroOrderExecutionDetailsResponse> executionDetails;
        #endregion
    }
}
