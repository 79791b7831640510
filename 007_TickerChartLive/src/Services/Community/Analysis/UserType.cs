/*
 * Analyst is 0; User, Normal and Subscriber all share the value 1.
 */
namespace TickerChartLive.Services.Community.Analysis
{
	public enum UserType
	{
		Analyst,
		User,
		Normal = User,
		Subscriber = User
	}
}
