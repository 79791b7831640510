/*
 * Explicit values give Empty 0, Viewed 1 and Not_Viewed 2, which is the reverse of declaration
 * order.
 */
namespace TickerChartLive.Services.Announcements
{
	public enum NewsStatus
	{
		Not_Viewed = 2,
		Viewed = 1,

		Empty = 0
	}
}
