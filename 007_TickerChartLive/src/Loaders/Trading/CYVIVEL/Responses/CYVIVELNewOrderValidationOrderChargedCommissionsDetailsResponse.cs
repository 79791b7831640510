/*
 * Holds the commission amounts of a new-order validation reply, filled in by Newtonsoft.Json from
 * the JSON key named on each property. Every property passes its value straight through to a
 * private backing field. CYVIVELNewOrderValidationOrderChargedCommissionsResponse reaches this
 * object through its commItem key.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderChargedCommissionsDetailsResponse
    {
        #region Properties

        #region Total

        /// <summary>
        /// Non-nullable doubles such as Total keep 0 when their key is absent. A reply without
        /// total therefore reads the same as a total of zero.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("total")]
        public double Total
        {
            get => this.total;
            set => this.total = value;
        }


        private double total;

        #endregion

        #region Min

        /// <summary>
        /// Min and Max are nullable, so an absent or null key stays null rather than 0. Callers can
        /// tell a missing bound from a bound of zero.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("min")]
        public double? Min
        {
            get => this.min;
            set => this.min = value;
        }


        private double? min;

        #endregion

        #region Comm

        [Newtonsoft.Json.JsonProperty("comm")]
        public double Comm
        {
            get => this.comm;
            set => this.comm = value;
        }


        private double comm;

        #endregion

        #region Max

        [Newtonsoft.Json.JsonProperty("max")]
        public double? Max
        {
            get => this.max;
            set => this.max = value;
        }


        private double? max;

        #endregion

        #region RiskComm

        [Newtonsoft.Json.JsonProperty("riskComm")]
        public double RiskComm
        {
            get => this.riskComm;
            set => this.riskComm = value;
        }


        private double riskComm;

        #endregion

        #region RiskCommForRenewal

        /// <summary>
        /// Unlike RiskComm, this property is nullable, so only this one of the pair can report that
        /// no value was sent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("riskCommForRenewal")]
        public double? RiskCommForRenewal
        {
            get => this.riskCommForRenewal;
            set => this.riskCommForRenewal = value;
        }


        private double? riskCommForRenewal;

        #endregion

        #region Fees

        [Newtonsoft.Json.JsonProperty("fees")]
        public double Fees
        {
            get => this.fees;
            set => this.fees = value;
        }


        private double fees;

        #endregion

        #region FixForTrade

        /// <summary>
        /// The attribute key, not the property name, decides which value is bound. Renaming the
        /// property is harmless, but changing fixForTrade would leave it at 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fixForTrade")]
        public double FixForTrade
        {
            get => this.fixForTrade;
            set => this.fixForTrade = value;
        }


        private double fixForTrade;

        #endregion

        #endregion
    }
}
