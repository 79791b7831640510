// Part of the sign-in stand-in: the market and company screens' history (announcements, time and
// sales, big trades, market scope, trades summary, instant and historical liquidity, technical
// signals), each computed from the request out of the made-up market's trading (MarketTape.cs) and
// its announcements (Data/MarketAnnouncements.txt), in the form the program's parser of it reads.
// Where a parser reads a name through a hidden string, the answer carries the text the program's
// stand-in for that string gives (the number as text).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class MarketHandlers
    {
        static string Query(Request request, string name)
        {
            return request.Http.QueryString[name] ?? "";
        }

        /// <summary>
        /// The announcements (AnnouncementsLoader; ANNOUNCEMENTS_URL). GET NewsMarketID (the market's
        /// market_id), NewsCompanyID (a company's ID, or empty for all), Page (30 a page, newest
        /// first) or year and month (the loader sends the year of its range's start and the month of
        /// its end: the chart's two years up to today are that month two years back and on, so
        /// they are answered from that month on), arabic, SBID. AnnouncementsParser reads an object: its column
        /// names under "2021964", its rows (arrays) under "2323276"; the columns "50792" (ID),
        /// "12908" (source: "2021414" StockEX, "2021388" TradingView), "2330950" (date), "2008230"
        /// (company ID, "12390" for a market-wide one), "13720" (title), "2330974" (content link).
        /// </summary>
        [Path("/Announcements")]
        public static string Announcements(Request request)
        {
            string marketId = Query(request, "NewsMarketID"), companyId = Query(request, "NewsCompanyID"), year = Query(request, "year"), month = Query(request, "month");
            int page;
            if (!int.TryParse(Query(request, "Page"), out page) || page < 1)
                page = 1;
            var rows = new JArray();
            foreach (Announcement a in AnnouncementsOf(marketId == "" ? null : marketId).Where(a => companyId == "" || a.CompanyId == companyId)
                .Where(a => year == "" || string.CompareOrdinal(a.Time.ToString("yyyyMM"), year + month.PadLeft(2, '0')) >= 0)
                .OrderByDescending(a => a.Time).Skip(30 * (page - 1)).Take(30))
                rows.Add(new JArray(a.Id, a.Source == "TradingView" ? "2021388" : "2021414", a.Time.ToString("yyyy-MM-dd HH:mm:ss"), a.CompanyId ?? "12390", a.Title, request.BaseUrl + "/AnnouncementDetails/" + a.Id));
            return new JObject { ["2021964"] = new JArray("50792", "12908", "2330950", "2008230", "13720", "2330974"), ["2323276"] = rows }.ToString();
        }

        /// <summary>An announcement's details page (its content link): its title, date, company and text.</summary>
        [Path("/AnnouncementDetails")]
        public static string AnnouncementDetails(Request request)
        {
            Announcement a = AnnouncementsOf(null).First(x => x.Id == request.Rest);
            Company company = MarketTape.Companies().FirstOrDefault(c => c.Id == a.CompanyId);
            return "<html><body><h3>" + a.Title + "</h3><p>" + a.Time.ToString("yyyy-MM-dd HH:mm") + " " + (company != null ? company.Name : a.Market)
                + "</p><p>" + a.Text + "</p></body></html>";
        }

        class Announcement
        {
            public string Id, Market, CompanyId, Source, Title, Text;
            public DateTime Time;
        }

        /// <summary>The announcements of a market (by its market_id; all when null), dated back from today.</summary>
        static List<Announcement> AnnouncementsOf(string marketId)
        {
            List<Company> companies = MarketTape.Companies();
            return Program.DataLines("MarketAnnouncements.txt").Select((line, i) =>
            {
                string[] f = line.Split('|');
                Company company = companies.FirstOrDefault(c => c.Ticker == f[2]);
                return new Announcement
                {
                    Id = (i + 1).ToString(), Market = company != null ? company.Market : f[2], CompanyId = company != null ? company.Id : null, Source = f[3], Title = f[4], Text = f[5],
                    Time = DateTime.Today.AddDays(-int.Parse(f[0])) + TimeSpan.Parse(f[1])
                };
            }).Where(a => marketId == null || MarketTape.MarketId(a.Market) == marketId).ToList();
        }

        /// <summary>
        /// A company's time and sales of the days asked (CompanyTradesHttpRequests; TRADES_HISTORY_JSON, an
        /// address a symbol: the symbol is the rest of the path). GET live, page (from 1), pagesize
        /// (all when none or -1), sort, sortdirection (DESC newest first, the default), startdate
        /// and enddate (the days; today when none). The answer starts "&lt;t" (TimeAndSaleDataRequest), then a trade a
        /// line as CompanyTradesParser reads it: date and time, then the symbol, the market and
        /// the trade's number of the day (not read), price, volume, value, trade state, ID,
        /// direction, and its volume against the trade before ("&amp;#8734;" for the first).
        /// </summary>
        [Path("/TradesHistory")]
        public static string TradesHistory(Request request)
        {
            Company company = MarketTape.Find(request.Rest);
            if (company == null)
                return "";
            DateTime start = MarketTape.Date(Query(request, "startdate"), DateTime.Today);
            List<Trade> trades = MarketTape.Days(company, start, MarketTape.Date(Query(request, "enddate"), start));
            var lines = new List<string>();
            for (int i = 0; i < trades.Count; i++)
            {
                Trade t = trades[i];
                lines.Add(string.Join(",", t.Time.ToString("yyyy-MM-dd HH:mm:ss"), company.Symbol, company.Market, t.No, MarketTape.Num(t.Price), t.Volume, MarketTape.Num(t.Value),
                    t.Direction == "DOWN" ? "SELLERPROVIDED" : "BUYERPROVIDED", t.Id, t.Direction, i == 0 ? "&#8734;" : MarketTape.Num(Math.Round((double)t.Volume / trades[i - 1].Volume, 2))));
            }
            if (!Query(request, "sortdirection").Equals("ASC", StringComparison.OrdinalIgnoreCase))
                lines.Reverse();
            int page, size;
            if (int.TryParse(Query(request, "pagesize"), out size) && size > 0)
                lines = lines.Skip(size * ((int.TryParse(Query(request, "page"), out page) ? Math.Max(page, 1) : 1) - 1)).Take(size).ToList();
            return "<t>\n" + string.Join("\n", lines) + "\n</t>";
        }

        /// <summary>
        /// The big trades of a market or a company (BigTradesHttpRequests; TICKETCHART_ALERTS
        /// "hist"). GET symbol (a company's symbol, or the market's abbreviation for all its
        /// companies), dateFrom and dateTo (today when none), marketId. A trade is big from its
        /// company's big-trade volume (Data/MarketTrades.txt). The request keeps an answer with a
        /// "[" before its first "]"; BigTradesParser splits it at "EOL" and reads the fields of a
        /// row: ID, time, symbol, price, direction, value, split, -, date, trade state, volume. The
        /// first row names the columns in brackets (its symbol is no company, so it is passed over).
        /// </summary>
        [Path("/BigTrades")]
        public static string BigTrades(Request request)
        {
            string symbol = Query(request, "symbol");
            DateTime from = MarketTape.Date(Query(request, "dateFrom"), DateTime.Today), to = MarketTape.Date(Query(request, "dateTo"), DateTime.Today);
            var rows = new List<string> { "[id,time,symbol,price,direction,value,split,number,date,state,volume]" };
            Company one = MarketTape.Find(symbol);
            foreach (Company company in one != null ? new List<Company> { one } : MarketTape.Companies().Where(c => c.Market == symbol || MarketTape.MarketId(c.Market) == Query(request, "marketId")))
                foreach (Trade t in MarketTape.Days(company, from > to.AddDays(-31) ? from : to.AddDays(-31), to).Where(t => t.Volume >= company.BigVolume))
                    rows.Add(string.Join(",", "'" + t.Id + "'", "'" + t.Time.ToString("HH:mm:ss") + "'", "^" + company.Symbol, MarketTape.Num(t.Price), t.Direction, MarketTape.Num(t.Value), MarketTape.Num(t.Change),
                        t.No, "'" + t.Time.ToString("yyyy-MM-dd") + "'", t.Direction == "DOWN" ? "SELLERPROVIDED" : "BUYERPROVIDED", t.Volume));
            return string.Join("EOL", rows);
        }

        /// <summary>
        /// A company's trades summary of a day, or its trades for the instant liquidity: the
        /// streamer's historical prices address of a market (MarketsStreamersData), the market the
        /// rest of the path. Trades summary (ComapnyTradesSummaryHttpRequests): GET UserName,
        /// LanguageId, Sym, Bycol, UI, TradeDate ("yyyy,MMMM,dd"; today when none). Instant liquidity
        /// (InstantLiquidityHttpRequests): GET user, code, market_abrv, symbol, type=5, days=5. Both
        /// answers start "&lt;t" (TimeAndSaleDataRequest). Chart bars (the requests of this address
        /// that carry "interval") are BarsHandlers'.
        /// </summary>
        [Path("/HistoricalPrices")]
        public static string HistoricalPrices(Request request)
        {
            Company company = MarketTape.Find(Query(request, "Sym") != "" ? Query(request, "Sym") : Query(request, "symbol"));
            if (company == null)
                return "";
            var html = new StringBuilder("<table>\n");
            if (Query(request, "Sym") != "")
            {
                // A row a price and direction, as CompanyTradesSummaryParser's pattern reads it: "<tr>",
                // the direction (Up, Down, Unch) as ' "Up">', the number of trades, a small note (their
                // share of the day's trades), then the price, volume and value cells.
                List<Trade> trades = MarketTape.Day(company, MarketTape.Date(Query(request, "TradeDate"), DateTime.Today));
                foreach (var g in trades.GroupBy(t => new { t.Price, t.Direction }).OrderByDescending(g => g.Key.Price))
                    html.Append("<tr> class=\"" + (g.Key.Direction == "UP" ? "Up" : g.Key.Direction == "DOWN" ? "Down" : "Unch") + "\">" + g.Count() + "<div class=\"font_small\">"
                        + MarketTape.Num(Math.Round(100.0 * g.Count() / trades.Count, 1)) + "%</div></td><td class=\"colPrice\">" + MarketTape.Num(g.Key.Price) + "</td><td class=\"colVolume\">" + g.Sum(t => t.Volume)
                        + "</td><td class=\"colValue\">" + MarketTape.Num(g.Sum(t => t.Value)) + "</td></tr>\n");
            }
            else if (Query(request, "type") == "5")
            {
                // A row a trade of the day, in the cells InstantLiquidityParser's pattern reads: time,
                // action (the parser's money-out text for a trade down, else its direction), price,
                // volume, value, record ID (its number of the day), number of trades (trNo), and a last cell
                // (the symbol).
                foreach (Trade t in MarketTape.Day(company, DateTime.Today))
                    html.Append("<tr><td class=\"t\"><span>" + t.Time.ToString("HH:mm:ss") + "</span></td><td class=\"a\"><span>" + (t.Direction == "DOWN" ? MoneyOut : t.Direction)
                        + "</span></td><td class=\"p\"><span>" + MarketTape.Num(t.Price) + "</span></td><td class=\"v\"><span>" + t.Volume + "</span></td><td class=\"x\"><span>"
                        + MarketTape.Num(t.Value) + "</span></td><td class=\"r\"><span>\nrec-id=" + t.No + "\n</span></td><td class=\"n\" trNo='1' >1</td><td class=\"s\"><span>>"
                        + company.Symbol + "</span></td></tr>\n");
            }
            else
                return "";
            return html.Append("</table>").ToString();
        }

        /// <summary>The action text that InstantLiquidityParser counts as money out.</summary>
        const string MoneyOut = "\u0643\u0633\u0643\u0648\u0646";

        /// <summary>
        /// A company's liquidity history (HistoricalLiquidityHttpRequest; HISTORICAL_LIQUIDITY, whose
        /// {0}/{1}/{2}/{3} are the market, the ticker, the interval code and the first day,
        /// yyyyMMdd). Interval codes: "1" days, "5" weeks, "1MN" months, "240", "60", "30", "15",
        /// "5M", "1M" minutes; days for any other. HistoricalLiquidityParser reads a JSON array: its
        /// column names, then a row a bar; the program takes the columns time ("yyyyMMdd" for days,
        /// weeks and months, else "dd/MM/yyyy HH:mm:ss"), id, size, price, mic, higher, NumShares,
        /// lower as the inflow value and volume,
        /// the outflow value and volume, the inflow's percent, the net value and volume. Inflow is
        /// the trades up, outflow the trades down.
        /// </summary>
        [Path("/HistoricalLiquidity")]
        public static string HistoricalLiquidity(Request request)
        {
            string[] parts = request.Rest.Split('/');
            Company company = MarketTape.Find(parts[1] + "." + parts[0]);
            if (company == null || parts.Length < 3)
                return "[]";
            string code = parts.Length > 3 ? parts[2] : "";
            int length = code == "5" ? MarketTape.Weekly : code == "1MN" ? MarketTape.Monthly : int.TryParse(code.TrimEnd('M'), out length) && code != "1" ? length : MarketTape.Daily;
            DateTime from = MarketTape.Date(parts[parts.Length - 1], DateTime.Today);
            var rows = new JArray();
            rows.Add(new JArray("time", "id", "size", "price", "mic", "higher", "lower", "NumShares"));
            foreach (var bar in MarketTape.Bars(MarketTape.Days(company, from > DateTime.Today.AddYears(-3) ? from : DateTime.Today.AddYears(-3), DateTime.Today), length))
            {
                double inValue = bar.Where(t => t.Direction == "UP").Sum(t => t.Value), outValue = bar.Where(t => t.Direction == "DOWN").Sum(t => t.Value);
                long inVolume = bar.Where(t => t.Direction == "UP").Sum(t => t.Volume), outVolume = bar.Where(t => t.Direction == "DOWN").Sum(t => t.Volume);
                rows.Add(new JArray(bar.Key.ToString(length < 0 ? "yyyyMMdd" : "dd/MM/yyyy HH:mm:ss"), MarketTape.Num(inValue), inVolume, MarketTape.Num(outValue), outVolume,
                    MarketTape.Num(inValue + outValue > 0 ? Math.Round(100 * inValue / (inValue + outValue), 2) : 0), inVolume - outVolume, MarketTape.Num(inValue - outValue)));
            }
            return rows.ToString();
        }

        /// <summary>
        /// A market's technical signals (TechnicalSignalsHttpRequest; LINK_HISTORICAL_NUMERICAL_ALERTS).
        /// GET nif, lang, studie (the interval: "1", "5", "15", "30", "60", "240" minutes, "D", "W",
        /// "M"), market. A signal where a company's 5-bar average of closes crosses its 20-bar one
        /// (CROSS_MA_EMA_5_20__UP / __DOWN), in its bars from the 21st on. TechnicalSignalsParser reads a JSON
        /// array of "interval,yyyyMMddHHmmss,ticker,signal,value".
        /// </summary>
        [Path("/HistoricalNumericalAlerts")]
        public static string HistoricalNumericalAlerts(Request request)
        {
            string studie = Query(request, "studie");
            int length = studie == "D" ? MarketTape.Daily : studie == "W" ? MarketTape.Weekly : studie == "M" ? MarketTape.Monthly : int.TryParse(studie, out length) ? length : MarketTape.Daily;
            var signals = new List<KeyValuePair<DateTime, string>>();
            foreach (Company company in MarketTape.Companies().Where(c => c.Market == Query(request, "market")))
            {
                List<Trade> closes = MarketTape.Bars(company, length, DateTime.Today, 45).Select(b => b.Last()).ToList();
                for (int i = 20; i < closes.Count; i++)
                {
                    double fast = Average(closes, i, 5) - Average(closes, i, 20), before = Average(closes, i - 1, 5) - Average(closes, i - 1, 20);
                    if (fast > 0 != before > 0)
                        signals.Add(new KeyValuePair<DateTime, string>(closes[i].Time, string.Join(",", studie, closes[i].Time.ToString("yyyyMMddHHmmss"), company.Ticker,
                            fast > 0 ? "CROSS_MA_EMA_5_20__UP" : "CROSS_MA_EMA_5_20__DOWN", fast > 0 ? "CROSS_MA_EMA_5_20__UP_TOP" : "CROSS_MA_EMA_5_20__DOWN_BOTTOM")));
                }
            }
            return new JArray(signals.OrderByDescending(s => s.Key).Select(s => s.Value)).ToString();
        }

        /// <summary>The average price of the trades count..last of a list.</summary>
        static double Average(List<Trade> trades, int last, int count)
        {
            return trades.Skip(last - count + 1).Take(count).Average(t => t.Price);
        }

        /// <summary>
        /// A market's alarms of the day (MarketScopeHttpRequest; TICKETCHART_ALERTS, an address a
        /// market: the market is the rest of the path). GET nif, lang, market, json=1. An alarm
        /// where a company's trade first goes above its high of the 5 days before (ATH5), below
        /// their low (ATL5), or above their average close (ATMA5). The request keeps an answer whose
        /// first line holds "JSON" (here a line of the pattern whose symbol, JSON, is no company's,
        /// with the number of alarms); MarketScopeParser reads each line with its pattern:
        /// the time (yyyyMMddHHmm), the symbol, a whole number (the alarm's type; here the volume
        /// of the trade that set it off) and the rest (the achieved value: the alarm and the price).
        /// </summary>
        [Path("/MarketScope")]
        public static string MarketScope(Request request)
        {
            var lines = new List<string>();
            foreach (Company company in MarketTape.Companies().Where(c => c.Market == request.Rest))
            {
                List<Trade> before = MarketTape.Days(company, DateTime.Today.AddDays(-5), DateTime.Today.AddDays(-1));
                double high = before.Max(t => t.Price), low = before.Min(t => t.Price);
                double average = MarketTape.Bars(before, MarketTape.Daily).Average(b => b.Last().Price);
                List<Trade> today = MarketTape.Day(company, DateTime.Today);
                foreach (var alarm in new[] { new { Type = "ATH5", Trade = today.FirstOrDefault(t => t.Price > high) }, new { Type = "ATL5", Trade = today.FirstOrDefault(t => t.Price < low) },
                    new { Type = "ATMA5", Trade = today.FirstOrDefault(t => t.Price > average) } }.Where(a => a.Trade != null))
                    lines.Add(alarm.Trade.Time.ToString("yyyyMMddHHmm") + " " + company.Symbol + " " + alarm.Trade.Volume + " " + alarm.Type + " " + MarketTape.Num(alarm.Trade.Price));
            }
            lines = lines.OrderByDescending(l => l).ToList();
            lines.Insert(0, DateTime.Today.ToString("yyyyMMddHHmm") + " JSON " + lines.Count + " alarms");
            return string.Join("\n", lines);
        }
    }
}
