/*
 * Logging callback signature that receives a single status string.
 */
namespace TickerChartLive.Services.DataStreaming.Streamers
{
	public delegate void StreamHubLoggingDelegate(string Status);
}
