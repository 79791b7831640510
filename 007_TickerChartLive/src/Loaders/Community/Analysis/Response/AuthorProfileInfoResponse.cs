/*
 * Maps an author's profile from JSON, with text fields kept as strings and counters read as
 * integers.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AuthorProfileInfoResponse
    {
        [JsonProperty("identifier")] public string Identifier { get; set; }

        [JsonProperty("name")] public string Name { get; set; }

        [JsonProperty("nick_name")] public string NickName { get; set; }

        [JsonProperty("bio")] public string Bio { get; set; }

        [JsonProperty("user_type")] public string UserType { get; set; }

        /// <summary>
        /// Visit and join dates stay as unparsed strings, so callers must parse them themselves.
        /// </summary>
        [JsonProperty("last_visit")] public string LastVisit { get; set; }

        [JsonProperty("join_date")] public string JoinDate { get; set; }

        [JsonProperty("avatar")] public string Avatar { get; set; }

        [JsonProperty("twitter")] public string Twitter { get; set; }

        [JsonProperty("facebook")] public string Facebook { get; set; }

        [JsonProperty("youtube")] public string Youtube { get; set; }

        [JsonProperty("snapchat")] public string Snapchat { get; set; }

        /// <summary>
        /// The JSON key "phone" fills the property named Mobile.
        /// </summary>
        [JsonProperty("phone")] public string Mobile { get; set; }

        [JsonProperty("website")] public string Website { get; set; }

        [JsonProperty("email")] public string Email { get; set; }

        /// <summary>
        /// These counters are integers; a missing key leaves them at zero.
        /// </summary>
        [JsonProperty("views")] public int Views { get; set; }

        [JsonProperty("topics")] public int Topics { get; set; }

        [JsonProperty("likes")] public int Likes { get; set; }

        [JsonProperty("followers")] public int Followers { get; set; }

        [JsonProperty("reputation_points")] public int ReputationPoints { get; set; }

        /// <summary>
        /// Whether the current user follows this author.
        /// </summary>
        [JsonProperty("following")] public bool Following { get; set; }
    }
}
