using Newtonsoft.Json;

namespace ValdaVex.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Market calendar with the day limit read from maxGGScadenza.
    /// </summary>
    public class CYVIVELNewOrderValidationImmOrdMrkCalendarResponse
    {
        [JsonProperty("maxGGScadenza")]
        public int MaxGGScadenza { get; set; }
        
        [JsonProperty("calendar")]
        public CYVIVELNewOrderValidationImmOrdMrkCalendarCalendarResponse Calendar { get; set; }
    }
}
