/*
 * Holds a JSON reply made of a success flag and a response object whose stream key holds an array
 * of analysis entries.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisFeedsFullResponse
    {
        #region Properties

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("response")]
        public AnalysisFeedsResponse Data { get; set; }

        #endregion
    }

    public class AnalysisFeedsResponse
    {
        #region Properties

        /// <summary>
        /// Null when the stream key is missing from the JSON.
        /// </summary>
        [JsonProperty("stream")]
        public AnalysisInfoResponse[] Feeds { get; set; }

        #endregion
    }
}
