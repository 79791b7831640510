/*
 * Holds the login reply as Newtonsoft.Json deserializes it, with each property bound to its JSON
 * key by JsonProperty. Nearly every field stays a raw string, so callers must parse numbers, flags
 * and dates themselves.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELLoginResponse
    {
        [JsonProperty(PropertyName = "ReturnCode")]
        public int ReturnCode { get; set; }

        /// <summary>
        /// This is a real JSON boolean, and it stays false when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "ExecuteSecondStep")]
        public bool ExecuteSecondStep { get; set; }

        [JsonProperty(PropertyName = "msg")]
        public string ErrorMessage { get; set; }

        [JsonProperty(PropertyName = "msgDescription")]
        public string ErrorMessageDescription { get; set; }

        [JsonProperty(PropertyName = "MobileNumber")]
        public string MobileNumber { get; set; }

        /// <summary>
        /// The flag is kept as text, not as a bool, so callers must compare the string.
        /// </summary>
        [JsonProperty(PropertyName = "EnablePasswordEncryption")]
        public string EnablePasswordEncryption { get; set; }

        /// <summary>
        /// Exponent and modulus arrive as separate strings, and their encoding is not checked here.
        /// </summary>
        [JsonProperty(PropertyName = "pk_exp")]
        public string RSA_PublicKeyExponent { get; set; }

        [JsonProperty(PropertyName = "pk_mod")]
        public string RSA_PublicKeyModulus { get; set; }

        [JsonProperty(PropertyName = "otpResendTimeout")]
        public string OTPResendTimeout { get; set; }

        [JsonProperty(PropertyName = "TILAExpirationDate")]
        public string TILAExpirationDate { get; set; }
    }
}
