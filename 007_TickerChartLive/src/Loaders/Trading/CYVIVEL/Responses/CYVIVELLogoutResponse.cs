/*
 * Holds the logout reply for Newtonsoft.Json. It reuses the login reply's keys for the return
 * code, messages, encryption flag, RSA key parts and OTP timeout, but it binds msg to Message
 * instead of ErrorMessage.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELLogoutResponse
    {
        [JsonProperty(PropertyName = "ReturnCode")]
        public int ReturnCode { get; set; }

        [JsonProperty(PropertyName = "msg")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "msgDescription")]
        public string MessageDescription { get; set; }

        [JsonProperty(PropertyName = "EnablePasswordEncryption")]
        public string EnablePasswordEncryption { get; set; }

        [JsonProperty(PropertyName = "pk_exp")]
        public string RSA_PublicKeyExponent { get; set; }

        [JsonProperty(PropertyName = "pk_mod")]
        public string RSA_PublicKeyModulus { get; set; }

        [JsonProperty(PropertyName = "otpResendTimeout")]
        public string OTPResendTimeout { get; set; }

        /// <summary>
        /// This is a plain string, and no set of allowed values is enforced on it.
        /// </summary>
        [JsonProperty(PropertyName = "loginType")]
        public string LoginType { get; set; }
    }
}
