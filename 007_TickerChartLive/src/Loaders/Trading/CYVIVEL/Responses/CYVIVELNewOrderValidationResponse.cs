/*
 * Maps the JSON reply to a new order validation request for Newtonsoft.Json. The root object nests
 * cash account, security account, encryption, dataOggi, propOutOrd and immOrd objects beside two
 * nullable numbers and a referrer string. The file also declares classes for a security account, a
 * cash account and that cash account's currency, and each class binds its own JSON keys.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationResponse
    {
        [JsonProperty(PropertyName = "ca")]
        public CYVIVELNewOrderValidationOrderCashAccountResponse CashAccount { get; set; }

        [JsonProperty(PropertyName = "sa")]
        public CYVIVELNewOrderValidationSecurityAccountCodeResponse SecurityAccount { get; set; }

        [JsonProperty(PropertyName = "encryption")]
        public CYVIVELNewOrderValidationEncryptionResponse Encryption { get; set; }

        [JsonProperty(PropertyName = "dataOggi")]
        public CYVIVELNewOrderValidationDataOggiResponse DataOggi { get; set; }

        [JsonProperty(PropertyName = "propOutOrd")]
        public CYVIVELNewOrderValidationPropOutOrdResponse OrderValidation { get; set; }

        [JsonProperty(PropertyName = "immOrd")]
        public CYVIVELNewOrderValidationImmOrdResponse ImmOrd { get; set; }

        /// <summary>
        /// These are nullable doubles, so a missing or null value stays null and can be told apart
        /// from a real 0.
        /// </summary>
        [JsonProperty(PropertyName = "ctvRateo")]
        public double? CtvRateo { get; set; }

        [JsonProperty(PropertyName = "rateoLordoCPerc")]
        public double? RateoLordoCPerc { get; set; }

        [JsonProperty(PropertyName = "referrer")]
        public string Referrer { get; set; }
    }

    /// <summary>
    /// Bound under the root's sa key, this class keeps all five of its fields as strings.
    /// </summary>
    public class CYVIVELNewOrderValidationSecurityAccountCodeResponse
    {
        [JsonProperty(PropertyName = "saCode")]
        public string SecurityAccountCode { get; set; }

        [JsonProperty(PropertyName = "ssaCode")]
        public string SecuritySubAccountCode { get; set; }

        [JsonProperty(PropertyName = "descIntestSottoDep")]
        public string DescIntestSottoDep { get; set; }

        [JsonProperty(PropertyName = "saBranchCode")]
        public string SecurityAccountBranchCode { get; set; }

        [JsonProperty(PropertyName = "intestSottoDep")]
        public string IntestSottoDep { get; set; }
    }

    /// <summary>
    /// Holds cash account data: branch, code and IBAN as strings, plus a nested currency object.
    /// </summary>
    public class CYVIVELNewOrderValidationCashAccountResponse
    {
        [JsonProperty(PropertyName = "caBranchCode")]
        public string CashAccountBranchCode { get; set; }

        [JsonProperty(PropertyName = "caCode")]
        public string CashAccountCode { get; set; }

        [JsonProperty(PropertyName = "IBAN")]
        public string IBAN { get; set; }

        [JsonProperty(PropertyName = "currency")]
        public CYVIVELNewOrderValidationCashAccountCurrencyResponse Currency { get; set; }
    }

    public class CYVIVELNewOrderValidationCashAccountCurrencyResponse
    {
        [JsonProperty(PropertyName = "currencyCode")]
        public string Code { get; set; }

        /// <summary>
        /// This is an integer count of decimals for the currency, and it stays 0 when the key is
        /// absent.
        /// </summary>
        [JsonProperty(PropertyName = "numdecimali")]
        public int DecimalNumbers { get; set; }

        [JsonProperty(PropertyName = "currencyDesc")]
        public string Description { get; set; }
    }
}
