/*
 * Holds one company corporate action deserialized by Json.NET. Description and CategoryTranslation
 * check GlobalFlags.IsArabic each time they are read and return the Arabic or English text, so a
 * language switch applies without parsing again.
 */
using Common;
using Newtonsoft.Json;
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.FinancialStatements.Responses {

    public class CompanyCorporateActionInfoResponse {

        /// <summary>
        /// The date fields are nullable, so a null or missing JSON value leaves them null instead
        /// of failing.
        /// </summary>
        [JsonProperty("date")]
        public DateTime? Date { get; set; }

        [JsonProperty("amount")]
        public string Amount { get; set; }

        [JsonProperty("pay_date")]
        public DateTime? PayDate { get; set; }

        [JsonProperty("record_date")]
        public DateTime? RecordDate { get; set; }

        [JsonProperty("announcement_date")]
        public DateTime? AnnouncementDate { get; set; }

        [JsonProperty("description")]
        public string EnglishDescription { get; set; }

        [JsonProperty("ar_description")]
        public string ArabicDescription { get; set; }

        public string Description {
            get {
                return GlobalFlags.IsArabic ? ArabicDescription : EnglishDescription;
            }
        }

        /// <summary>
        /// StringEnumConverter matches the JSON string to a CorporateActionType member by name, and
        /// an unknown name makes deserialization throw.
        /// </summary>
        [JsonProperty("type")]

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public CorporateActionType Type { get; set; }

        [JsonProperty("category")]
        public string EnglishCategory { get; set; }

        [JsonProperty("ar_category")]
        public string ArabicCategory { get; set; }

        public string CategoryTranslation {
            get {
                return GlobalFlags.IsArabic ? ArabicCategory : EnglishCategory;
            }
        }
    }
}
