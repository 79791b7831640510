using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Classe utilizada para mapear objetos do tipo JSON.
    /// </summary>
    public class CYVIVELOrderDetailsOrderCanellationTypeResponse
    {
        /// <summary>
        /// The JSON key is "value". This is a raw integer code, and 0 when absent.
        /// </summary>
        private int value;
        /// <summary>
        /// The three modify flags each default to false when missing. A reply without them reports
        /// no modification as allowed.
        /// </summary>
        private bool modifyQuantity;
        private bool modifyPrice;
        private bool modifyExpiry;
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("value")]
        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("modifyQuantity")]
        public bool ModifyQuantity
        {
            get
            {
                return this.modifyQuantity;
            }
            set
            {
                this.modifyQuantity = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("modifyPrice")]
        public bool ModifyPrice
        {
            get
            {
                return this.modifyPrice;
            }
            set
            {
                this.modifyPrice = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("modifyExpiry")]
        public bool ModifyExpiry
        {
            get
            {
                return this.modifyExpiry;
            }
            set
            {
                this.modifyExpiry = value;
            }
        }
    }
}
