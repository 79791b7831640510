/*
 * Plain data holder that Newtonsoft.Json fills from the "dvsEmi" object of an instrument in an
 * order validation response; NumDec stays 0 when the key is absent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationImmOrdPosStrumDvsEmiResponse
    {
        [JsonProperty("codDvs")]
        public string CodDvs { get; set; }

        [JsonProperty("descrizione")]
        public CYVIVELNewOrderValidationOrderStrumDvsEmiDescrizioneResponse Description { get; set; }

        [JsonProperty("numDec")]
        public int NumDec { get; set; }
    }
}
