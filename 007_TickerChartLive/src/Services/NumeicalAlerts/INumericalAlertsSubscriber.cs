/*
 * Subscriber that names its markets and interval string and receives numerical alert update
 * messages.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.NumeicalAlerts
{
	public interface INumericalAlertsSubscriber
	{
		HashSet<string> NumericalAlertsMarkets();
		string NumericalAlertsInterval();
		void PushNumericalAlertsUpdates(NumericalAlertsStreamerMessageInfo update);
	}
}
