/*
 * Binds the trade currency of an execution. DecimalNumbers is non-nullable, so it reads 0 when
 * numdecimali is missing.
 */
#region

using Newtonsoft.Json;

#endregion

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELSingleOrderExecutionTradeCurrencyResponse
    {
        [JsonProperty("currCode")]
        public string Code { get; set; }

        [JsonProperty("numdecimali")]
        public int DecimalNumbers { get; set; }

        [JsonProperty("currDesc")]
        public string Description { get; set; }
    }
}
