/*
 * Parameterless callback signature for stream hub heartbeat notifications.
 */
namespace TickerChartLive.Services.DataStreaming.Streamers
{
	public delegate void StreamHubHeartBeatDelegate();
}
