/*
 * Financial indicator groups: income, balance, cash flow, statistics, or all.
 */
namespace TickerChartLive.Services.ChartIndicators
{
	public enum ChartFinancialIndicatorCategory
	{
		Income,
		Balance,
		CashFlow,
		Statistics,
		All
	};
}
