/*
 * Connection callback signature carrying a single bool flag named Action.
 */
namespace TickerChartLive.Services.DataStreaming.Streamers
{
	public delegate void StreamHubConnectionDelegate(bool Action);
}
