/*
 * Root object for this validation response, combining the entry limits, the market calendar, the
 * pos object, an array of per-instrument entries, the ordine parameters and a referrer string.
 * Some property names differ from their JSON keys, such as mrkCalendar into MarketCalendar and
 * seqOfInfoStrum into SeqOfInfoSecurity.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrdResponse
    {
        [JsonProperty("orderEntryInfo")]
        public CYVIVELNewOrderValidationImmOrdOrderEntryInfoResponse OrderEntryInfo { get; set; }
        
        [JsonProperty("mrkCalendar")]
        public CYVIVELNewOrderValidationImmOrdMrkCalendarResponse MarketCalendar { get; set; }
        
        [JsonProperty("pos")]
        public CYVIVELNewOrderValidationImmOrdPosResponse Pos { get; set; }
        
        [JsonProperty("seqOfInfoStrum")]
        public CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumResponse[] SeqOfInfoSecurity { get; set; }
        
        [JsonProperty("ordineParams")]
        public CYVIVELNewOrderValidationImmOrdOrdineParamsResponse OrdineParams { get; set; }
        
        [JsonProperty("referrer")]
        public string Referrer { get; set; }
    }
}
