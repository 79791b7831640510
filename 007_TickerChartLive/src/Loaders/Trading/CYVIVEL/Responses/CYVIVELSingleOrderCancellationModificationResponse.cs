/*
 * Binds one entry of the cancel/modify list. Nullable numbers stay null when the reply omits them,
 * and the non-nullable ints default to 0.
 */
#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELSingleOrderCancellationModificationResponse
    {
        /// <summary>
        /// This is null, not 0, when the entry carries no price, so check HasValue before using it.
        /// </summary>
        [JsonProperty("newPriceReq")]
        public double? NewLimitPriceRequested { get; set; }

        /// <summary>
        ///     Cancel/modify/validity status
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("cancQty")]
        public int? CancelledQuantity { get; set; }

        [JsonProperty("newQtyReq")]
        public int? NewOrderQuantityRequested { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// This is non-nullable: a missing key gives 0, but a JSON null makes deserialization
        /// throw.
        /// </summary>
        [JsonProperty("orderVisibility")]
        public int OrderVisiblity { get; set; }

        [JsonProperty("disclosedVolume")]
        public int? DisclosedVolume { get; set; }

        /// <summary>
        ///     Date of last cancellation/modification
        /// </summary>
        [JsonProperty("cancDate")]
        public CYVIVELDateTimeResponse Date { get; set; }
    }
}
