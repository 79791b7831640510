/*
 * Sort orders: descending, or ascending while skipping zero and lower values.
 */
namespace TickerChartLive.Services.FinancialStatements
{
	public enum FinancialReportSortingType
	{
		Descending,
		AscendingIgnoringZeroAndLessValues
	}
}
