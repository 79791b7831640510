/*
 * Reads the verify reply, which may report an error through msg and msgDescription. The
 * encryption, public key and OTP keys appear both at the top level and inside the nested
 * pagLoginOK object, so a caller may need to check both.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses;

public class CYVIVELVerifyResponse
{
    [JsonProperty("pagLoginOK")]
    public CYVIVELVerifyPagLoginOkResponse PagLoginOK { get; set; }

    [JsonProperty("msg")]
    public string ErrorMessage { get; set; }

    [JsonProperty("msgDescription")]
    public string ErrorMessageDescription { get; set; }

    [JsonProperty("EnablePasswordEncryption")]
    public string EnablePasswordEncryption { get; set; }

    [JsonProperty("pk_exp")]
    public string RSA_PublicKeyExponent { get; set; }

    [JsonProperty("pk_mod")]
    public string RSA_PublicKeyModulus { get; set; }

    [JsonProperty("otpResendTimeout")]
    public string OTPResendTimeout { get; set; }
}
