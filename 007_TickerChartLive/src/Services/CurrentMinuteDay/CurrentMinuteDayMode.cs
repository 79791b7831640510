/*
 * Current-period modes: minute, extended minute or day, numbered 0 to 2.
 */
namespace TickerChartLive.Services.CurrentMinuteDay
{
	public enum CurrentMinuteDayMode
	{
		Minute,
		ExtendedMinute,
		Day
	}
}
