/*
 * Holds the send-OTP reply. Newtonsoft fills Success, Token, TrailsCount and ResendTimeout from
 * the JSON fields success, token, count and resend_timeout. The attribute strings, not the
 * property names, decide the mapping, so changing a string breaks it.
 */
namespace TickerChartLive.Loaders.TickerChartAccount.Response
{
    using Newtonsoft.Json;

    public class SendOTPResponse
    {
        private bool success;

        /// <summary>
        /// The loader copies this into its own state after every successful send and sends it back
        /// with resends, verifies, AddUser and ChangePassword. A reply without a token field leaves
        /// it null.
        /// </summary>
        private string token;

        private int trailsCount;

        private int resendTimeout;

        [JsonProperty("success")]
        public bool Success
        {
            get
            {
                return this.success;
            }
            set
            {
                this.success = value;
            }
        }

        [JsonProperty("token")]
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        [JsonProperty("count")]
        public int TrailsCount
        {
            get
            {
                return this.trailsCount;
            }
            set
            {
                this.trailsCount = value;
            }
        }

        [JsonProperty("resend_timeout")]
        public int ResendTimeout
        {
            get
            {
                return this.resendTimeout;
            }
            set
            {
                this.resendTimeout = value;
            }
        }
    }
}
