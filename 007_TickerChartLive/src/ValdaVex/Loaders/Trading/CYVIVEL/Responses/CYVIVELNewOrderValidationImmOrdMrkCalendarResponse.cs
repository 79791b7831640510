/*
 * Wraps the calendar object with an integer limit read from maxGGScadenza; if that key is absent,
 * the limit is zero and the calendar null.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrdMrkCalendarResponse
    {
        [JsonProperty("maxGGScadenza")]
        public int MaxGGScadenza { get; set; }
        
        [JsonProperty("calendar")]
        public CYVIVELNewOrderValidationImmOrdMrkCalendarCalendarResponse Calendar { get; set; }
    }
}
