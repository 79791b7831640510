/*
 * Inner payload of the add-comment reply; its comment key is read into a single
 * AnalysisCommentResponse.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisAddCommentResponse
    {
        #region Properties

        [JsonProperty("comment")]
        public AnalysisCommentResponse Comment { get; set; }

        #endregion
    }
}
