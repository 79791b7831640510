/*
 * Has the same str and val shape as CYVIVELFaseIxnotiaResponse, read into Name and a double Value.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELMarketTypeResponse
    {
        #region Properties

        [JsonProperty("str")] public string Name { get; set; }

        [JsonProperty("val")] public double Value { get; set; }

        #endregion
    }
}
