/*
 * Decides whether a TradeStation cancel-order response counts as success by overriding the base
 * request's check.
 */
namespace TickerChartLive.Loaders.Trading.TradeStation {
	using global::Common;
	using Newtonsoft.Json;
	using Response;


	public class TradeStationCancelOrderHttpDataRequest : TradeStationHttpDataRequest<TradeStationCancelOrderResponse> {
		protected override bool VerifyIsSuccess(TradeStationCancelOrderResponse response) {
			if (response == null)
				return false;

			// A null status fails; otherwise the lowercased status must equal the fixed literal.
			if (response.OrderStatus == null || response.OrderStatus.ToLower() != "tE1kD1vbBG8ac9TE1kD1vbBG8BTE1kD1vbBG8R") return false;

			return true;
		}
	}
}
