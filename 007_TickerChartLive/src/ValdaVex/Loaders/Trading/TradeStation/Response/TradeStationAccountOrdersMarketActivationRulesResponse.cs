/*
 * Json.NET data holder for one market activation rule that maps six JSON keys to string properties
 * with no checks. Every value, Price included, is kept as a string, so numeric work needs the
 * caller to parse it, and an absent key leaves null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
	public class TradeStationAccountOrdersMarketActivationRulesResponse
	{
		private string ruleType;

		private string symbol;

		private string predicate;

		private string triggerKey;

		private string price;

		private string logicOperator;

		[JsonProperty("RuleType")]
		public string RuleType {
			get {
				return ruleType;
			}
			set {
				ruleType = value;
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

		[JsonProperty("Predicate")]
		public string Predicate {
			get {
				return predicate;
			}
			set {
				predicate = value;
			}
		}

		[JsonProperty("TriggerKey")]
		public string TriggerKey {
			get {
				return triggerKey;
			}
			set {
				triggerKey = value;
			}
		}

		[JsonProperty("Price")]
		public string Price {
			get {
				return price;
			}
			set {
				price = value;
			}
		}

		/// <summary>
		/// LogicOperator is stored as given, and nothing here combines or evaluates rules.
		/// </summary>
		[JsonProperty("LogicOperator")]
		public string LogicOperator {
			get {
				return logicOperator;
			}
			set {
				logicOperator = value;
			}
		}
	}
}
