/*
 * Analysis visibility: Public is explicitly 0 and Private is 1.
 */
namespace TickerChartLive.Services.Community.Analysis
{
	public enum AnalysisAccessType
	{
		Public = 0,

		Private = 1
	}
}
