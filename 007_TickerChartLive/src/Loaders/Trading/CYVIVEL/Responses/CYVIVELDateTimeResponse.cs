/*
 * Holds a date and time sent by the CYVIVEL service as separate integer parts read from lowercase
 * JSON keys, with IsNull marking an empty value instead of a null object.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses;

public class CYVIVELDateTimeResponse
{
    [JsonProperty("isnull")]
    public bool IsNull { get; set; }

    [JsonProperty("millis")]
    public int Millis { get; set; }

    [JsonProperty("second")]
    public int Second { get; set; }

    [JsonProperty("minute")]
    public int Minute { get; set; }

    [JsonProperty("hour")]
    public int Hour { get; set; }

    [JsonProperty("day")]
    public int Day { get; set; }

    [JsonProperty("month")]
    public int Month { get; set; }

    [JsonProperty("year")]
    public int Year { get; set; }
}
