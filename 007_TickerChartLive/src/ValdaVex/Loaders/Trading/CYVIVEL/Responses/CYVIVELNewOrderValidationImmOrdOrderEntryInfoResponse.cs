/*
 * Maps order entry limits: min and max, their VSD counterparts as doubles, and the minimum lot as
 * an integer; any absent key deserializes to zero, not null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrdOrderEntryInfoResponse
    {
        [JsonProperty("min")]
        public double Min { get; set; }
        
        [JsonProperty("maxVSD")]
        public double MaxVSD { get; set; }
        
        [JsonProperty("max")]
        public double Max { get; set; }
        
        [JsonProperty("minVSD")]
        public double MinVSD { get; set; }
        
        [JsonProperty("minLot")]
        public int MinimumLot { get; set; }
    }
}
