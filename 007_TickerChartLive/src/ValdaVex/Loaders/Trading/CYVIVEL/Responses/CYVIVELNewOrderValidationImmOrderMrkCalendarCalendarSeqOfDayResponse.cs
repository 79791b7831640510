/*
 * One entry in the calendar's day array: the Day string plus a nested object holding that day's
 * type flags and descriptions.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrderMrkCalendarCalendarSeqOfDayResponse
    {
        [JsonProperty("TypeOfDay")]
        public CYVIVELNewOrderValidationImmOrderMrkCalendarCalendarSeqOfDayTypeOfDayResponse TypeOfDay { get; set; }
        
        [JsonProperty("Day")]
        public string Day { get; set; }
    }
}
