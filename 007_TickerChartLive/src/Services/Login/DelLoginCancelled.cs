/*
 * Cancellation callback; its flag says whether a login was already in progress.
 */
namespace TickerChartLive.Services.Login
{
	#region Methods
	public delegate void DelLoginCancelled(bool loginAlreadyInProgress);
	#endregion
}
