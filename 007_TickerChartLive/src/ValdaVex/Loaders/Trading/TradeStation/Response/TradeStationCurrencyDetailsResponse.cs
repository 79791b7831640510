/*
 * Json.NET data holder for one currency's balance, margin and profit-and-loss figures, with one
 * property per JSON key named in its JsonProperty attribute. Currency is the only string and every
 * other value is a double. Each property only reads or writes its backing field, so nothing is
 * computed, rounded or checked here. Keys absent from the JSON leave 0 or null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
	public class TradeStationCurrencyDetailsResponse
	{
		/// <summary>
		/// Figures come in pairs with and without Account in the name, such as OpenOrderInitMargin
		/// and AccountOpenOrderInitMargin. Both are stored as received, and neither is derived from
		/// the other.
		/// </summary>
		private double accountOpenOrderInitMargin;

		/// <summary>
		/// The BOD-prefixed fields are held separately from the RealTime ones, and no code here
		/// moves a value from one group to the other.
		/// </summary>
		private double bodAccountCashBalance;

		private double bodAccountOpenTradeEquity;

		private double bodAccountSecurities;

		private double bodCashBalance;

		private double bodOpenTradeEquity;

		private double bodSecurities;

		private double commission;

		private string currency;

		private double openOrderInitMargin;

		private double realTimeAccountCashBalance;

		private double realTimeAccountInitMargin;

		private double realTimeAccountMaintenanceMargin;

		private double realTimeAccountMarginRequirement;

		private double realTimeAccountRealizedProfitLoss;

		private double realTimeAccountUnrealizedProfitLoss;

		private double realTimeCashBalance;

		private double realTimeInitMargin;

		private double realTimeMaintenanceMargin;

		private double realTimeRealizedProfitLoss;

		private double realTimeUnrealizedProfitLoss;

		/// <summary>
		/// The conversion rate is only stored. With RealTimeCashBalance at 100 and a rate of 1.25,
		/// RealTimeAccountCashBalance still reads whatever the JSON sent, not 125, unless a caller
		/// computes it.
		/// </summary>
		private double toAccountConversionRate;

		/// <summary>
		/// Today's unrealized figure is a separate key from RealTimeUnrealizedProfitLoss and is not
		/// summed or compared with it here.
		/// </summary>
		private double todayRealTimeUnrealizedProfitLoss;

		[JsonProperty("AccountOpenOrderInitMargin")]
		public double AccountOpenOrderInitMargin {
			get {
				return accountOpenOrderInitMargin;
			}
			set {
				accountOpenOrderInitMargin = value;
			}
		}

		/// <summary>
		/// The JSON keys spell the prefix in capitals while the backing fields use camel case, and
		/// only the attribute string has to match the payload.
		/// </summary>
		[JsonProperty("BODAccountCashBalance")]
		public double BODAccountCashBalance {
			get {
				return bodAccountCashBalance;
			}
			set {
				bodAccountCashBalance = value;
			}
		}

		[JsonProperty("BODAccountOpenTradeEquity")]
		public double BODAccountOpenTradeEquity {
			get {
				return bodAccountOpenTradeEquity;
			}
			set {
				bodAccountOpenTradeEquity = value;
			}
		}

		[JsonProperty("BODAccountSecurities")]
		public double BODAccountSecurities {
			get {
				return bodAccountSecurities;
			}
			set {
				bodAccountSecurities = value;
			}
		}

		[JsonProperty("BODCashBalance")]
		public double BODCashBalance {
			get {
				return bodCashBalance;
			}
			set {
				bodCashBalance = value;
			}
		}

		[JsonProperty("BODOpenTradeEquity")]
		public double BODOpenTradeEquity {
			get {
				return bodOpenTradeEquity;
			}
			set {
				bodOpenTradeEquity = value;
			}
		}

		[JsonProperty("BODSecurities")]
		public double BODSecurities {
			get {
				return bodSecurities;
			}
			set {
				bodSecurities = value;
			}
		}

		/// <summary>
		/// Commission, like every double here, cannot take a JSON null. Json.NET raises an error
		/// instead of storing 0.
		/// </summary>
		[JsonProperty("Commission")]
		public double Commission {
			get {
				return commission;
			}
			set {
				commission = value;
			}
		}

		[JsonProperty("Currency")]
		public string Currency {
			get {
				return currency;
			}
			set {
				currency = value;
			}
		}

		[JsonProperty("OpenOrderInitMargin")]
		public double OpenOrderInitMargin {
			get {
				return openOrderInitMargin;
			}
			set {
				openOrderInitMargin = value;
			}
		}

		[JsonProperty("RealTimeAccountCashBalance")]
		public double RealTimeAccountCashBalance {
			get {
				return realTimeAccountCashBalance;
			}
			set {
				realTimeAccountCashBalance = value;
			}
		}

		[JsonProperty("RealTimeAccountInitMargin")]
		public double RealTimeAccountInitMargin {
			get {
				return realTimeAccountInitMargin;
			}
			set {
				realTimeAccountInitMargin = value;
			}
		}

		[JsonProperty("RealTimeAccountMaintenanceMargin")]
		public double RealTimeAccountMaintenanceMargin {
			get {
				return realTimeAccountMaintenanceMargin;
			}
			set {
				realTimeAccountMaintenanceMargin = value;
			}
		}

		/// <summary>
		/// The margin requirement is stored on its own and is not recomputed from the init or
		/// maintenance margin values.
		/// </summary>
		[JsonProperty("RealTimeAccountMarginRequirement")]
		public double RealTimeAccountMarginRequirement {
			get {
				return realTimeAccountMarginRequirement;
			}
			set {
				realTimeAccountMarginRequirement = value;
			}
		}

		/// <summary>
		/// Profit and loss values may be negative, since the double accepts any sign and no range
		/// is enforced.
		/// </summary>
		[JsonProperty("RealTimeAccountRealizedProfitLoss")]
		public double RealTimeAccountRealizedProfitLoss {
			get {
				return realTimeAccountRealizedProfitLoss;
			}
			set {
				realTimeAccountRealizedProfitLoss = value;
			}
		}

		[JsonProperty("RealTimeAccountUnrealizedProfitLoss")]
		public double RealTimeAccountUnrealizedProfitLoss {
			get {
				return realTimeAccountUnrealizedProfitLoss;
			}
			set {
				realTimeAccountUnrealizedProfitLoss = value;
			}
		}

		[JsonProperty("RealTimeCashBalance")]
		public double RealTimeCashBalance {
			get {
				return realTimeCashBalance;
			}
			set {
				realTimeCashBalance = value;
			}
		}

		[JsonProperty("RealTimeInitMargin")]
		public double RealTimeInitMargin {
			get {
				return realTimeInitMargin;
			}
			set {
				realTimeInitMargin = value;
			}
		}

		[JsonProperty("RealTimeMaintenanceMargin")]
		public double RealTimeMaintenanceMargin {
			get {
				return realTimeMaintenanceMargin;
			}
			set {
				realTimeMaintenanceMargin = value;
			}
		}

		[JsonProperty("RealTimeRealizedProfitLoss")]
		public double RealTimeRealizedProfitLoss {
			get {
				return realTimeRealizedProfitLoss;
			}
			set {
				realTimeRealizedProfitLoss = value;
			}
		}

		[JsonProperty("RealTimeUnrealizedProfitLoss")]
		public double RealTimeUnrealizedProfitLoss {
			get {
				return realTimeUnrealizedProfitLoss;
			}
			set {
				realTimeUnrealizedProfitLoss = value;
			}
		}

		[JsonProperty("ToAccountConversionRate")]
		public double ToAccountConversionRate {
			get {
				return toAccountConversionRate;
			}
			set {
				toAccountConversionRate = value;
			}
		}

		/// <summary>
		/// This is the last mapped key. Adding a key means adding a field and a property with its
		/// own JsonProperty attribute, as above.
		/// </summary>
		[JsonProperty("TodayRealTimeUnrealizedProfitLoss")]
		public double TodayRealTimeUnrealizedProfitLoss {
			get {
				return todayRealTimeUnrealizedProfitLoss;
			}
			set {
				todayRealTimeUnrealizedProfitLoss = value;
			}
		}
	}
}
