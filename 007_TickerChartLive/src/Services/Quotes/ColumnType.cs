/*
 * Column origins, numbered 0 to 6, from technical strategy to financial.
 */
namespace TickerChartLive.Services.Quotes
{
	public enum ColumnType
	{
		TechnicalStrategy,
		CustomColumn,
		FreeColumn,
		StaticColumn,
		MarketScopeTechnicalSignals,
		BaseQuote,
		FinancialColumn
	}
}
