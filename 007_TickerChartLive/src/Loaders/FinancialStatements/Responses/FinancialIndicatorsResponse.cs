/*
 * Maps financial indicator definitions from JSON. MarketFinancialReportsInfo answers which
 * statement reports a company has for a range by looking up the company ID and then the range in a
 * nested dictionary of CompanyFinancialReportsInfoReponse flags.
 */
using Common;
using Newtonsoft.Json;
using System.Collections.Generic;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.FinancialStatements.Responses {
    public class FinancialIndicatorsResponse {

        [JsonProperty("description")]
        public string EnglishDescription { get; set; }

        [JsonProperty("ar_description")]
        public string ArabicDescription { get; set; }

        [JsonProperty("id")]
        public string ID { get; set; }

        [JsonProperty("order")]
        public int Order { get; set; }

        [JsonProperty("hide_from_user")]
        public bool HideFromUser { get; set; }

        [JsonProperty("category")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FinancialStatementReportType Category { get; set; }

        /// <summary>
        /// ItemConverterType applies StringEnumConverter to each list element, so every period
        /// string must name a CompanyFinancialStatementRange member.
        /// </summary>
        [JsonProperty("periods", ItemConverterType = typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public List<CompanyFinancialStatementRange> AvailableRanges { get; set; }
    }

    public class MarketFinancialReportsInfo
    {
        /// <summary>
        /// The outer key is the company ID and the inner key is the range. It is never null after
        /// construction.
        /// </summary>
        private Dictionary<string, Dictionary<string, CompanyFinancialReportsInfoReponse>> _marketData;

        public MarketFinancialReportsInfo(Dictionary<string, Dictionary<string, CompanyFinancialReportsInfoReponse>> marketData)
        {
            // A null argument leaves this empty map, so every lookup below returns false or null
            // instead of throwing. A non-null argument is kept as the same instance, not copied,
            // so later changes by the caller show up here.
            this._marketData = new Dictionary<string, Dictionary<string, CompanyFinancialReportsInfoReponse>>();
            if (marketData != null)
            {
                this._marketData = marketData;
            }
        }

        public bool IsComanyHasIncomeStatementReport(string companyID, string range)
        {
            // Both keys must be present. A known company with no entry for the requested range
            // returns false, and a null companyID makes ContainsKey throw.
            if (_marketData.ContainsKey(companyID) && _marketData[companyID].ContainsKey(range)) {
                return _marketData[companyID][range].HasIncomeStatementReport;
            }
            return false;
        }

        public bool IsComanyHasBalanceSheetReport(string companyID, string range)
        {
            if (_marketData.ContainsKey(companyID) && _marketData[companyID].ContainsKey(range))
            {
                return _marketData[companyID][range].HasBalanceSheet;    
            }
            return false;
        }

        public bool IsComanyHasCashFlowReport(string companyID, string range)
        {
            if (_marketData.ContainsKey(companyID) && _marketData[companyID].ContainsKey(range))
            {
                return _marketData[companyID][range].HasCashFlowReport;
            }
            return false;
        }

        /// <summary>
        /// Returns null when either key is missing, so callers must check for null before reading
        /// the flags.
        /// </summary>
        public CompanyFinancialReportsInfoReponse GetCompanyFinancailReports(string companyID,string range) {
            if (_marketData.ContainsKey(companyID) && _marketData[companyID].ContainsKey(range))
            {
                return _marketData[companyID][range];
            }
            return null;
        }
    }

    public class CompanyFinancialReportsInfoReponse
    {
        /// <summary>
        /// The short JSON keys map to the three flags, and a missing key leaves its flag false.
        /// </summary>
        [JsonProperty("IS")]
        public bool HasIncomeStatementReport { get; set; }

        [JsonProperty("CF")]
        public bool HasCashFlowReport { get; set; }

        [JsonProperty("BS")]
        public bool HasBalanceSheet { get; set; }
    }
}
