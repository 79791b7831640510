/*
 * Describes the type of one calendar day: whether the market is open, whether it is a settlement
 * day, a code and three description strings.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrderMrkCalendarCalendarSeqOfDayTypeOfDayResponse
    {
        /// <summary>
        /// Both flags default to false when their keys are absent, which reads the same as an
        /// explicit false.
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
