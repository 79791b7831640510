/*
 * Binds the settlement currency of an execution, using the same three keys and types as the trade
 * currency type.
 */
#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELSingleOrderExecutionSettlementCurrencyResponse
    {
        [JsonProperty("currCode")]
        public string Code { get; set; }

        [JsonProperty("numdecimali")]
        public int DecimalNumbers { get; set; }

        [JsonProperty("currDesc")]
        public string Description { get; set; }
    }
}
