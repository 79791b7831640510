/*
 * Defines a comment list payload and the per-comment record inside it. Each record carries the
 * author's name, nick name, avatar and user type, the comment text, its creation time as a raw
 * string, a vote count and flag, and a parent identifier. A reply can be tied to its parent by
 * matching its ParentIdentifier against another record's Identifier.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisCommentsResponse
    {
        #region Properties

        /// <summary>
        /// Stays null when the JSON has no comments key, so callers must handle null as well as an
        /// empty array.
        /// </summary>
        [JsonProperty("comments")]
        public AnalysisCommentResponse[] Comments { get; set; }

        #endregion
    }

    public class AnalysisCommentResponse
    {
        #region Properties

        [JsonProperty("avatar")]
        public string AvatarURL { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Kept as the raw JSON string; no date parsing is done here.
        /// </summary>
        [JsonProperty("created")]
        public string CreatedAt { get; set; }

        [JsonProperty("identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// Read straight from the JSON; it is 0 when the level key is absent.
        /// </summary>
        [JsonProperty("level")]
        public int Level { get; set; }

        [JsonProperty("name")]
        public string AuthorName { get; set; }

        /// <summary>
        /// Username or nickname
        /// </summary>
        [JsonProperty("nick_name")]
        public string AuthorNickName { get; set; }

        /// <summary>
        /// Parent comment identifier
        /// </summary>
        [JsonProperty("parent_identifier")]
        public string ParentIdentifier { get; set; }

        /// <summary>
        /// A count, unlike UpVoted below, which is kept as a string.
        /// </summary>
        [JsonProperty("upvotes")]
        public int UpVotes { get; set; }

        /// <summary>
        /// 1 or 0
        /// </summary>
        [JsonProperty("upvoted")]
        public string UpVoted { get; set; }


        /// <summary>
        /// bool
        /// </summary>
        [JsonProperty("deleted")]
        public string IsDeleted { get; set; }

        /// <summary>
        /// "US","PAL"
        /// </summary>
        [JsonProperty("user_type")]
        public string UserType { get; set; }

        #endregion
    }
}
