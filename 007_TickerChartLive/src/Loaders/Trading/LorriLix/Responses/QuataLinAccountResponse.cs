using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    /// <summary>
    /// LorriLixAccountResponse
    /// </summary>
    public class LorriLixAccountResponse
    {
        ///<summary>
        ///Gets or sets AccountNumber.
        ///</summary>
        [JsonProperty("accountNo")]
        public string AccountNumber { get; set; }

        ///<summary>
        ///Gets or sets Currency.
        ///</summary>
        [JsonProperty("currency")]
        public string Currency { get; set; }

        ///<summary>
        ///Gets or sets AccountType.
        ///</summary>
        [JsonProperty("accType")]
        public string AccountType { get; set; }

        ///<summary>
        ///Gets or sets CustName.
        ///</summary>
        [JsonProperty("custName")]
        public string CustName { get; set; }

        ///<summary>
        ///Gets or sets Balance.
        ///</summary>
        [JsonProperty("balance")]
        public string Balance { get; set; }

        ///<summary>
        ///Gets or sets Status.
        ///</summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        ///<summary>
        ///Gets or sets IBAN.
        ///</summary>
        [JsonProperty("iban")]
        public string IBAN { get; set; }

        ///<summary>
        ///Gets or sets Branch.
        ///</summary>
        [JsonProperty("branch")]
        public string Branch { get; set; }

        ///<summary>
        ///Gets or sets Suffix.
        ///</summary>
        [JsonProperty("suffix")]
        public string Suffix { get; set; }

        ///<summary>
        ///Gets or sets CustomerNumber.
        ///</summary>
        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }

        ///<summary>
        ///Gets or sets RawAccountNumber.
        ///</summary>
        [JsonProperty("rawAccNo")]
        public string RawAccountNumber { get; set; }

        ///<summary>
        ///Gets or sets OMNIAccountNumber.
        ///</summary>
        [JsonProperty("omniAccountNo")]
        public object OMNIAccountNumber { get; set; }

        ///<summary>
        ///Gets or sets TransferBalance.
        ///</summary>
        [JsonProperty("transBalance")]
        public string TransferBalance { get; set; }

        ///<summary>
        ///Gets or sets Group.
        ///</summary>
        [JsonProperty("group")]
        public LorriLixAccountGroupResponse Group { get; set; }

        ///<summary>
        ///Gets or sets PortNumber.
        ///</summary>
        [JsonProperty("portNo")]
        public string PortNumber { get; set; }

        ///<summary>
        ///Gets or sets T0.
        ///</summary>
        [JsonProperty("t0")]
        public string T0 { get; set; }

        ///<summary>
        ///Gets or sets T1.
        ///</summary>
        [JsonProperty("t1")]
        public string T1 { get; set; }

        ///<summary>
        ///Gets or sets T2.
        ///</summary>
        [JsonProperty("t2")]
        public string T2 { get; set; }

        ///<summary>
        ///Gets or sets NickName.
        ///</summary>
        [JsonProperty("nickname")]
        public string NickName { get; set; }
    }

    /// <summary>
    /// LorriLixAccountGroupResponse
    /// </summary>
    public class LorriLixAccountGroupResponse
    {
        ///<summary>
        ///Gets or sets ID.
        ///</summary>
        [JsonProperty("id")]
        public string ID { get; set; }

        ///<summary>
        ///Gets or sets English.
        ///</summary>
        [JsonProperty("en")]
        public string English { get; set; }

        ///<summary>
        ///Gets or sets Arabic.
        ///</summary>
        [JsonProperty("ar")]
        public string Arabic { get; set; }
    }

    /// <summary>
    /// LorriLixBaseResponse
    /// </summary>
    public class LorriLixBaseResponse<T>
    {
        ///<summary>
        ///Gets or sets Status.
        ///</summary>
        [JsonProperty("status")]
        public LorriLixStatusInfoResponse Status { get; set; }
        
        ///<summary>
        ///Gets or sets Data.
        ///</summary>
        [JsonProperty("data")]
        public T Data { get; set; }
    }

    ///<summary>
    ///LorriLixStatusInfoResponse.
    ///</summary>
    public class LorriLixStatusInfoResponse
    {
        ///<summary>
        ///Gets or sets ErrorCode.
        ///</summary>
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        ///<summary>
        ///Gets or sets ErrorMessage.
        ///</summary>
        [JsonProperty("errMsg")]
        public LorriLixErrorMessageInfoResponse ErrorMessage { get; set; }
    }

    ///<summary>
    ///LorriLixErrorMessageInfoResponse.
    ///</summary>
    public class LorriLixErrorMessageInfoResponse
    {
        ///<summary>
        ///Gets or sets ArabicMessage.
        ///</summary>
        [JsonProperty("ar")]
        public string ArabicMessage { get; set; }


        ///<summary>
        ///Gets or sets EnglishMessage.
        ///</summary>
        [JsonProperty("en")]
        public string EnglishMessage { get; set; }
    }
}
