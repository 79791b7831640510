/*
 * Custom interval units, ascending from minutes 0 to months 4.
 */
namespace TickerChartLive.Services.ChartIntervals
{
	public enum ChartCustomIntervals
	{
		Minutes,
		Hours,
		Days,
		Weeks,
		Months
	}
}
