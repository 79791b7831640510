/*
 * Holds the list of notifications read from the "notifications" key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisNotificationsResponse
    {
        [JsonProperty("notifications")] public AnalysisNotificationInfoResponse[] Notifications { get; set; }
    }
}
