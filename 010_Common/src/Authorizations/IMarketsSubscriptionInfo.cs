/*
 * Answers whether the market with a given abbreviation has real-time data.
 */
namespace Common.Authorizations
{
	public interface IMarketsSubscriptionInfo
	{
		bool HasRealTimeData(string marketAbrv);
	}
}
