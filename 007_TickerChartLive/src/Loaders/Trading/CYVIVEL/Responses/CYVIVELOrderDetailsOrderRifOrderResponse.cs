using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Classe utilizada para mapear objetos do tipo JSON.
    /// </summary>
    public class CYVIVELOrderDetailsOrderRifOrderResponse
    {
        /// <summary>
        /// The JSON key is the Italian "stato", mapped to Status. The value is kept as a string and
        /// not parsed.
        /// </summary>
        private string status;
        /// <summary>
        /// The JSON key is "codEsito", kept under the same name. It is a string and may be null.
        /// </summary>
        private string codEsito;
        /// <summary>
        /// The JSON key is "dataRiferimento", mapped to ReferenceDate. It is null when absent.
        /// </summary>
        private CYVIVELDateTimeResponse referenceDate;
        /// <summary>
        /// The JSON key is "nroRifOrdine", although the property is named GBSOrderNumber. Changing
        /// the attribute string would leave this null on every reply.
        /// </summary>
        private string gbsOrderNumber;
        /// <summary>
        /// The JSON key is "msgEsito". It is kept beside CodEsito and is null when absent.
        /// </summary>
        private string msgEsito;
        /// <summary>
        /// The JSON key is "codBca", kept under the same name.
        /// </summary>
        private string codBca;
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("stato")]
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("codEsito")]
        public string CodEsito
        {
            get
            {
                return this.codEsito;
            }
            set
            {
                this.codEsito = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("dataRiferimento")]
        public CYVIVELDateTimeResponse ReferenceDate
        {
            get
            {
                return this.referenceDate;
            }
            set
            {
                this.referenceDate = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("nroRifOrdine")]
        public string GBSOrderNumber
        {
            get
            {
                return this.gbsOrderNumber;
            }
            set
            {
                this.gbsOrderNumber = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("msgEsito")]
        public string MsgEsito
        {
            get
            {
                return this.msgEsito;
            }
            set
            {
                this.msgEsito = value;
            }
        }
    
        /// <summary>
        /// Representa a propriedade de um objeto JSON.
        /// </summary>
        [JsonProperty("codBca")]
        public string CodBca
        {
            get
            {
                return this.codBca;
            }
            set
            {
                this.codBca = value;
            }
        }
    }
}
