/*
 * Top-level indicator groups, numbered 0 to 5, ending with None.
 */
namespace TickerChartLive.Services.ChartIndicators
{
	public enum ChartIndicatorCategory
	{
		Favourite,
		MyScripts,
		Technicals,
		Financials,
		Comparisons,
		None
	}
}
