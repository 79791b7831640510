/*
 * Holds one calendar object: three description strings, an id, a last-day string and an array of
 * day entries, each pairing a day string with its type flags.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrdMrkCalendarCalendarResponse
    {
        [JsonProperty("description_1")]
        public string Description1 { get; set; }
        
        [JsonProperty("description_2")]
        public string Description2 { get; set; }
        
        [JsonProperty("description_3")]
        public string Description3 { get; set; }
        
        /// <summary>
        /// Stays null, not empty, when the seqOfDay key is absent, so check it before iterating.
        /// </summary>
        [JsonProperty("seqOfDay")]
        public CYVIVELNewOrderValidationImmOrderMrkCalendarCalendarSeqOfDayResponse[] SeqOfDay { get; set; }
        
        [JsonProperty("lastDay")]
        public string LastDay { get; set; }
        
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
