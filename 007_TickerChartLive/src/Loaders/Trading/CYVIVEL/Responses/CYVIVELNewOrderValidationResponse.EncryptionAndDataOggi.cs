/*
 * Both classes are plain data holders that Newtonsoft.Json fills from a validation response. Each
 * JsonProperty attribute binds a property to the JSON key it names, so renaming a C# property
 * keeps the wire format, while editing an attribute string changes it.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// All four values are kept as strings, so any numeric or true/false reading of them, such as
    /// the key parts or the timeout, is left to the caller.
    /// </summary>
    public class CYVIVELNewOrderValidationEncryptionResponse
    {
        [JsonProperty("EnablePasswordEncryption")]
        public string EnablePasswordEncryption { get; set; }
        /// <summary>
        /// The keys pk_exp and pk_mod feed the exponent and modulus properties; their text format
        /// is not checked here.
        /// </summary>
        [JsonProperty("pk_exp")]
        public string RSA_PublicKeyExponent { get; set; }
        [JsonProperty("pk_mod")]
        public string RSA_PublicKeyModulus { get; set; }
        [JsonProperty("otpResendTimeout")]
        public string OTPResendTimeout { get; set; }
    }

    public class CYVIVELNewOrderValidationDataOggiResponse
    {
        [JsonProperty("month")]
        public int Month { get; set; }
        [JsonProperty("strumentoBanca")]
        public string StrumentoBanca { get; set; }
        [JsonProperty("scadenza")]
        public CYVIVELDateTimeResponse Scadenza { get; set; }
        [JsonProperty("sottoDeposito")]
        public string SecuritySubAccountCode { get; set; }
        [JsonProperty("operazione")]
        public int Operazione { get; set; }
        [JsonProperty("faseImmis")]
        public int FaseImmis { get; set; }
        [JsonProperty("paramPrz")]
        public int ParamPrz { get; set; }
        [JsonProperty("paramTipoPrezzo")]
        public int ParamTipoPrezzo { get; set; }
        [JsonProperty("codMrk")]
        public string MarketCode { get; set; }
        [JsonProperty("paramTempo")]
        public int ParamTempo { get; set; }
        [JsonProperty("deposito")]
        public string Deposito { get; set; }
        [JsonProperty("paramQta")]
        public int ParamQta { get; set; }
        [JsonProperty("quantita")]
        public int Quantity { get; set; }
        /// <summary>
        /// This and MinimumQuantity are nullable, so a JSON null or a missing key gives null. The
        /// non-nullable int properties fail deserialization on a JSON null and read a missing key
        /// as 0.
        /// </summary>
        [JsonProperty("disclosedVolume")]
        public double? DisclosedVolume { get; set; }
        [JsonProperty("filialeDep")]
        public string FilialeDep { get; set; }
        [JsonProperty("prezzoLimite")]
        public int PrezzoLimite { get; set; }
        [JsonProperty("filialeCC")]
        public string FilialeCC { get; set; }
        [JsonProperty("inizio")]
        public CYVIVELDateTimeResponse Inizio { get; set; }
        [JsonProperty("quantitaMinima")]
        public int? MinimumQuantity { get; set; }
        [JsonProperty("ordByQty")]
        public int OrdByQty { get; set; }
    }
}
