/*
 * Json.NET holder for one time activation rule's TimeUtc value, kept as an unparsed string that is
 * null if the key is absent.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
	public class TradeStationAccountOrdersTimeActivationRulesResponse
	{
		private string timeUtc;

		[JsonProperty("TimeUtc")]
		public string TimeUtc {
			get {
				return timeUtc;
			}
			set {
				timeUtc = value;
			}
		}
	}
}
