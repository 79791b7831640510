// Part of the sign-in stand-in: the company screens' data of its made-up market, computed from the
// request and the data files: the major shareholders (InfoService / TcDataLoader, the address
// MAJOR_STAKEHOLDERS_URl) and the company analysis ideas (AnalysisLoader.GetCompanyAnalysis, the
// address LINK_COMMUNITY_API_GET_ANALYSIS_BY_COMPANY).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class CompanyHandlers
    {
        /// <summary>A reported holding: from its date on, holder Holder holds Percent of company Company.</summary>
        class Holding
        {
            public DateTime Date;
            public string Company, Holder, HolderName;
            public double Percent;
        }

        static List<Holding> Holdings()
        {
            return Program.DataLines("Shareholders.txt").Select(line => line.Split(',')).Select(f => new Holding
            {
                Date = DateTime.ParseExact(f[0], "yyyyMMdd", CultureInfo.InvariantCulture),
                Company = f[1],
                Holder = f[2],
                HolderName = f[3],
                Percent = double.Parse(f[4], CultureInfo.InvariantCulture)
            }).ToList();
        }

        /// <summary>The last report of each company and holder on or before the date (none before it: not there).</summary>
        static List<Holding> At(List<Holding> holdings, DateTime date)
        {
            return holdings.Where(h => h.Date <= date).GroupBy(h => h.Company + "," + h.Holder)
                .Select(g => g.OrderBy(h => h.Date).Last()).ToList();
        }

        static string Percent(double value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// GET, one of the queries the program sends (InfoService):
        /// act=getMajorInformation: the holders [{id, holder_name, count}], count = the companies each holds now;
        /// act=getAllEntities: the companies [{id, company_name, count, ticker}], count = their holders now;
        /// maj=maj&amp;company_id&amp;date=yyyyMMdd: the company's holders on that date, maj=com&amp;holder_id&amp;date:
        /// the holder's companies on that date ([{company_id, holder_name, holder_percent, date}]);
        /// mav=mav (the market), mav=holder&amp;company_id, mav=holderType&amp;holder_id, with start_date and
        /// end_date: the holdings that changed between the two dates, "from" the percent at the start
        /// ("New" when there was none), "to" the percent at the end.
        /// </summary>
        [Path("/Shareholders")]
        public static string Shareholders(Request request)
        {
            var query = request.Http.QueryString;
            List<Holding> holdings = Holdings();
            List<Holding> now = At(holdings, DateTime.MaxValue).Where(h => h.Percent > 0).ToList();
            var answer = new JArray();
            if (query["act"] == "getMajorInformation")
            {
                foreach (var holder in holdings.GroupBy(h => h.Holder))
                    answer.Add(new JObject { ["id"] = holder.Key, ["holder_name"] = holder.First().HolderName, ["count"] = now.Count(h => h.Holder == holder.Key) });
            }
            else if (query["act"] == "getAllEntities")
            {
                JObject companies = (JObject)JObject.Parse(Program.Data("CompaniesAndCategoriesData.json"))["Data"]["CompaniesMetaData"]["DataFormatted"];
                foreach (var company in holdings.GroupBy(h => h.Company))
                    answer.Add(new JObject { ["id"] = company.Key, ["company_name"] = companies[company.Key][4], ["count"] = now.Count(h => h.Company == company.Key), ["ticker"] = companies[company.Key][0] });
            }
            else if (query["maj"] != null)
            {
                string date = query["date"];
                bool ofCompany = query["maj"] == "maj";
                foreach (Holding h in At(holdings, DateTime.ParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture)).Where(h => h.Percent > 0))
                    if (ofCompany ? h.Company == query["company_id"] : h.Holder == query["holder_id"])
                        answer.Add(new JObject { ["company_id"] = h.Company, ["holder_name"] = h.HolderName, ["holder_percent"] = Percent(h.Percent), ["date"] = date });
            }
            else if (query["mav"] != null)
            {
                DateTime start = DateTime.ParseExact(query["start_date"], "yyyyMMdd", CultureInfo.InvariantCulture);
                DateTime end = DateTime.ParseExact(query["end_date"], "yyyyMMdd", CultureInfo.InvariantCulture);
                List<Holding> before = At(holdings, start.AddDays(-1));
                foreach (Holding h in At(holdings, end).Where(h => h.Date >= start))
                {
                    if ((query["mav"] == "holder" && h.Company != query["company_id"]) || (query["mav"] == "holderType" && h.Holder != query["holder_id"]))
                        continue;
                    Holding was = before.FirstOrDefault(b => b.Company == h.Company && b.Holder == h.Holder);
                    answer.Add(new JObject
                    {
                        ["company_id"] = h.Company,
                        ["holder_name"] = h.HolderName,
                        ["holder_percent"] = Percent(h.Percent),
                        ["date"] = h.Date.ToString("yyyy-MM-dd"),
                        ["from"] = was == null ? "New" : Percent(was.Percent),
                        ["to"] = Percent(h.Percent)
                    });
                }
            }
            return answer.ToString();
        }

        /// <summary>
        /// GET, the address's own query: page, pagesize (10 when empty) and company (the program's format of
        /// LINK_COMMUNITY_API_GET_ANALYSIS_BY_COMPANY puts them in). The ideas on the company from
        /// Data/CompanyAnalysis.json, newest first, the asked page of them, as CompanyAnalysisFullReponse
        /// reads them: {"success": true, "response": {"ideas": [...]}}.
        /// </summary>
        [Path("/CompanyAnalysis")]
        public static string CompanyAnalysis(Request request)
        {
            var query = request.Http.QueryString;
            int page = Math.Max(1, int.Parse(query["page"] ?? "1"));
            int size = Math.Max(1, int.Parse(string.IsNullOrEmpty(query["pagesize"]) ? "10" : query["pagesize"]));
            var ideas = JArray.Parse(Program.Data("CompanyAnalysis.json")).Children<JObject>()
                .Where(idea => (string)idea["company_id"] == query["company"])
                .OrderByDescending(idea => DateTime.Parse((string)idea["created"], CultureInfo.InvariantCulture))
                .Skip((page - 1) * size).Take(size);
            return new JObject { ["success"] = true, ["response"] = new JObject { ["ideas"] = new JArray(ideas) } }.ToString();
        }
    }
}
