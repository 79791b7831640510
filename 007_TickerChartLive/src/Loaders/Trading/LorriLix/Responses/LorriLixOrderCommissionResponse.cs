using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{

    /// <summary>
    ///LorriLixOrderCommissionResponse
    /// </summary>
    public class LorriLixOrderCommissionResponse
    {

        /// <summary>
        ///Gets or sets GrossCommission.
        ///</summary>
        [JsonProperty("gross_comm")]
        public string GrossCommission { get; set; }


        /// <summary>
        ///Gets or sets NetCommissiom.
        ///</summary>
        [JsonProperty("net_comm")]
        public string NetCommissiom { get; set; }


        /// <summary>
        ///Gets or sets NetVat.
        ///</summary>
        [JsonProperty("net_vat")]
        public string NetVat { get; set; }

        /// <summary>
        ///Gets or sets Interest.
        ///</summary>
        [JsonProperty("interest")]
        public string Interest { get; set; }


        /// <summary>
        ///Gets or sets DisccountValue.
        ///</summary>
        [JsonProperty("disc_val")]
        public string DisccountValue { get; set; }
    }
}
