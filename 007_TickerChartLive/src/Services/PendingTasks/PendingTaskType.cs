/*
 * Kinds of pending task, numbered 0 to 9, ending with an unauthorized workspace.
 */
namespace TickerChartLive.Services.PendingTasks
{
	public enum PendingTaskType
	{
		Watchlist,
		TechnicalStrategy,
		FinancialColumn,
		CustomColumn,
		Filter,
		CustomIndicator,
		FreeColumn,
		ConditionalFormat,
		Chart,
		UnAuthorizedWorkSpace
	}
}
