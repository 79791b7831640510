/*
 * Describes one analysis entry as it arrives in the feed stream and in analyst idea lists, along
 * with the company it refers to. Counts are read as int and flags as bool. Dates, the interval,
 * file paths and links stay as raw strings, and nothing here parses them. CompanyInfo and
 * CompanyID are public fields rather than properties, and Newtonsoft.Json still maps them through
 * their JsonProperty attributes. The company type at the end is used only as the nested company
 * object.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisInfoResponse
    {
        #region Properties

        [JsonProperty("access_type")]   //public,
        public string AccessType { get; set; }
        [JsonProperty("avatar")]
        public string Avatar { get; set; }
        /// <summary>
        /// Nested object that stays null when the JSON has no company key.
        /// </summary>
        [JsonProperty("company")]
        public AnalysisCompanyInfoResponse CompanyInfo;
        /// <summary>
        /// Read from its own key, apart from CompanyInfo.CompanyID, and nothing here keeps the two
        /// equal.
        /// </summary>
        [JsonProperty("company_id")]
        public string CompanyID;

        /// <summary>
        /// Number
        /// </summary>
        [JsonProperty("comments")]
        public int Comments { get; set; }                //	53,
        /// <summary>
        /// date
        /// </summary>
        [JsonProperty("created")]
        public string Created { get; set; }             //	"2017-06-21 02:16",
        /// <summary>
        /// Text
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }
        [JsonProperty("followed")]
        public bool Followed { get; set; }               //	False,
        [JsonProperty("followers")]
        public int Followers { get; set; }               //	2567,
        [JsonProperty("interval_name")]
        public string IntervalName { get; set; }		//	"Day",
        /// <summary>
        /// Kept as a string such as "30", so it must be parsed before any arithmetic.
        /// </summary>
        [JsonProperty("interval_repeat")]
        public string IntervalRepeat { get; set; }      //	"30",
        [JsonProperty("liked")]
        public bool Liked { get; set; }                  //	False,
        [JsonProperty("likes")]
        public int Likes { get; set; }                  //	232,
        /// <summary>
        /// iPhone or iPad
        /// </summary>
        [JsonProperty("mobile_chart_file")]
        public string MobileChartFile { get; set; }   //	""
        /// <summary>
        /// Read from the dot_net_chart_file key and kept apart from MobileChartFile.
        /// </summary>
        [JsonProperty("dot_net_chart_file")]
        public string ChartFileUrl { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("nick_name")]
        public string NickName { get; set; }
        /// <summary>
        /// iPhone, iPad, Web
        /// </summary>
        [JsonProperty("platform")]
        public string Platform { get; set; }     //	"Web",
        [JsonProperty("profile_name")]
        public string ProfileName { get; set; }
        [JsonProperty("thumbnail")]
        public string Thumbnail { get; set; }
        [JsonProperty("thumbnail_full")]
        public string ThumbnailFull { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("user_type")]
        public string UserType { get; set; }            //	"PAL"

        [JsonProperty("video_url")]
        public string VideoUrl { get; set; }
        /// <summary>
        /// Counts are plain ints that default to 0 when their keys are absent.
        /// </summary>
        [JsonProperty("views")]
        public int Views { get; set; }                  //	2323,
        [JsonProperty("result_type")]
        public string ResultType { get; set; }
        [JsonProperty("unread")]
        public bool UnRead { get; set; }               //	true
        #endregion

        #region From Skins
        /// <summary>
        /// Holds ready-made display text that already includes its label, not a bare date.
        /// </summary>
        [JsonProperty("update_text")]
        public string UpdatedText { get; set; } //	"Last Updated: 2017-06-21 02:16"
        #endregion

    }

    /// <summary>
    /// Company reference inside an analysis entry, with English and Arabic names, an id and a
    /// symbol, all kept as strings.
    /// </summary>
    public class AnalysisCompanyInfoResponse
    {
        #region Properties
        [JsonProperty("arabic_name")]
        public string ArabicName { get; set; }

        [JsonProperty("company_id")]
        public string CompanyID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("symbol")]
        public string Symbol { get; set; }
        #endregion
    }

}
