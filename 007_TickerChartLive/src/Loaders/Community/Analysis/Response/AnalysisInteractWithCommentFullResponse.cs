/*
 * Holds a JSON reply made of a success flag and a response object that carries a single counter
 * value.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisInteractWithCommentFullResponse
    {
        #region Properties

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("response")]
        public AnalysisInteractWithCommentResponse Data { get; set; }

        #endregion
    }

    public class AnalysisInteractWithCommentResponse
    {
        #region Properties

        /// <summary>
        /// The counter arrives as a string, so it must be parsed before any arithmetic.
        /// </summary>
        [JsonProperty("counter")]
        public string Couter { get; set; }

        #endregion
    }
}
