using Newtonsoft.Json;
using System;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Holds one pending change or cancellation of an order as the service reports it. Integer
    /// fields default to -1 and price or quantity fields to null, so a field missing from the JSON
    /// can be told apart from a real zero. Newtonsoft.Json leaves these defaults in place when the
    /// key is absent, and null when the JSON value is null for the nullable fields.
    /// </summary>
    public class CYVIVELOrderModifyOrderCurrentPendingCancellationModificationResponse
    {
        /// <summary>
        /// Modified Limit Price (for Limit Orders Only)
        /// </summary>
        [JsonProperty("newPriceReq")]
        public double? NewLimitPriceRequested { get; set; } = null;

        /// <summary>
        /// Current Status of The Order
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; } = -1;

        /// <summary>
        /// Original Limit Price (for Limit Orders Only)
        /// </summary>
        [JsonProperty("oldPriceReq")]
        public double? OriginalLimitPriceRequested { get; set; } = null;

        /// <summary>
        /// Modified Order Quantity
        /// </summary>
        [JsonProperty("newQtyReq")]
        public int? NewOrderQuantityRequested { get; set; } = null;

        /// <summary>
        /// To Specify To Which Security Account Branch Code The Order Is Host On 
        /// </summary>
        [JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }

        /// <summary>
        /// Object that contains order and effect id of the order's Request
        /// </summary>
        [JsonProperty("rifOrd")]
        public CYVIVELOrderModifyOrderRifOrderResponse RifOrd { get; set; }

        /// <summary>
        /// Original Order Quantity
        /// </summary>
        [JsonProperty("oldQtyReq")]
        public int? OriginalOrderQuantity { get; set; } = null;

        /// <summary>
        /// To Specify To Which Security Account The Order Is Host On 
        /// </summary>
        [JsonProperty("saCode")]
        public string SecurityAccountCode { get; set; }

        /// <summary>
        /// Modified Order Type
        /// </summary>
        [JsonProperty("orderType")]
        public int OrderType { get; set; } = -1;

        /// <summary>
        /// To Specify To Which Security Sub Account The Order Is Host On 
        /// </summary>
        [JsonProperty("ssaCode")]
        public string SecuritySubAccountCode { get; set; }

        /// <summary>
        /// Quantity Of Order Partially Executed When Currently Pending
        /// </summary>
        [JsonProperty("execQty")]
        public int ExecutedQuantity { get; set; } = -1;

        /// <summary>
        /// External Code On The Order
        /// </summary>
        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }

        /// <summary>
        /// Date Of Order Modification/Cancellation
        /// </summary>
        [JsonProperty("cancDate")]
        public CYVIVELDateTimeResponse Date { get; set; }

        /// <summary>
        /// Bolean To Activate/Suspend The Order
        /// </summary>
        [JsonProperty("orderVisibility")]
        public int ActivateSuspendRequest { get; set; } = -1;

        /// <summary>
        /// Message
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
