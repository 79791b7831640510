/*
 * Callback taking the IntervalInfo of a removed custom interval.
 */
namespace TickerChartLive.Services.ChartIntervals
{
	public interface IChartCustomIntervals
	{
		void CustomIntervalIsRemoved(IntervalInfo intervalInfo);
	}
}
