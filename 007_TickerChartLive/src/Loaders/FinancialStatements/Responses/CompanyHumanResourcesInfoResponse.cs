/*
 * Gives the shapes Json.NET uses for company staff data: a person entry, and a biography with a
 * list of past roles whose start and end dates may each be null.
 */
using System;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.FinancialStatements.Responses {

    public class CompanyHumanResourcesInfoResponse {

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("id")]
        public string ID { get; set; }


        [JsonProperty("position")]
        public string Position { get; set; }

        /// <summary>
        /// Age stays a string, so no numeric parsing or range check happens here.
        /// </summary>
        [JsonProperty("age")]
        public string Age { get; set; }
    }

    public class CompanyHumanResourcesPositionsInfoResponse {

        [JsonProperty("bio")]
        public string Bio { get; set; }

        [JsonProperty("experiences")]
        public CompanyHumanResourcesExperiencesInfo[] Experiences { get; set; }
    }

    public class CompanyHumanResourcesExperiencesInfo {

        [JsonProperty("end_date")]
        public DateTime? EndDate { get; set; }

        [JsonProperty("start_date")]
        public DateTime? StartDate { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

    }
}
