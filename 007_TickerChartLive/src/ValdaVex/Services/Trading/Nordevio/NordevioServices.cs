/*
 * Defines data carriers for the Nordevio trading service. NordevioNotificationResponse maps an
 * order notification JSON object onto typed properties through Newtonsoft.Json attributes.
 * NordevioServiceResponse wraps the outcome of a call: a success flag, a session-expiry flag and
 * an untyped result. NordevioSymbolInfo pairs two symbol strings. None of the classes holds logic
 * or validation, so values pass through exactly as they are read or set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.Nordevio
{
    /// <summary>
    /// Each property maps one JSON key, and several property names differ from their keys, so go by
    /// the attribute rather than the name. For example, "orderNumber" fills OrderID and "stockID"
    /// fills Symbol. A key that is missing from the payload leaves its field at the type default:
    /// DateTime.MinValue for dates, 0 for numbers and null for strings.
    /// </summary>
    public class NordevioNotificationResponse
    {
        private string id;
        private string feedId;
        private DateTime timeStamp;
        private string exchangeCode;
        private DateTime orderDate;
        private string orderId;
        /// <summary>
        /// This field backs OrderSide, not OrderType; the JSON "orderType" key is stored in
        /// orderExecutionType instead.
        /// </summary>
        private NordevioOrderType orderType;
        private string symbol;
        private string companyEName;
        private string companyAName;
        private NordevioOrderExecutionType orderExecutionType;
        private double price;
        private int exchangeCurrency;
        private double averagePrice;
        private double netDealAmount;
        private NordevioOrderStatusType orderStatus;
        private NordevioOrderLastActionStatusType lastActionStatus;
        private DateTime expiryDate;
        private DateTime createdDate;
        /// <summary>
        /// This is held as a double rather than a DateTime, so "updateTime" gets no date parsing,
        /// unlike the other time fields.
        /// </summary>
        private double updateTime;
        private string portfolioID;
        private int filledQuantity;
        private int dealQuantity;

        [JsonProperty("$id")]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        [JsonProperty("feedId")]
        public string FeedID
        {
            get { return feedId; }
            set { feedId = value; }
        }
        [JsonProperty("timeStamp")]
        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
        [JsonProperty("exchangeCode")]
        public string ExchangeCode
        {
            get { return exchangeCode; }
            set { exchangeCode = value; }
        }
        [JsonProperty("orderDate")]
        public DateTime OrderDate
        {
            get { return orderDate; }
            set { orderDate = value; }
        }
        [JsonProperty("orderNumber")]
        public string OrderID
        {
            get { return orderId; }
            set { orderId = value; }
        }
        /// <summary>
        /// StringEnumConverter matches the JSON string against the enum member names. A string with
        /// no matching member makes deserialization throw, and writing the object back out emits
        /// the member name rather than its number.
        /// </summary>
        [JsonProperty("orderSide")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NordevioOrderType OrderSide
        {
            get { return orderType; }
            set { orderType = value; }
        }
        [JsonProperty("stockID")]
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
        [JsonProperty("tickerDesEng")]
        public string CompanyEName
        {
            get { return companyEName; }
            set { companyEName = value; }
        }
        [JsonProperty("tickerDesNatLan")]
        public string CompanyAName
        {
            get { return companyAName; }
            set { companyAName = value; }
        }
        /// <summary>
        /// The "orderType" key carries the execution type and maps to NordevioOrderExecutionType;
        /// the buy or sell side comes from "orderSide" above.
        /// </summary>
        [JsonProperty("orderType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NordevioOrderExecutionType OrderType
        {
            get { return orderExecutionType; }
            set { orderExecutionType = value; }
        }
        [JsonProperty("price")]
        public double Price
        {
            get { return price; }
            set { price = value; }
        }
        /// <summary>
        /// The currency is kept as the raw integer from the payload, not as a currency string.
        /// </summary>
        [JsonProperty("exchangeCurrency")]
        public int ExchangeCurrency
        {
            get { return exchangeCurrency; }
            set { exchangeCurrency = value; }
        }
        [JsonProperty("averagePrice")]
        public double AveragePrice
        {
            get { return averagePrice; }
            set { averagePrice = value; }
        }
        [JsonProperty("netDealAmt")]
        public double NetDealAmount
        {
            get { return netDealAmount; }
            set { netDealAmount = value; }
        }
        [JsonProperty("orderStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NordevioOrderStatusType OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }
        [JsonProperty("lastActionStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NordevioOrderLastActionStatusType LastActionStatus
        {
            get { return lastActionStatus; }
            set { lastActionStatus = value; }
        }

        [JsonProperty("expiryDate")]        
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; }
        }

        [JsonProperty("createdDate")]        
        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        [JsonProperty("updateTime")]        
        public double UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }

        [JsonProperty("portfolioID")]        
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [JsonProperty("filledQuantity")]        
        public int FilledQuantity
        {
            get { return filledQuantity; }
            set { filledQuantity = value; }
        }

        [JsonProperty("dealQuantity")]        
        public int DealQuantity
        {
            get { return dealQuantity; }
            set { dealQuantity = value; }
        }
    }
    /// <summary>
    /// Outside code cannot change an instance, because the constructor sets all three values and
    /// every setter is private. Result is typed object, so callers must cast it to the type they
    /// expect. The constructor does not relate the two flags, so IsSuccess and Result hold whatever
    /// the creator passed even when IsSessionExpired is true.
    /// </summary>
    public class NordevioServiceResponse
    {
        private bool isSuccess;
        private bool isSessionExpired;
        private object result;
        public NordevioServiceResponse(bool isSuccess, bool isSessionExpired, object result)
        {
            IsSuccess = isSuccess;
            IsSessionExpired = isSessionExpired;
            Result = result;
        }

        public bool IsSuccess
        {
            get { return isSuccess; }
            private set { isSuccess = value; }
        }
        public bool IsSessionExpired
        {
            get { return isSessionExpired; }
            private set { isSessionExpired = value; }
        }
        public object Result
        {
            get { return result; }
            private set { result = value; }
        }
    }
    /// <summary>
    /// This class has no JSON attributes, so Json.NET would use the property names as keys. Note
    /// that TickerchartSymbol is backed by the field calsanorSymbol.
    /// </summary>
    public class NordevioSymbolInfo
    {
        private string calsanorSymbol;
        private string nordevioSymbol;
        public string TickerchartSymbol
        {
            get { return calsanorSymbol; }
            set { calsanorSymbol = value; }
        }
        public string NordevioSymbol
        {
            get { return nordevioSymbol; }
            set { nordevioSymbol = value; }
        }
    }
}
