/*
 * Receives the password encryption setting together with the exponent and modulus of an RSA public
 * key, all read from JSON.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELGetEncryptionKeyResponse
    {
        /// <summary>
        /// A missing key leaves this false.
        /// </summary>
        [JsonProperty("EnablePasswordEncryption")]
        public bool EnablePasswordEncryption { get; set; }
        [JsonProperty("pk_exp")]
        public string RSA_PublicKeyExponent { get; set; }
        [JsonProperty("pk_mod")]
        public string RSA_PublicKeyModulus { get; set; }
    }
}
