/*
 * Holds a JSON reply that has only a success flag; the flag stays false when the success key is
 * absent.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Community.Analysis.Response
{
    public class AnalysisDeletingCommentFullResponse
    {
        #region Properties

        [JsonProperty("success")]
        public bool Success { get; set; }

        #endregion
    }
}
