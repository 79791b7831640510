/*
 * Maps an error reply read by Newtonsoft.Json. It holds a nested error-data object, an integer
 * code taken from "__errorCode__", and string fields for an OTP resend timeout, a
 * password-encryption flag and an RSA key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELErrorResponse
    {
        [JsonProperty("__errorData__")]
        public CYVIVELErrorDataResponse ErrorData { get; set; }
        [JsonProperty("otpResendTimeout")]
        public string OTPResendTimeout { get; set; }
        /// <summary>
        /// If "__errorCode__" is absent, ErrorCode is left at 0.
        /// </summary>
        [JsonProperty("__errorCode__")]
        public int ErrorCode { get; set; }
        /// <summary>
        /// The flag is kept as a string, so its text arrives exactly as sent and is never parsed to
        /// bool here.
        /// </summary>
        [JsonProperty("EnablePasswordEncryption")]
        public string EnablePasswordEncryption { get; set; }
        /// <summary>
        /// The exponent and modulus are kept as the raw strings from "pk_exp" and "pk_mod". No key
        /// is built from them in this class.
        /// </summary>
        [JsonProperty("pk_exp")]
        public string RSA_PublicKeyExponent { get; set; }
        [JsonProperty("pk_mod")]
        public string RSA_PublicKeyModulus { get; set; }
    }
}
