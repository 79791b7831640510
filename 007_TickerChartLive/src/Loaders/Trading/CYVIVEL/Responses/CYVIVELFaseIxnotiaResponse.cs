/*
 * Maps a JSON object with "str" and "val" keys onto a string Name and a double Value.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELFaseIxnotiaResponse
    {
        #region Properties

        [JsonProperty("str")] public string Name { get; set; }

        [JsonProperty("val")] public double Value { get; set; }

        #endregion
    }
}
