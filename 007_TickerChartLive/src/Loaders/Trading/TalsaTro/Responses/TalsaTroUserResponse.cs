/*
 * Describes the user reply as a tree of plain classes that Json.NET fills using the key in each
 * JsonProperty attribute. The top object holds rcUser, which holds a profile, which holds an array
 * of permission entries. Every leaf value is a string, including counts, dates, times and flags,
 * so callers must parse them themselves. A key missing from the JSON leaves its property null. The
 * C# property names do not always match the keys, so the attribute text decides the mapping.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    /// <summary>
    /// Root of the reply: the whole user record sits under the rcUser key, so TalsaTroUserInfo is
    /// the entry point for every other value.
    /// </summary>
    public class TalsaTroUserResponse
    {
        [JsonProperty("rcUser")]
        public TalsaTroUserInfoResponse TalsaTroUserInfo { get; set; }
    }

    /// <summary>
    /// User record fields, all strings; Profile is the only nested object.
    /// </summary>
    public class TalsaTroUserInfoResponse
    {
        [JsonProperty("userId")]
        public string UserId { get; set; }
        /// <summary>
        /// Kept as text, not a number, so a caller comparing attempt counts must parse it first.
        /// </summary>
        [JsonProperty("numberOfAttempts")]
        public string NumberOfAttempts { get; set; }
        /// <summary>
        /// The date and time of the last login arrive in separate fields, so a full timestamp needs
        /// both.
        /// </summary>
        [JsonProperty("lastLoginDate")]
        public string LastLoginDate { get; set; }
        [JsonProperty("lastLoginTime")]
        public string LastLoginTime { get; set; }
        [JsonProperty("failedLoginDate")]
        public string FailedLoginDate { get; set; }
        [JsonProperty("failedLoginTime")]
        public string FailedLoginTime { get; set; }
        [JsonProperty("customerNIN")]
        public string CustomerNIN { get; set; }
        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }
        [JsonProperty("superUserFlag")]
        public string SuperUserFlag { get; set; }
        [JsonProperty("userAlias")]
        public string UserAlias { get; set; }
        [JsonProperty("superUserID")]
        public string SuperUserID { get; set; }
        [JsonProperty("rcPilotFlag")]
        public string RCPilotFlag { get; set; }
        [JsonProperty("minorFlag")]
        public string MinorFlag { get; set; }
        [JsonProperty("consumerId")]
        public string ConsumerId { get; set; }
        [JsonProperty("language")]
        public string Language { get; set; }
        [JsonProperty("consumerType")]
        public string ConsumerType { get; set; }
        [JsonProperty("profile")]
        public TalsaTroUserProfileResponse Profile { get; set; }
        /// <summary>
        /// The key starts with a digit and cannot be a C# identifier, so this attribute is the only
        /// link between the JSON name and the property.
        /// </summary>
        [JsonProperty("2FAAuthenticated")]
        public string TwoFactorAAuthenticated { get; set; }
    }

    /// <summary>
    /// Profile data nested under profile; it mixes plain strings with three string arrays and one
    /// array of permission objects.
    /// </summary>
    public class TalsaTroUserProfileResponse
    {
        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }
        [JsonProperty("defaultPortfolioNo")]
        public string DefaultPortfolioNumber { get; set; }
        [JsonProperty("bestPrice")]
        public string  BestPrice { get; set; }
        [JsonProperty("marketDepth")]
        public string MarketDepth { get; set; }
        [JsonProperty("premiumPackage")]
        public string PremiumPackage { get; set; }
        [JsonProperty("customerName")]
        public string CustomerName { get; set; }
        [JsonProperty("subscriptionStartDate")]
        public string SubscriptionStartDate { get; set; }
        [JsonProperty("subscriptionEndDate")]
        public string SubscriptionEndDate { get; set; }
        /// <summary>
        /// These two properties take their values from the investmentTandC keys, so trace them by
        /// the key text rather than the property name.
        /// </summary>
        [JsonProperty("investmentTandCStatus")]
        public string InvestmenetAndCStatus { get; set; }
        [JsonProperty("investmentTandCVersion")]
        public string InvestmenttAndCVersion { get; set; }
        [JsonProperty("onlineTandCStatus")]
        public string OnlineTAndCStatus { get; set; }
        [JsonProperty("mfSuitabilityScore")]
        public string MFSuitabilityScore { get; set; }
        [JsonProperty("firstPfCode")]
        public string FirstPortfolioCode { get; set; }
        [JsonProperty("employeeType")]
        public string EmployeeType{ get; set; }
        [JsonProperty("resident")]
        public string Resident { get; set; }
        [JsonProperty("brokServiceAgreementFlag")]
        public string BrokServiceAgreementFlag { get; set; }
        /// <summary>
        /// An array, not a single object, so one reply can carry several permission entries; it
        /// stays null if the key is absent.
        /// </summary>
        [JsonProperty("permissions")]
        public TalsaTroUserProfilePermissionResponse[] Permissions { get; set; }
        [JsonProperty("alertMessage")]
        public string[] AlertMessage { get; set; }
        [JsonProperty("subscriptionDetails")]
        public string[] SubscriptionDetails { get; set; }
        [JsonProperty("pfProductGroupList")]
        public string[] PortfolioProductGroupList { get; set; }
        [JsonProperty("successLoginTime")]
        public string SuccessLoginTime { get; set; }
        [JsonProperty("nomuEligibilityStatus")]
        public string NOMUEligibilityStatus { get; set; }
        [JsonProperty("nomuTANDCFlag")]
        public string NOMUTANDCFlag { get; set; }
        [JsonProperty("custOpenDayCount")]
        public string CustOpenDayCount { get; set; }
        [JsonProperty("birthDate")]
        public string BirthDate { get; set; }
        [JsonProperty("murabahaMarginFlag")]
        public string MurabahaMarginFlag { get; set; }
        [JsonProperty("idExpiryStatus")]
        public string IDExpiryStatus { get; set; }
        [JsonProperty("investmentObjective")]
        public string InvestmentObjective { get; set; }
    }

    /// <summary>
    /// One permission entry. Each allow field is a string, so the caller decides which text means
    /// permitted; nothing here converts it to a bool.
    /// </summary>
    public class TalsaTroUserProfilePermissionResponse
    {
        [JsonProperty("allowTrade")]
        public string AllowTrade { get; set; }
        [JsonProperty("allowBuy")]
        public string AllowBuy { get; set; }
        [JsonProperty("allowSell")]
        public string AllowSell { get; set; }
        [JsonProperty("allowFundTransfer")]
        public string AllowFundTransfer { get; set; }
        [JsonProperty("allowRedemption")]
        public string AllowRedemption { get; set; }
        [JsonProperty("allowSecurityTransfer")]
        public string AllowSecurityTransfer { get; set; }
        [JsonProperty("allowPersonalInfoUpdate")]
        public string AllowPersonalInfoUpdate { get; set; }
        [JsonProperty("allowNotifyRegistration")]
        public string AllowNotifyRegistration { get; set; }
        [JsonProperty("allowPriceSubscription")]
        public string AllowPriceSubscription { get; set; }
    }
}
