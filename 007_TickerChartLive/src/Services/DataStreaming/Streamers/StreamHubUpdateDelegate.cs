/*
 * Update callback signature carrying a topic and its string-to-string data dictionary.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.DataStreaming.Streamers
{
	public delegate void StreamHubUpdateDelegate(string topic, Dictionary<string, string> data);
}
