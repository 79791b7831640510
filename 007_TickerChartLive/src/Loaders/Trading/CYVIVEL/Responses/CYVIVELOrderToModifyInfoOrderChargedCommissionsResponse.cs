/*
 * Wraps one commission breakdown read from commItem, exposing the integer discriminator key as
 * EstimatedCommissionsType.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses;

public class CYVIVELOrderToModifyInfoOrderChargedCommissionsResponse
{
    [JsonProperty("commItem")]
    public CYVIVELOrderToModifyInfoOrderChargedCommissionsDetailsResponse CommissionsDetails { get; set; }

    [JsonProperty("discriminator")]
    public int EstimatedCommissionsType { get; set; }
}
