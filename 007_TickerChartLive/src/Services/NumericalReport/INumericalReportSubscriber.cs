/*
 * Subscriber that names its interval and symbols and receives numerical report messages.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.NumericalReport
{
	public interface INumericalReportSubscriber
	{
		string NumericalReportInterval();
		HashSet<string> NumericalReportSymbols();
		void PushNumericalReportUpdates(NumericalReportMessage message);
	}
}
