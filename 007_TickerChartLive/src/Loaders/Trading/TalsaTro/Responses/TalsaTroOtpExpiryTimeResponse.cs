/*
 * Holds the OTP expiry block of the login reply, and its expiry time stays an unparsed string read
 * straight from the JSON.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroOtpExpiryTimeResponse
    {
        [JsonProperty("expiryDateTime")]
        public string ExpiryDateTime { get; set; }
        [JsonProperty("mobileNo")]
        public string MobileNumber { get; set; }
        [JsonProperty("regKey")]
        public string RegKey { get; set; }
    }
}
