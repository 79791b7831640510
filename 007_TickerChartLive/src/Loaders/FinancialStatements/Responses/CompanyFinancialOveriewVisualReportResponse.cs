/*
 * Maps one dated report from JSON, with its field values as a string-to-string dictionary. Date is
 * not nullable, so a JSON null for it fails.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace TickerChartLive.Loaders.FinancialStatements.Responses {

    public class CompanyFinancialOveriewVisualReportResponse {

        [JsonProperty("description")]
        public string Caption { get; set; }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("fields")]
        public Dictionary<string, string> Fields { get; set; }

        [JsonProperty("preliminary")]
        public bool IsPreliminary { get; set; }
    }
}
