/*
 * Holds the Newtonsoft.Json binding for an order-details reply. It groups the account codes, the
 * order itself, and arrays of execution and cancel/modify entries under their short JSON keys. Any
 * key absent from the payload leaves its property null.
 */
#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Both arrays may be null rather than empty when their keys are missing, so check them before
    /// looping.
    /// </summary>
    public class CYVIVELOrderDetailsResponse
    {
        /// <summary>
        ///     Security account
        /// </summary>
        [JsonProperty("sa")]
        public CYVIVELOrderDetailsSecurityAccountCodeResponse SecurityAccount { get; set; }

        /// <summary>
        ///     Order Executions
        /// </summary>
        [JsonProperty("execList")]
        public CYVIVELSingleOrderExecutionResponse[] Executions { get; set; }

        /// <summary>
        ///     Cancellation Modification List
        /// </summary>
        [JsonProperty("cancModList")]
        public CYVIVELSingleOrderCancellationModificationResponse[] CancellationModification { get; set; }

        /// <summary>
        ///     Order details
        /// </summary>
        [JsonProperty("order")]
        public CYVIVELOrderDetailsOrderResponse Order { get; set; }
    }
}
