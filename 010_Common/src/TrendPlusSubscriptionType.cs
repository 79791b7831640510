/*
 * Subscription level with Delayed as zero; Previous and Realtime are aliases.
 */
namespace Common
{
	public enum TrendPlusSubscriptionType
	{
		Delayed,
		RealTime,
		Previous = Delayed,
		Realtime = RealTime
	}
}
