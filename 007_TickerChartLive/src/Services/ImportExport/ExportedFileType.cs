/*
 * Exported item kinds; TS and CC are aliases for TechnicalStrategy, 3, and CustomColumn, 4.
 */
namespace TickerChartLive.Services.ImportExport
{
	public enum ExportedFileType
	{
		ConditionalFormat,
		FreeColumn,
		FinancialColumn,
		TechnicalStrategy,
		CustomColumn,
		Filter,
		TS = TechnicalStrategy,
		CC = CustomColumn
	}
}
