/*
 * Holds the login-check data read from pagLoginOK, keeping every value as a string, including the
 * RSA public key exponent and modulus, and exposes the internetId key as GBSCustomerID.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses;

public class CYVIVELVerifyPagLoginOkResponse : object
{
    [JsonProperty("EnablePasswordEncryption")]
    public string EnablePasswordEncryption { get; set; }

    [JsonProperty("pk_exp")]
    public string RSA_PublicKeyExponent { get; set; }

    [JsonProperty("pk_mod")]
    public string RSA_PublicKeyModulus { get; set; }

    [JsonProperty("otpResendTimeout")]
    public string OTPResendTimeout { get; set; }

    [JsonProperty("internetId")]
    public string GBSCustomerID { get; set; }

    [JsonProperty("TILAExpirationDate")]
    public string TILAExpirationDate { get; set; }
}
