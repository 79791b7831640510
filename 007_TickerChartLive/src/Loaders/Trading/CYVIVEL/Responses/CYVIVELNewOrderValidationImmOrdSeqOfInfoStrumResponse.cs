/*
 * Binds the "strumenti" and "infoSegmento" keys of an order validation response to their nested
 * response types.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumResponse
    {
        [JsonProperty("strumenti")]
        public CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumStrumentiResponse Strumenti { get; set; }

        /// <summary>
        /// Reads the "infoSegmento" key, even though the property has a different name.
        /// </summary>
        [JsonProperty("infoSegmento")]
        public CYVIVELNewOrderValidationImmOrdSeqOfInfoStrumInfoSegmentoResponse AllowedToBaChanged { get; set; }
    }
}
