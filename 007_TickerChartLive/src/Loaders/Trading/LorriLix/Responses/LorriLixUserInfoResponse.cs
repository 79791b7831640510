/*
 * Declares the shapes that Newtonsoft.Json deserializes LorriLix JSON replies into: user info with
 * a nested two-language name, announcements, login and OTP validation replies, and a config block
 * shared by the last two. Each JsonProperty attribute binds a property to a JSON key whose
 * spelling differs from the C# name. Renaming a property is harmless, but changing an attribute
 * string breaks the mapping. Keys absent from a reply leave properties at their defaults: null for
 * strings and objects, false for bools, 0 for doubles.
 */
using System;
using Newtonsoft.Json;
using TickerChartLive;

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    /// <summary>
    /// Most fields, including dates and flags such as status and delayed, stay raw strings, so
    /// callers parse or compare the text themselves. Only the bool and double properties are
    /// converted to typed values during deserialization.
    /// </summary>
    public class LorriLixUserInfoResponse
    {
        [JsonProperty("sessionId")]
        public string SessionId { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("customerNo")]
        public string CustomerNo { get; set; }

        [JsonProperty("appletKey")]
        public string AppletKey { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("customerIdType")]
        public string CustomerIdType { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("group_type")]
        public string GroupType { get; set; }

        [JsonProperty("cust_type")]
        public string CustomerType { get; set; }

        [JsonProperty("last_valid_login")]
        public string LastValidLogin { get; set; }

        [JsonProperty("delayed")]
        public string Delayed { get; set; }

        /// <summary>
        /// name is a nested object with ar and en keys, read into the class below. A missing name
        /// leaves this null, so callers must check it before reading either language.
        /// </summary>
        [JsonProperty("name")]
        public LorriLixUserNameInfoResponse Name { get; set; }

        [JsonProperty("mobile")]
        public string Mobile { get; set; }

        [JsonProperty("countryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("mub_user")]
        public string MubUser { get; set; }

        [JsonProperty("broker_id")]
        public string BrokerId { get; set; }

        [JsonProperty("last_kyc_update")]
        public string LastKycUpdate { get; set; }

        [JsonProperty("force_update_kyc")]
        public bool ForceUpdateKyc { get; set; }

        [JsonProperty("online_access")]
        public bool OnlineAccess { get; set; }

        [JsonProperty("ipo_gcc_allowed")]
        public bool IpoGccAllowed { get; set; }

        [JsonProperty("show_conf_msg")]
        public string ShowConfirmMsg { get; set; }

        [JsonProperty("tracker_alert")]
        public string TrackerAlert { get; set; }

        [JsonProperty("research_sub")]
        public string ResearchSub { get; set; }

        [JsonProperty("oms_cust_flag")]
        public string OmsCustFlag { get; set; }

        [JsonProperty("dealsMsg")]
        public string DealsMsg { get; set; }

        [JsonProperty("arabicSMS")]
        public string ArabicSMS { get; set; }

        [JsonProperty("mubasher_link")]
        public string MubasherLink { get; set; }

        [JsonProperty("global_trader")]
        public string GlobalTrader { get; set; }

        /// <summary>
        /// trade_limit is read as a double; a missing key gives 0, which cannot be told apart here
        /// from a real zero limit.
        /// </summary>
        [JsonProperty("trade_limit")]
        public double TradeLimit { get; set; }

        [JsonProperty("gtn_customerno")]
        public string GtnCustomerNo { get; set; }

        [JsonProperty("managed")]
        public bool Managed { get; set; }

        [JsonProperty("showWealth")]
        public bool ShowWealth { get; set; }

        /// <summary>
        /// The idExpiryDate and idHasExpired keys map to names with the word order swapped. The
        /// expiry date stays text and is not checked against the flag here.
        /// </summary>
        [JsonProperty("idExpiryDate")]
        public string ExpiryDateId { get; set; }

        [JsonProperty("idHasExpired")]
        public bool HasExpiredId { get; set; }

        [JsonProperty("isMinor")]
        public bool IsMinor { get; set; }

        [JsonProperty("dateOfBirth")]
        public string DateOfBirth { get; set; }

        [JsonProperty("suitability")]
        public string Suitability { get; set; }

        [JsonProperty("suitApproved")]
        public bool SuitApproved { get; set; }

        [JsonProperty("hasSIP")]
        public bool HasSIP { get; set; }

        [JsonProperty("hasMF")]
        public bool HasMF { get; set; }

        [JsonProperty("hasTamam")]
        public bool HasTamam { get; set; }

        [JsonProperty("hasWealth")]
        public bool HasWealth { get; set; }

        [JsonProperty("emailVerified")]
        public bool EmailVerified { get; set; }

        [JsonProperty("otp")]
        public string OTP { get; set; }

        [JsonProperty("lang")]
        public string Language { get; set; }

        [JsonProperty("channel")]
        public string Channel { get; set; }

        [JsonProperty("isNomu")]
        public bool IsNomu { get; set; }

        [JsonProperty("creationDate")]
        public string CreationDate { get; set; }

        [JsonProperty("kycExpiryDate")]
        public string KycExpiryDate { get; set; }
    }

    public class LorriLixUserNameInfoResponse
    {
        [JsonProperty("ar")]
        public string ArabicName { get; set; }

        [JsonProperty("en")]
        public string EnglishName { get; set; }
    }

    /// <summary>
    /// Its members are typed as object, so Newtonsoft keeps JSON objects and arrays inside them as
    /// JToken instances rather than typed classes, and callers must cast and navigate them.
    /// </summary>
    public class LorriLixAnnoucementsResponse
    {
        [JsonProperty("ads")]
        public object[] Ads { get; set; }

        [JsonProperty("disclaimers")]
        public Object Disclaimers { get; set; }
    }


    /// <summary>
    /// In this login reply, authenticated, requireOTP and requireReset are strings, whereas the OTP
    /// validation reply below maps the same keys as bools, so code handling both must test them
    /// differently.
    /// </summary>
    public class LorriLixLoginResponse
    {
        [JsonProperty("authenticated")]
        public string Authenticated    { get; set; }

        [JsonProperty("requireOTP")]
        public string RequireOTP   { get; set; }

        [JsonProperty("requireReset")]
        public string RequireReset  { get; set; }

        [JsonProperty("token")]
        public string Token         { get; set; }

        [JsonProperty("mobile")]
        public string Mobile        { get; set;   }

        [JsonProperty("sessionId")]
        public string SessionID     { get; set;  }

       [JsonProperty("config")]
        public LorriLixConfigResponse Config { get; set; }
    }

    /// <summary>
    /// Nested under config in both the login and OTP replies. refresh_rate is kept as text, so any
    /// numeric use needs a parse by the caller.
    /// </summary>
    public class LorriLixConfigResponse
    {
        [JsonProperty("refresh_rate")]
        public string RefreshRate { get; set; }
    }

    /// <summary>
    /// Uses the same keys as the login reply, with the three status flags typed as bool; a missing
    /// flag reads as false.
    /// </summary>
    public class LorriLixVaildateOTPResponse
    {
        [JsonProperty("authenticated")]
        public bool    Authenticated    { get; set; }

        [JsonProperty("requireOTP")]
        public bool    RequireOTP   { get; set; }

        [JsonProperty("requireReset")]
        public bool    RequireReset  { get; set; }

        [JsonProperty("token")]
        public string  Token         { get; set; }

        [JsonProperty("mobile")]
        public string  Mobile        { get; set;   }

        [JsonProperty("sessionId")]
        public string  SessionID     { get; set;  }

        [JsonProperty("config")]
        public LorriLixConfigResponse Config { get; set; }
    }

}
