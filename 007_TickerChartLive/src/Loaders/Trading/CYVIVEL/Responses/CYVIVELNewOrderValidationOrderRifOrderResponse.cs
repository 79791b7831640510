/*
 * Holds the order reference block found under rifOrd in a pending change reply. Each field is a
 * string or a CYVIVELDateTimeResponse, filled from the JSON key in its attribute and kept as sent.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderRifOrderResponse
    {
        #region Properties

        #region Status

        /// <summary>
        /// This Status is a string from stato, while the pending change class keeps its own Status
        /// as an int. The two cannot be compared directly.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("stato")]
        public string Status
        {
            get => this.status;
            set => this.status = value;
        }


        private string status;

        #endregion

        #region CodEsito

        [Newtonsoft.Json.JsonProperty("codEsito")]
        public string CodEsito
        {
            get => this.codEsito;
            set => this.codEsito = value;
        }


        private string codEsito;

        #endregion

        #region ReferenceDate

        /// <summary>
        /// Null when dataRiferimento is absent or null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dataRiferimento")]
        public CYVIVELDateTimeResponse ReferenceDate
        {
            get => this.referenceDate;
            set => this.referenceDate = value;
        }


        private CYVIVELDateTimeResponse referenceDate;

        #endregion

        #region GBSOrderNumber

        /// <summary>
        /// The order number is kept as a string, so any leading zeros or letters in nroRifOrdine
        /// are preserved.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("nroRifOrdine")]
        public string GBSOrderNumber
        {
            get => this.gbsOrderNumber;
            set => this.gbsOrderNumber = value;
        }


        private string gbsOrderNumber;

        #endregion

        #region MsgEsito

        [Newtonsoft.Json.JsonProperty("msgEsito")]
        public string MsgEsito
        {
            get => this.msgEsito;
            set => this.msgEsito = value;
        }


        private string msgEsito;

        #endregion

        #region CodBca

        /// <summary>
        /// Like the other string fields here, this is null when its key is missing, and no trimming
        /// or validation is applied.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("codBca")]
        public string CodBca
        {
            get => this.codBca;
            set => this.codBca = value;
        }


        private string codBca;

        #endregion

        #endregion
    }
}
