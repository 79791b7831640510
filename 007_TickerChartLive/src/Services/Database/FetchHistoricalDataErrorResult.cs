/*
 * Historical fetch outcomes; None is last, so its implicit value is 2.
 */
namespace TickerChartLive.Services.Database
{
	public enum FetchHistoricalDataErrorResult
	{
		NewFlatFilesNeeded,
		CorruptedDataWithReachingMaximumTrails,
		None
	}
}
