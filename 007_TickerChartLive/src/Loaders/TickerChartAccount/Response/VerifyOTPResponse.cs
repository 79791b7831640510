/*
 * Holds the OTP verification reply. Newtonsoft maps the JSON field success to Success, which stays
 * false when that field is absent.
 */
namespace TickerChartLive.Loaders.TickerChartAccount.Response
{
    using Newtonsoft.Json;

    public class VerifyOTPResponse
    {
        private bool success;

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
    }
}
