/*
 * Newtonsoft.Json binding for one calendar day entry: the JSON "Day" string plus a nested object
 * that describes that day's type.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderToModifyInfoCalendarSeqOfDayResponse
    {
        [JsonProperty("TypeOfDay")]
        public CYVIVELOrderToModifyInfoCalendarSeqOfDayTypeOfDayResponse TypeOfDay { get; set; }

        [JsonProperty("Day")]
        public string Day { get; set; }
    }
}
