/*
 * Binds the issue-currency object of an execution: its code, decimal places and description.
 */
#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELSingleOrderExecutionDvsEmissResponse
    {
        [JsonProperty("codDvs")]
        public string Code { get; set; }

        /// <summary>
        /// A missing key yields 0 decimals.
        /// </summary>
        [JsonProperty("numdecimali")]
        public int DecimalNumbers { get; set; }

        [JsonProperty("descrizione")]
        public string Description { get; set; }
    }
}
