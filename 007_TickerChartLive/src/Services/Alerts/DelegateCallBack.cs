/*
 * Callback signature receiving a loader response whose payload is a bool.
 */
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Services.Alerts
{
	#region Methods
	public delegate void DelegateCallBack(LoaderResponse<bool> response);
	#endregion
}
