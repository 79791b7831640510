/*
 * Json.NET holder for a trailing stop, with Amount and Percent both kept as unparsed strings.
 * Nothing here requires exactly one of them, and either stays null when its key is absent.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
	public class TradeStationAccountOrdersTrailingStopResponse
	{
		private string amount;

		private string percent;

		[JsonProperty("Amount")]
		public string Amount {
			get {
				return amount;
			}
			set {
				amount = value;
			}
		}

		[JsonProperty("Percent")]
		public string Percent {
			get {
				return percent;
			}
			set {
				percent = value;
			}
		}
	}
}
