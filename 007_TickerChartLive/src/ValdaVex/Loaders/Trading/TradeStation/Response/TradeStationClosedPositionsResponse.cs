/*
 * Json.NET holder for one closed-position entry, with Symbol and Currency as strings and Profit as
 * a double. Profit is 0 when its key is absent, and a JSON null for it raises an error.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
	public class TradeStationClosedPositionsResponse
	{
		private string currency;

		private double profit;

		private string symbol;

		[JsonProperty("Currency")]
		public string Currency {
			get {
				return currency;
			}
			set {
				currency = value;
			}
		}

		[JsonProperty("Profit")]
		public double Profit {
			get {
				return profit;
			}
			set {
				profit = value;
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
	}
}
