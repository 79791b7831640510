/*
 * Technical indicator groups, with All as the last value, 4.
 */
namespace TickerChartLive.Services.ChartIndicators
{
	public enum ChartTechnicalIndicatorCategory
	{
		Bands,
		MovingAverages,
		HistoricalLiquidity,
		VolumeProfile,
		All
	}
}
