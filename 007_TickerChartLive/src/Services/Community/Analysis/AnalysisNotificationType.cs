/*
 * Notification kinds: three about ideas, 0 to 2, and one about following users, 3.
 */
namespace TickerChartLive.Services.Community.Analysis
{
	public enum AnalysisNotificationType
	{
		IdeaComment = 0,

		IdeaLike = 1,

		IdeaFollow = 2,

		UserFollow = 3
	}
}
