/*
 * Which indicator point to use: the last one, historical ones, or a specific one.
 */
namespace TickerChartLive.Services.FinancialStatements
{
	public enum SelectedFinancialIndicatorPointParameterType
	{
		Last,
		Historical,
		Specific
	}
}
