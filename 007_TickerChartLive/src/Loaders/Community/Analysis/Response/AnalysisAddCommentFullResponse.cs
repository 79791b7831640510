/*
 * Holds a JSON reply made of a success flag and, under the response key, an object that carries
 * one comment record.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisAddCommentFullResponse
    {
        #region Properties

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("response")]
        public AnalysisAddCommentResponse Data { get; set; }

        #endregion
    }
}
