/*
 * Holds the day-type details nested under a calendar day. These are market-open and settlement
 * flags, a code and three descriptions, each filled from the JSON key named in its attribute.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderToModifyInfoCalendarSeqOfDayTypeOfDayResponse
    {
        /// <summary>
        /// If the key is missing, the flag keeps the bool default of false.
        /// </summary>
        [JsonProperty("isMarketOpen")]
        public bool IsMarketOpen { get; set; }

        [JsonProperty("description_1")] 
        public string Description1 { get; set; }

        [JsonProperty("description_2")] 
        public string Description2 { get; set; }

        [JsonProperty("description_3")] 
        public string Description3 { get; set; }

        [JsonProperty("isSettlementDay")] 
        public bool IsSettlementDay { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
