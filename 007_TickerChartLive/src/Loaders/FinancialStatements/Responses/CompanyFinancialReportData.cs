/*
 * Maps a company's financial report for one period from JSON: report-level flags and a date, plus
 * Fields, where each entry holds a value and a percentage as strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.FinancialStatements.Responses
{
    public class CompanyFinancialReportDataReponse
    {
        [JsonProperty("id")]
        public string ID { get; set; }

        [JsonProperty("description")]
        public string Caption { get; set; }

        [JsonProperty("restated")]
        public bool Restated { get; set; }

        [JsonProperty("preliminary")]
        public bool IsResultsPreliminary { get; set; }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// The keys of Fields are the property names of the JSON "fields" object.
        /// </summary>
        [JsonProperty("fields")]
        public Dictionary<string, CompanyFinancialReportFieldDataReponse> Fields { get; set; }
    }

    public class CompanyFinancialReportFieldDataReponse
    {
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("pct")]
        public string Percent { get; set; }
    }
}
