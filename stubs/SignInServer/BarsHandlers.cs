// Part of the sign-in stand-in: a chart's bars (OnDemandHistoricalData.GetHistoricalDataFromServer),
// computed from the request out of the daily bars of the made-up market's companies (Data/Bars/<ticker>.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SignInServer
{
    public static class BarsHandlers
    {
        internal class Bar
        {
            public DateTime Date;
            public double Open, High, Low, Close, Volume;
        }

        /// <summary>
        /// GET at the market streamer's HistoricalPricesUrl (MarketsStreamersData), told from the other
        /// requests of that address by its "interval": username, language, symbol ("1010.SMP"),
        /// interval ("1m".."60m", "45m", "7mm": minutes; "w", "m", "q", "y"; "1y": days, as the program
        /// sends every other interval) and period ("3h", "4h", "1d", "5S" sessions, "1w", "2w", "1M",
        /// "3M", "6M", "1y", "2y", "5y", "10y", "20y", "max"; empty: the interval's own best fit). The
        /// program reads the answer as text: the rows "date,open,high,low,close,volume,value" (date
        /// yyMMddHHmmss for minutes, else yyMMdd) a line between "histPrices":" and the next quote, and
        /// split rows after "splits":" (none here), each block ending with a character it drops.
        /// Minute bars are laid on each day's session (10:00 to 15:00) along open, low, high, close for a
        /// rising day (open, high, low, close for a falling one), stamped at their end.
        /// </summary>
        [Path("/HistoricalPrices", Query = "interval")]
        public static string Bars(Request request)
        {
            var query = request.Http.QueryString;
            List<Bar> days = Days((query["symbol"] ?? "").Split('.')[0]);
            if (days == null)
                return "";

            string interval = query["interval"] ?? "1y";
            bool minutes = interval.EndsWith("m") && interval.Length > 1 && char.IsDigit(interval[0]);
            days = InPeriod(days, query["period"] ?? "", minutes);

            var prices = new StringBuilder();
            if (minutes)
            {
                int size = int.Parse(interval.TrimEnd('m'), CultureInfo.InvariantCulture);
                foreach (Bar day in days)
                    for (int end = size; end - size < 300; end += size)
                        prices.Append(Row(MinuteBar(day, end - size, Math.Min(end, 300)), "yyMMddHHmmss"));
            }
            else
            {
                Func<DateTime, object> group;
                switch (interval)
                {
                    case "w": group = d => d.AddDays(-(int)d.DayOfWeek).Date; break;
                    case "m": group = d => d.Year * 12 + d.Month; break;
                    case "q": group = d => d.Year * 4 + (d.Month - 1) / 3; break;
                    case "y": group = d => d.Year; break;
                    default: group = d => d; break;
                }
                foreach (var bars in days.GroupBy(b => group(b.Date)))
                    prices.Append(Row(new Bar { Date = bars.Last().Date, Open = bars.First().Open, High = bars.Max(b => b.High), Low = bars.Min(b => b.Low), Close = bars.Last().Close, Volume = bars.Sum(b => b.Volume) }, "yyMMdd"));
            }
            return "{\"histPrices\":\"" + prices + "\n\",\"splits\":\"\n\"}";
        }

        /// <summary>The daily bars of a company (Data/Bars/<ticker>.txt); null when it has none.</summary>
        internal static List<Bar> Days(string ticker)
        {
            if (ticker.Length == 0 || ticker.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(Path.Combine(Program.DataFolder, "Bars", ticker + ".txt")))
                return null;
            return Program.DataLines(Path.Combine("Bars", ticker + ".txt")).Select(line => line.Split(',')).Select(p => new Bar
            {
                Date = DateTime.ParseExact(p[0], "yyyyMMdd", CultureInfo.InvariantCulture),
                Open = Num(p[1]), High = Num(p[2]), Low = Num(p[3]), Close = Num(p[4]), Volume = Num(p[5])
            }).ToList();
        }

        /// <summary>The days of the period, counted back from the last day of the file.</summary>
        static List<Bar> InPeriod(List<Bar> days, string period, bool minutes)
        {
            if (days.Count == 0 || period == "max" || (period == "" && !minutes))
                return days;
            DateTime last = days[days.Count - 1].Date;
            int count = period.Length > 1 ? int.Parse(period.Substring(0, period.Length - 1), CultureInfo.InvariantCulture) : 1;
            DateTime from;
            switch (period.Length > 0 ? period[period.Length - 1] : 'h')
            {
                case 'S': return days.Skip(Math.Max(0, days.Count - count)).ToList();
                case 'h':
                case 'd': from = last.AddDays(1 - count); break;
                case 'w': from = last.AddDays(1 - 7 * count); break;
                case 'M': from = last.AddMonths(-count).AddDays(1); break;
                default: from = last.AddYears(-count).AddDays(1); break;
            }
            return days.Where(d => d.Date >= from).ToList();
        }

        /// <summary>The bar of a day's session from minute "from" to minute "to" (0 to 300 after 10:00).</summary>
        static Bar MinuteBar(Bar day, int from, int to)
        {
            double[] path = day.Close >= day.Open ? new[] { day.Open, day.Low, day.High, day.Close } : new[] { day.Open, day.High, day.Low, day.Close };
            Func<int, double> at = m =>
            {
                double x = m / 100.0;
                int i = Math.Min(2, (int)x);
                return Math.Round(path[i] + (path[i + 1] - path[i]) * (x - i), 2);
            };
            var prices = Enumerable.Range(from, to - from + 1).Select(at).ToList();
            // The turning points (minutes 100 and 200) lie inside a bar or at its ends.
            return new Bar
            {
                Date = day.Date.AddHours(10).AddMinutes(to),
                Open = prices.First(), High = prices.Max(), Low = prices.Min(), Close = prices.Last(),
                Volume = Math.Round(day.Volume * (to - from) / 300)
            };
        }

        static string Row(Bar bar, string dateFormat)
        {
            return string.Join(",", bar.Date.ToString(dateFormat, CultureInfo.InvariantCulture), Text(bar.Open), Text(bar.High), Text(bar.Low), Text(bar.Close),
                Text(bar.Volume), Text(Math.Round(bar.Volume * bar.Close, 2))) + "\n";
        }

        static double Num(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        static string Text(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
