/*
 * Carries an order's commission breakdown as doubles read from JSON; Min, Max and
 * RiskCommForRenewal are nullable, so an absent or null key stays null, while the other fields
 * fall back to zero.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses;

public class CYVIVELOrderToModifyInfoOrderChargedCommissionsDetailsResponse
{
    [JsonProperty("total")]
    public double Total { get; set; }

    [JsonProperty("min")]
    public double? Min { get; set; }

    [JsonProperty("comm")]
    public double Comm { get; set; }

    [JsonProperty("max")]
    public double? Max { get; set; }

    [JsonProperty("riskComm")]
    public double RiskComm { get; set; }

    [JsonProperty("riskCommForRenewal")]
    public double? RiskCommForRenewal { get; set; }

    [JsonProperty("fees")]
    public double Fees { get; set; }

    [JsonProperty("fixForTrade")]
    public double FixForTrade { get; set; }
}
