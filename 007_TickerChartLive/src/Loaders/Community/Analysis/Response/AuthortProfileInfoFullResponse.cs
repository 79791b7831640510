/*
 * Holds a JSON reply made of a success flag and a response object whose profile key is read into
 * one author profile record.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AuthortProfileInfoFullResponse
    {
        #region Properties

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("response")]
        public AthortProfileResponse Data { get; set; }

        #endregion
    }

    /// <summary>
    /// Intermediate wrapper; Profile stays null when the profile key is absent.
    /// </summary>
    public class AthortProfileResponse
    {
        #region Properties

        [JsonProperty("profile")]
        public AuthorProfileInfoResponse Profile { get; set; }

        #endregion
    }
}
