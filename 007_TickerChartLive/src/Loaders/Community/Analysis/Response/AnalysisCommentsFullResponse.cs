/*
 * Holds a JSON reply made of a success flag and a response object whose comments key holds an
 * array of comment records.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisCommentsFullResponse
    {
        #region Properties

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("response")]
        public AnalysisCommentsResponse Data { get; set; }

        #endregion
    }
}
