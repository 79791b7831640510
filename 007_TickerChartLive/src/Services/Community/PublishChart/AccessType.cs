/*
 * Chart publishing access: Public is explicitly 0 and Private is 1.
 */
namespace TickerChartLive.Services.Community.PublishChart
{
	public enum AccessType
	{
		Public = 0,

		Private = 1
	}
}
