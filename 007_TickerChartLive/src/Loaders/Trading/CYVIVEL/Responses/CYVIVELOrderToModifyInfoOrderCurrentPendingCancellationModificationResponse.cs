/*
 * Maps a pending cancellation or modification request on an order from JSON, pairing requested and
 * original price and quantity values that are nullable, so an absent key reads as null rather than
 * zero. Several C# names differ from their keys: cancDate becomes Date and orderVisibility becomes
 * ActivateSuspendRequest. Status, order type and visibility stay raw integers.
 */
using Newtonsoft.Json;
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses;

public class CYVIVELOrderToModifyInfoOrderCurrentPendingCancellationModificationResponse
{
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
    public CYVIVELOrderToModifyInfoOrderRifOrderResponse RifOrd { get; set; }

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

    [JsonProperty("orderVisibility")]
    public int ActivateSuspendRequest { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; }
}
