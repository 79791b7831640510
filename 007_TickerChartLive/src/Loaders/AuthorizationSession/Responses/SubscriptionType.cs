/*
 * Lists three subscription kinds, numbered implicitly from zero: Plus 0, Free 1, Monthly 2.
 */
namespace TickerChartLive.Loaders.AuthorizationSession.Responses
{
	public enum SubscriptionType
	{
		#region Properties
		Plus,
		Free,
		Monthly
		#endregion
	}
}
