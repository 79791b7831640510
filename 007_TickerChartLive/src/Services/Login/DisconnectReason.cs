/*
 * Disconnect reasons, numbered implicitly 0 to 10, from disconnection by GUID to the manual
 * connect button.
 */
namespace TickerChartLive.Services.Login
{
	public enum DisconnectReason
	{
		DisconnectedByGUID,
		MarketStreamerConnectionLost,
		CYVIVELSessionExpired,
		TalsaTroSessionExpired,
		UnableToGetHistoricalDataFromServer,
		RequestedByUser,
		ReConnect,
		InvalidWorkSpace,
		CreateAccount,
		OfflineMode,
		ManualLoginConnectButton
	}
}
