/*
 * Maps a JSON reply whose data object holds amount, fees, total, an optional warningMessage and
 * three VAT values, each read by Newtonsoft.Json through its JsonProperty key. The class only
 * stores these values and does no arithmetic on them.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderPreconfirmPlaceUpdateResponse : NordevioLoaderBaseResponse
    {
        // Fields
        private NordevioOrderPreconfirmPlaceUpdateResponseInfo dataField;
        [JsonProperty("data")]
        // Properties
        public NordevioOrderPreconfirmPlaceUpdateResponseInfo data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }
    /// <summary>
    /// Nothing here ties total to amount and fees: for amount 1000 and fees 15, the total is stored
    /// as the reply sends it, whether or not it equals 1015.
    /// </summary>
    public class NordevioOrderPreconfirmPlaceUpdateResponseInfo
    {
        private double amountField;
        private double feesField;
        private double totalField;
        private string warningMessageField;
        private double vatamountField;
        private double vatamountequField;
        private string vatidnoField;
        [JsonProperty("amount")]
        // Properties
        public double amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        [JsonProperty("fees")]
        public double fees
        {
            get
            {
                return this.feesField;
            }
            set
            {
                this.feesField = value;
            }
        }

        [JsonProperty("total")]
        public double total
        {
            get
            {
                return this.totalField;
            }
            set
            {
                this.totalField = value;
            }
        }

        /// <summary>
        /// Null when the reply carries no warning, so a check for null, and not only for empty
        /// text, is needed before showing it.
        /// </summary>
        [JsonProperty("warningMessage")]
        public string warningMessage
        {
            get
            {
                return this.warningMessageField;
            }
            set
            {
                this.warningMessageField = value;
            }
        }

        /// <summary>
        /// These VAT keys are all-lowercase ("vatamount", "vatamountequ", "vatidno"), while the
        /// order-details reply uses camel case; the JsonProperty names follow this reply's
        /// spelling, and when reading Newtonsoft.Json also tries a case-insensitive match.
        /// </summary>
        [JsonProperty("vatamount")]
        public double vatamount
        {
            get
            {
                return this.vatamountField;
            }
            set
            {
                this.vatamountField = value;
            }
        }

        [JsonProperty("vatamountequ")]
        public double vatamountequ
        {
            get
            {
                return this.vatamountequField;
            }
            set
            {
                this.vatamountequField = value;
            }
        }
        [JsonProperty("vatidno")]
        public string vatidno
        {
            get
            {
                return this.vatidnoField;
            }
            set
            {
                this.vatidnoField = value;
            }
        }
    }
}
