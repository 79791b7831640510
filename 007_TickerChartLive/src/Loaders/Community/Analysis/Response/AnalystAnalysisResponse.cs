/*
 * Holds a JSON reply made of a success flag and a response whose ideas key holds an array of
 * AnalysisInfoResponse, the same record used by the feed stream.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalystAnalysisFullResponse
    {
        #region Properties

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("response")]
        public AnalystAnalysisResponse Data { get; set; }

        #endregion
    }

    public class AnalystAnalysisResponse
    {
        #region Properties

        /// <summary>
        /// Null when the ideas key is absent.
        /// </summary>
        [JsonProperty("ideas")]
        public AnalysisInfoResponse[] Analysis { get; set; }

        #endregion
    }
}
