/*
 * Plain data holder that Json.NET fills from one leg object, with one property per JSON key named
 * in its JsonProperty attribute. Each property only reads or writes its private backing field,
 * with no checks, conversion or derived values. Keys missing from the JSON leave the defaults: 0
 * for the double and int fields and null for the strings.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
	public class TradeStationAccountOrdersLegsResponse
	{
		private double ask;

		private string baseSymbol;

		private double bid;

		/// <summary>
		/// Prices are kept as raw doubles. Limit and stop prices also have a separate display
		/// string, and nothing here keeps a number and its string in step, so setting one leaves
		/// the other unchanged.
		/// </summary>
		private double execPrice;

		private int execQuantity;

		/// <summary>
		/// Dates and times in this class are held as strings, and no parsing or time-zone handling
		/// happens here, so callers must parse them.
		/// </summary>
		private string expireDate;

		private int leaves;

		private int legNumber;

		private double limitPrice;

		private string limitPriceDisplay;

		/// <summary>
		/// Month and year are separate ints. An absent key also yields 0, so a 0 here can't be told
		/// apart from a 0 that was actually sent.
		/// </summary>
		private int month;

		private string openOrClose;

		private string orderID;

		private string orderType;

		private double pointValue;

		private double priceUsedForBuyingPower;

		/// <summary>
		/// Side, OpenOrClose, PutOrCall, OrderType and Type are free strings, and no enum or value
		/// check limits what they hold.
		/// </summary>
		private string putOrCall;

		private int quantity;

		private string side;

		private double stopPrice;

		private string stopPriceDisplay;

		private double strikePrice;

		private string symbol;

		private string timeExecuted;

		private string type;

		private int year;

		/// <summary>
		/// The attribute string, not the C# property name, is the JSON key. A property can be
		/// renamed while its attribute text stays the same, and the same pattern holds for every
		/// property below.
		/// </summary>
		[JsonProperty("Ask")]
		public double Ask {
			get {
				return ask;
			}
			set {
				ask = value;
			}
		}

		[JsonProperty("BaseSymbol")]
		public string BaseSymbol {
			get {
				return baseSymbol;
			}
			set {
				baseSymbol = value;
			}
		}

		[JsonProperty("Bid")]
		public double Bid {
			get {
				return bid;
			}
			set {
				bid = value;
			}
		}

		[JsonProperty("ExecPrice")]
		public double ExecPrice {
			get {
				return execPrice;
			}
			set {
				execPrice = value;
			}
		}

		/// <summary>
		/// Value-type properties such as this int cannot hold a JSON null. Json.NET raises an error
		/// for a null here instead of leaving 0.
		/// </summary>
		[JsonProperty("ExecQuantity")]
		public int ExecQuantity {
			get {
				return execQuantity;
			}
			set {
				execQuantity = value;
			}
		}

		[JsonProperty("ExpireDate")]
		public string ExpireDate {
			get {
				return expireDate;
			}
			set {
				expireDate = value;
			}
		}

		[JsonProperty("Leaves")]
		public int Leaves {
			get {
				return leaves;
			}
			set {
				leaves = value;
			}
		}

		[JsonProperty("LegNumber")]
		public int LegNumber {
			get {
				return legNumber;
			}
			set {
				legNumber = value;
			}
		}

		[JsonProperty("LimitPrice")]
		public double LimitPrice {
			get {
				return limitPrice;
			}
			set {
				limitPrice = value;
			}
		}

		[JsonProperty("LimitPriceDisplay")]
		public string LimitPriceDisplay {
			get {
				return limitPriceDisplay;
			}
			set {
				limitPriceDisplay = value;
			}
		}

		[JsonProperty("Month")]
		public int Month {
			get {
				return month;
			}
			set {
				month = value;
			}
		}

		[JsonProperty("OpenOrClose")]
		public string OpenOrClose {
			get {
				return openOrClose;
			}
			set {
				openOrClose = value;
			}
		}

		[JsonProperty("OrderID")]
		public string OrderID {
			get {
				return orderID;
			}
			set {
				orderID = value;
			}
		}

		[JsonProperty("OrderType")]
		public string OrderType {
			get {
				return orderType;
			}
			set {
				orderType = value;
			}
		}

		[JsonProperty("PointValue")]
		public double PointValue {
			get {
				return pointValue;
			}
			set {
				pointValue = value;
			}
		}

		[JsonProperty("PriceUsedForBuyingPower")]
		public double PriceUsedForBuyingPower {
			get {
				return priceUsedForBuyingPower;
			}
			set {
				priceUsedForBuyingPower = value;
			}
		}

		[JsonProperty("PutOrCall")]
		public string PutOrCall {
			get {
				return putOrCall;
			}
			set {
				putOrCall = value;
			}
		}

		[JsonProperty("Quantity")]
		public int Quantity {
			get {
				return quantity;
			}
			set {
				quantity = value;
			}
		}

		[JsonProperty("Side")]
		public string Side {
			get {
				return side;
			}
			set {
				side = value;
			}
		}

		[JsonProperty("StopPrice")]
		public double StopPrice {
			get {
				return stopPrice;
			}
			set {
				stopPrice = value;
			}
		}

		[JsonProperty("StopPriceDisplay")]
		public string StopPriceDisplay {
			get {
				return stopPriceDisplay;
			}
			set {
				stopPriceDisplay = value;
			}
		}

		[JsonProperty("StrikePrice")]
		public double StrikePrice {
			get {
				return strikePrice;
			}
			set {
				strikePrice = value;
			}
		}

		[JsonProperty("Symbol")]
		public string Symbol {
			get {
				return symbol;
			}
			set {
				symbol = value;
			}
		}

		[JsonProperty("TimeExecuted")]
		public string TimeExecuted {
			get {
				return timeExecuted;
			}
			set {
				timeExecuted = value;
			}
		}

		[JsonProperty("Type")]
		public string Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}

		[JsonProperty("Year")]
		public int Year {
			get {
				return year;
			}
			set {
				year = value;
			}
		}
	}
}
