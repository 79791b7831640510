/*
 * Carries a pending cancel or modify request on an order as read from JSON: requested and original
 * price and quantity, account codes, status, a nested RifOrd object and a date.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderDetailsOrderCurrentPendingCancellationModificationResponse
    {
        /// <summary>
        /// The price and quantity request fields are nullable, so keys absent from the JSON leave
        /// them null rather than 0.
        /// </summary>
        [JsonProperty("newPriceReq")] public double? NewLimitPriceRequested { get; set; }

        [JsonProperty("status")] public int Status { get; set; }

        [JsonProperty("oldPriceReq")] public double? OriginalLimitPriceRequested { get; set; }

        [JsonProperty("newQtyReq")] public int? NewOrderQuantityRequested { get; set; }

        [JsonProperty("saBranchCode")] public string SecurityAccountBranchCode { get; set; }

        [JsonProperty("rifOrd")] public CYVIVELOrderDetailsOrderRifOrderResponse RifOrd { get; set; }

        [JsonProperty("oldQtyReq")] public int? OriginalOrderQuantity { get; set; }

        [JsonProperty("saCode")] public string SecurityAccountCode { get; set; }

        [JsonProperty("orderType")] public int OrderType { get; set; }

        [JsonProperty("ssaCode")] public string SecuritySubAccountCode { get; set; }

        [JsonProperty("execQty")] public int ExecutedQuantity { get; set; }

        [JsonProperty("externalCode")] public string ExternalCode { get; set; }

        [JsonProperty("cancDate")] public CYVIVELDateTimeResponse Date { get; set; }

        /// <summary>
        /// Bound to the JSON key "orderVisibility"; the C# name differs from the key, so match
        /// payloads by the key.
        /// </summary>
        [JsonProperty("orderVisibility")] public int ActivateSuspendRequest { get; set; }

        [JsonProperty("message")] public string Message { get; set; }
    }
}
