/*
 * Maps one financial statement field definition from JSON for Json.NET and has no logic of its
 * own.
 */
using Newtonsoft.Json;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.FinancialStatements.Responses {
    public class CompanyFinancialFieldInfoResponse {

        [JsonProperty("parent")]
        public string Parent { get; set; }

        [JsonProperty("has_children")]
        public bool HasSubFields { get; set; }

        [JsonProperty("description")]
        public string EnglishDescription { get; set; }

        [JsonProperty("ar_description")]
        public string ArabicDescription { get; set; }

        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// The JSON category string must name a FinancialStatementReportType member, or
        /// deserialization fails.
        /// </summary>
        [JsonProperty("category")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FinancialStatementReportType Category { get; set; }

        /// <summary>
        /// Level is read from the JSON key "ordinal", not from a key named level.
        /// </summary>
        [JsonProperty("ordinal")]
        public int Level { get; set; }

        [JsonProperty("unit_factor")]
        public int UnitFactor { get; set; }
    }
}
