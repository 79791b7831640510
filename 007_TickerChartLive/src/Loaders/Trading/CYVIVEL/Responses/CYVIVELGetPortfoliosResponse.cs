/*
 * Newtonsoft.Json data classes that turn a portfolios reply into a tree of objects: the root holds
 * an array of security accounts, each account holds customer identity fields, its sub-accounts and
 * one margin trading contract item, each sub-account holds cash accounts, and each cash account
 * holds its currency. Every property is a plain get/set over a private field with no checks. The
 * JsonProperty attributes tie each property to its JSON key, so the C# names can differ from the
 * keys. A key missing from the JSON leaves its field at the default: null for strings, objects and
 * arrays, 0 for ints.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    /// <summary>
    /// Root of the reply; a caller walking down to cash accounts must check each array level for
    /// null, since any of them can be absent.
    /// </summary>
    public class CYVIVELGetPortfoliosResponse
    {
        /// <summary>
        /// Stays null when "saList" is absent; an empty JSON array gives an empty array instead.
        /// </summary>
        private CYVIVELSecurityAccountResponse[] saList;

        [JsonProperty(PropertyName = "saList")]
        public CYVIVELSecurityAccountResponse[] SecurityAccountsList
        {
            get { return this.saList; }
            set { this.saList = value; }
        }
    }

    /// <summary>
    /// One security account, combining customer identity, contact, branch and status fields with
    /// the nested sub-account list and margin contract item.
    /// </summary>
    public class CYVIVELSecurityAccountResponse
    {
        private string cicCode;
        private string ecnCode;
        private string emailAddress;
        private string codProfComm;
        private string saCode;
        private string lastname;
        private string csdCode;
        private string saBranchCode;
        private string friendlyName;
        /// <summary>
        /// Each element becomes one sub-account, and the cash accounts are read from inside each of
        /// them.
        /// </summary>
        private CYVIVELSecuritySubAccountResponse[] saSubAccountList;
        /// <summary>
        /// Read from a single JSON object, not an array, so one account carries at most one
        /// contract item.
        /// </summary>
        private CYVIVELMarginTradingContractDetailsResponse mtContractItem;
        private string ninCode;
        private string firstname;
        private string secondname;
        private string thirdname;
        private string fourthname;
        /// <summary>
        /// Status is kept as the raw string from the reply; nothing here maps it to fixed values.
        /// </summary>
        private string saStatus;

        [JsonProperty(PropertyName = "cicCode")]
        public string CustomerIdentificationCode
        {
            get { return this.cicCode; }
            set { this.cicCode = value; }
        }

        [JsonProperty(PropertyName = "ecnCode")]
        public string CustomerECNCode
        {
            get { return this.ecnCode; }
            set { this.ecnCode = value; }
        }

        [JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress
        {
            get { return this.emailAddress; }
            set { this.emailAddress = value; }
        }

        [JsonProperty(PropertyName = "codProfComm")]
        public string CodProfComm
        {
            get { return this.codProfComm; }
            set { this.codProfComm = value; }
        }

        [JsonProperty(PropertyName = "saCode")]
        public string SecurityAccountCode
        {
            get { return this.saCode; }
            set { this.saCode = value; }
        }

        [JsonProperty(PropertyName = "lastname")]
        public string LastName
        {
            get { return this.lastname; }
            set { this.lastname = value; }
        }

        [JsonProperty(PropertyName = "csdCode")]
        public string CSDCode
        {
            get { return this.csdCode; }
            set { this.csdCode = value; }
        }

        [JsonProperty(PropertyName = "saBranchCode")]
        public string SecurityAccountBranchCode
        {
            get { return this.saBranchCode; }
            set { this.saBranchCode = value; }
        }

        [JsonProperty(PropertyName = "friendlyName")]
        public string FriendlyName
        {
            get { return this.friendlyName; }
            set { this.friendlyName = value; }
        }

        /// <summary>
        /// Maps the "saSubAccountList" array, even though the C# property name is singular.
        /// </summary>
        [JsonProperty(PropertyName = "saSubAccountList")]
        public CYVIVELSecuritySubAccountResponse[] SecuritySubAccountResponse
        {
            get { return this.saSubAccountList; }
            set { this.saSubAccountList = value; }
        }

        [JsonProperty(PropertyName = "mtContractItem")]
        public CYVIVELMarginTradingContractDetailsResponse MarginTradingContractDetails
        {
            get { return this.mtContractItem; }
            set { this.mtContractItem = value; }
        }

        [JsonProperty(PropertyName = "ninCode")]
        public string CustomerNINCode
        {
            get { return this.ninCode; }
            set { this.ninCode = value; }
        }

        [JsonProperty(PropertyName = "firstname")]
        public string FirstName
        {
            get { return this.firstname; }
            set { this.firstname = value; }
        }

        [JsonProperty(PropertyName = "secondname")]
        public string SecondName
        {
            get { return this.secondname; }
            set { this.secondname = value; }
        }

        [JsonProperty(PropertyName = "thirdname")]
        public string ThirdName
        {
            get { return this.thirdname; }
            set { this.thirdname = value; }
        }

        [JsonProperty(PropertyName = "fourthname")]
        public string FourthName
        {
            get { return this.fourthname; }
            set { this.fourthname = value; }
        }

        [JsonProperty(PropertyName = "saStatus")]
        public string SecurityAccountStatus
        {
            get { return this.saStatus; }
            set { this.saStatus = value; }
        }
    }

    /// <summary>
    /// Middle level of the tree, between a security account and its cash accounts.
    /// </summary>
    public class CYVIVELSecuritySubAccountResponse
    {
        private string ssaCode;
        private string customerDesc;
        private string customerCode;
        /// <summary>
        /// Null when "caList" is absent, so code that looks up a cash account must check this
        /// first.
        /// </summary>
        private CYVIVELCashAccountResponse[] caList;

        [JsonProperty(PropertyName = "ssaCode")]
        public string SecuritySubAccountCode
        {
            get { return this.ssaCode; }
            set { this.ssaCode = value; }
        }
        [JsonProperty(PropertyName = "customerDesc")]
        public string CustomerDescription
        {
            get { return this.customerDesc; }
            set { this.customerDesc = value; }
        }
        [JsonProperty(PropertyName = "customerCode")]
        public string CustomerCode
        {
            get { return this.customerCode; }
            set { this.customerCode = value; }
        }
        [JsonProperty(PropertyName = "caList")]
        public CYVIVELCashAccountResponse[] CashAccountsList
        {
            get { return this.caList; }
            set { this.caList = value; }
        }
    }

    /// <summary>
    /// Leaf account under a sub-account, carrying bank identifiers and a nested currency object.
    /// </summary>
    public class CYVIVELCashAccountResponse
    {
        private string iban;
        private CYVIVELCurrency currency;
        private string caBranchCode;
        private string caCode;
        private string bankAccountNumber;

        /// <summary>
        /// This key is upper-case, unlike the camel-case keys around it, and the attribute uses
        /// that same spelling.
        /// </summary>
        [JsonProperty(PropertyName = "IBAN")]
        public string IBAN
        {
            get { return this.iban; }
            set { this.iban = value; }
        }
        [JsonProperty(PropertyName = "currency")]
        public CYVIVELCurrency Currency
        {
            get { return this.currency; }
            set { this.currency = value; }
        }
        [JsonProperty(PropertyName = "caBranchCode")]
        public string CashAccountBranchCode
        {
            get { return this.caBranchCode; }
            set { this.caBranchCode = value; }
        }
        [JsonProperty(PropertyName = "caCode")]
        public string CashAccountCode
        {
            get { return this.caCode; }
            set { this.caCode = value; }
        }
        [JsonProperty(PropertyName = "bankAccountNumber")]
        public string BankAccountNumber
        {
            get { return this.bankAccountNumber; }
            set { this.bankAccountNumber = value; }
        }
    }

    /// <summary>
    /// Currency object nested in each cash account.
    /// </summary>
    public class CYVIVELCurrency
    {
        private string currencyCode;
        private string currencyDesc;
        /// <summary>
        /// An int, so a missing "numdecimali" reads as 0 and cannot be told apart from a currency
        /// sent with 0 decimals.
        /// </summary>
        private int numdecimali;

        [JsonProperty(PropertyName = "currencyCode")]
        public string CurrencyCode
        {
            get { return this.currencyCode; }
            set { this.currencyCode = value; }
        }
        [JsonProperty(PropertyName = "currencyDesc")]
        public string CurrencyDescription
        {
            get { return this.currencyDesc; }
            set { this.currencyDesc = value; }
        }
        [JsonProperty(PropertyName = "numdecimali")]
        public int DecimalNumbers
        {
            get { return this.numdecimali; }
            set { this.numdecimali = value; }
        }
    }
}
