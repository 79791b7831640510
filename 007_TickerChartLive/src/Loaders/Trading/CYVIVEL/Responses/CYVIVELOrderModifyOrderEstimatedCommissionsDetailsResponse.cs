/*
 * Carries the numeric breakdown of an estimated commission, read from the object under the
 * "commItem" key of the wrapping estimated-commissions type. Six amounts are plain doubles and two
 * are nullable, which changes how missing data shows up; nothing in this class computes Total from
 * the other fields or checks that they agree.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderEstimatedCommissionsDetailsResponse
    {
        /// <summary>
        /// Like the other non-nullable doubles here, a missing key yields 0, while an explicit JSON
        /// null makes Newtonsoft.Json throw during deserialization instead of storing 0.
        /// </summary>
        double _Total;
        double _Min;
        double _Comm;
        double _Max;
        double _RiskComm;
        /// <summary>
        /// Nullable, so an absent or JSON null value stays null rather than collapsing to 0,
        /// letting readers tell no value from a zero amount.
        /// </summary>
        double? _RiskCommForRenewal;
        double _Fees;
        double? _FixForTrade;

        [JsonProperty("total")]
        public double Total
        {
            get { return this._Total; }
            set { this._Total = value; }
        }

        [JsonProperty("min")]
        public double Min
        {
            get { return this._Min; }
            set { this._Min = value; }
        }

        [JsonProperty("comm")]
        public double Comm
        {
            get { return this._Comm; }
            set { this._Comm = value; }
        }

        [JsonProperty("max")]
        public double Max
        {
            get { return this._Max; }
            set { this._Max = value; }
        }

        [JsonProperty("riskComm")]
        public double RiskComm
        {
            get { return this._RiskComm; }
            set { this._RiskComm = value; }
        }

        [JsonProperty("riskCommForRenewal")]
        public double? RiskCommForRenewal
        {
            get { return this._RiskCommForRenewal; }
            set { this._RiskCommForRenewal = value; }
        }

        [JsonProperty("fees")]
        public double Fees
        {
            get { return this._Fees; }
            set { this._Fees = value; }
        }

        /// <summary>
        /// Nullable for the same reason as RiskCommForRenewal; 0 and null remain distinct after
        /// deserialization.
        /// </summary>
        [JsonProperty("fixForTrade")]
        public double? FixForTrade
        {
            get { return this._FixForTrade; }
            set { this._FixForTrade = value; }
        }
    }
}
