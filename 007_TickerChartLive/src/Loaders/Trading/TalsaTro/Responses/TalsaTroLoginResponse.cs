/*
 * Wraps the login reply, whose only field carries the OTP expiry details.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroLoginResponse
    {
        [JsonProperty("otpExpiry")]
        public TalsaTroOtpExpiryTimeResponse OtpExpiry { get; set; }
    }
}
