// Part of the sign-in stand-in: the made-up market's trading, computed for any day from
// Data/MarketTrades.txt (a company's price, price step, trades a day, big-trade volume), the
// companies of Data/CompaniesAndCategoriesData.json and the market's session (MarketsData.json).
// The same company and day always give the same trades; the price swings around the company's
// price over the weeks. The market and company handlers (MarketHandlers.cs) answer from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public class Company
    {
        public string Ticker, Id, Market, Name;
        public double Price, Step;
        public int TradesADay;
        public long BigVolume;

        /// <summary>The program's symbol: the ticker and the market's abbreviation.</summary>
        public string Symbol { get { return Ticker + "." + Market; } }
    }

    public class Trade
    {
        public Company Company;
        public int No;
        public DateTime Time;
        public double Price, Change;
        public long Volume;

        /// <summary>UP, DOWN or EQUAL against the trade before (the first against the day's level).</summary>
        public string Direction;

        public double Value { get { return Math.Round(Price * Volume, 2); } }

        public string Id { get { return Time.ToString("yyyyMMdd") + No.ToString("D4"); } }
    }

    public static class MarketTape
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static List<Company> Companies()
        {
            var rows = (JObject)JObject.Parse(Program.Data("CompaniesAndCategoriesData.json"))["Data"]["CompaniesMetaData"]["DataFormatted"];
            var list = new List<Company>();
            foreach (string line in Program.DataLines("MarketTrades.txt"))
            {
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                JProperty row = rows.Properties().First(p => (string)p.Value[0] == f[0]);
                list.Add(new Company
                {
                    Ticker = f[0], Id = row.Name, Market = (string)row.Value[1], Name = (string)row.Value[4],
                    Price = double.Parse(f[1], Inv), Step = double.Parse(f[2], Inv),
                    TradesADay = int.Parse(f[3], Inv), BigVolume = long.Parse(f[4], Inv)
                });
            }
            return list;
        }

        /// <summary>The company of a symbol ("1010.SMP") or a ticker ("1010"), or null.</summary>
        public static Company Find(string symbol)
        {
            return Companies().FirstOrDefault(c => string.Equals(c.Symbol, symbol, StringComparison.OrdinalIgnoreCase) || c.Ticker == symbol);
        }

        /// <summary>A market's market_id in MarketsData.json.</summary>
        public static string MarketId(string market)
        {
            return (string)JObject.Parse(Program.Data("MarketsData.json"))["response"]["markets"].First(m => (string)m["abb"] == market)["market_id"];
        }

        /// <summary>The market's session (its time sheet in MarketsData.json).</summary>
        public static void Session(string market, out TimeSpan start, out TimeSpan end)
        {
            JToken sheet = JObject.Parse(Program.Data("MarketsData.json"))["response"]["markets"].First(m => (string)m["abb"] == market)["time_sheet"];
            start = ((DateTime)sheet["start"]).TimeOfDay;
            end = ((DateTime)sheet["end"]).TimeOfDay;
        }

        /// <summary>A company's trades of a day, oldest first.</summary>
        public static List<Trade> Day(Company company, DateTime date)
        {
            int day = (int)(date.Date - new DateTime(2000, 1, 1)).TotalDays;
            int seed = company.Ticker.Aggregate(17, (h, ch) => unchecked(h * 31 + ch));
            var random = new Random(unchecked(seed ^ (day * 7919)));
            TimeSpan start, end;
            Session(company.Market, out start, out end);

            double level = Round(company, company.Price * (1 + 0.06 * Math.Sin(day / 9.0 + seed % 7)));
            int count = company.TradesADay / 2 + random.Next(company.TradesADay);
            var seconds = Enumerable.Range(0, count).Select(i => random.Next((int)(end - start).TotalSeconds)).OrderBy(s => s).ToList();
            var trades = new List<Trade>();
            double price = level;
            for (int i = 0; i < count; i++)
            {
                double last = price;
                price = Math.Max(company.Step, Round(company, price + (random.Next(3) - 1) * company.Step));
                long volume = 10 * (1 + random.Next(100));
                if (random.Next(12) == 0)
                    volume = company.BigVolume + 10 * random.Next(200);
                trades.Add(new Trade
                {
                    Company = company, No = i + 1, Time = date.Date + start + TimeSpan.FromSeconds(seconds[i]),
                    Price = price, Change = Math.Round(price - last, 2), Volume = volume,
                    Direction = price > last ? "UP" : price < last ? "DOWN" : "EQUAL"
                });
            }
            return trades;
        }

        /// <summary>A company's trades from one day to another (both included), oldest first.</summary>
        public static List<Trade> Days(Company company, DateTime from, DateTime to)
        {
            var trades = new List<Trade>();
            for (DateTime date = from.Date; date <= to.Date; date = date.AddDays(1))
                trades.AddRange(Day(company, date));
            return trades;
        }

        /// <summary>A bar's length: minutes, or one of these for a day, a week, a month.</summary>
        public const int Daily = -1, Weekly = -2, Monthly = -3;

        /// <summary>
        /// A company's trades in bars of the given length (minutes, Daily, Weekly or Monthly),
        /// oldest first: as many bars as asked, the last ending with the given day.
        /// </summary>
        public static List<IGrouping<DateTime, Trade>> Bars(Company company, int length, DateTime to, int count)
        {
            DateTime from = length == Weekly ? to.AddDays(-7 * count) : length == Monthly ? to.AddMonths(-count) : length == Daily ? to.AddDays(-count) : to.AddDays(-Math.Max(1, length * count / 300));
            return Bars(Days(company, from, to), length);
        }

        public static List<IGrouping<DateTime, Trade>> Bars(List<Trade> trades, int length)
        {
            return trades.GroupBy(t => length == Daily ? t.Time.Date : length == Weekly ? t.Time.Date.AddDays(-(int)t.Time.DayOfWeek)
                : length == Monthly ? new DateTime(t.Time.Year, t.Time.Month, 1) : t.Time.Date.AddMinutes((int)t.Time.TimeOfDay.TotalMinutes / length * length)).ToList();
        }

        static double Round(Company company, double price)
        {
            return Math.Round(Math.Round(price / company.Step) * company.Step, 2);
        }

        public static string Num(double value)
        {
            return value.ToString("0.##", Inv);
        }

        /// <summary>A date of a request in one of the forms the program sends, or the fallback.</summary>
        public static DateTime Date(string text, DateTime fallback)
        {
            DateTime date;
            return DateTime.TryParseExact(text ?? "", new[] { "yyyyMMdd", "yyyy-MM-dd", "dd/MM/yyyy", "yyyy,MMMM,dd", "dd,MMMM,yyyy", "yyyy-MM-dd HH:mm:ss" }, Inv, DateTimeStyles.None, out date) ? date : fallback;
        }
    }
}
