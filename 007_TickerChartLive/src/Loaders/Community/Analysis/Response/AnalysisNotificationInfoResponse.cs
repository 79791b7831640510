/*
 * Maps one notification entry from JSON, with the related idea nested as an AnalysisInfoResponse.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisNotificationInfoResponse
    {
        [JsonProperty("identifier")] public string Identifier { get; set; }

        [JsonProperty("avatar")] public string Avatar { get; set; }

        [JsonProperty("created")] public string Created { get; set; }

        [JsonProperty("nick_name")] public string NickName { get; set; }

        [JsonProperty("profile_name")] public string ProfileName { get; set; }

        [JsonProperty("user_type")] public string UserType { get; set; }

        [JsonProperty("notification_type")] public string NotificationType { get; set; }

        /// <summary>
        /// Deserialized as a bool, unlike the other fields here, which are kept as raw strings.
        /// </summary>
        [JsonProperty("read")] public bool Read { get; set; }

        [JsonProperty("idea")] public AnalysisInfoResponse AnalysisInfo { get; set; }
    }
}
