/*
 * Callback signature receiving a loader response whose payload is a string.
 */
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Services.Alerts
{
	#region Methods
	public delegate void DelegateSaveAlertCallBack(LoaderResponse<string> response);
	#endregion
}
