/*
 * Subscriber that supplies the details it wants and receives current minute or day update
 * messages.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.CurrentMinuteDay
{
	public interface ICurrentMinuteDaySubscriber
	{
		List<CurrentMinuteDayDetails> CurrentMinuteDayDetails();
		void PushCurrentMinuteDayUpdates(CurrentMinuteDayMessage updates);
	}
}
