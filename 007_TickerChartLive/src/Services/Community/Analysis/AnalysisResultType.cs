/*
 * Result kinds: a single idea, 0, or idea updates, 1.
 */
namespace TickerChartLive.Services.Community.Analysis
{
	public enum AnalysisResultType
	{
		Idea = 0,
		IdeaUpdates = 1
	}
}
