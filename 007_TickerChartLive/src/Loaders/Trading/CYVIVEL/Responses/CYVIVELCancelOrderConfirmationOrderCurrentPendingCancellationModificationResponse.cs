/*
 * Maps a pending cancellation or modification record of an order, read from JSON by
 * Newtonsoft.Json. It holds requested and original price and quantity, account codes, status and
 * type codes, a nested RifOrd object and a CYVIVELDateTimeResponse for the "cancDate" key. Because
 * the property names differ from the JSON keys, any lookup by JSON name must use the attribute
 * strings.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderCurrentPendingCancellationModificationResponse
    {
        /// <summary>
        /// The old and new price and quantity fields are nullable, so a request that leaves one
        /// unchanged can arrive without that key and read as null, not 0. Example: newQtyReq
        /// missing gives null, while newQtyReq 0 gives 0.
        /// </summary>
        [JsonProperty("newPriceReq")]
        public double? NewLimitPriceRequested { get; set; }
        [JsonProperty("status")]
        public int Status { get; set; }
        [JsonProperty("oldPriceReq")]
        public double? OriginalLimitPriceRequested { get; set; }
        [JsonProperty("newQtyReq")]
        public int? NewOrderQuantityRequested { get; set; }
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }
        [JsonProperty("rifOrd")]
        public CYVIVELCancelOrderConfirmationOrderRifOrderResponse RifOrd { get; set; }
        [JsonProperty("oldQtyReq")]
        public int? OriginalOrderQuantity { get; set; }
        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }
        [JsonProperty("orderType")]
        public int OrderType { get; set; }
        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }
        [JsonProperty("execQty")]
        public int ExecutedQuantity { get; set; }
        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }
        [JsonProperty("cancDate")]
        public CYVIVELDateTimeResponse Date { get; set; }
        /// <summary>
        /// The JSON key here is "orderVisibility", even though the property is named
        /// ActivateSuspendRequest.
        /// </summary>
        [JsonProperty("orderVisibility")]
        public int ActivateSuspendRequest { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
