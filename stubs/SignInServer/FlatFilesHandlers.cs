// Part of the sign-in stand-in: a market's flat files, which the live login's answer turns on
// (LiveDataLoader: FlatFilesIsEnabled and the market's package address). The package
// (DownloadFlatFilesDialog) holds the market's line and each company's daily bars out of
// Data/Bars, made PackageLag days before the last day; the market's update (LiveDataUpdater, at
// HISTORICAL_PRICE_LOADER_JSON) answers the days after the date the program has.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class FlatFilesHandlers
    {
        const int PackageLag = 20;

        /// <summary>The markets whose companies have bars: id, abbreviation, name, Arabic name.</summary>
        public static IEnumerable<string[]> Markets()
        {
            return JObject.Parse(Program.Data("MarketsData.json")).SelectToken("response.markets").Select(m => new[] { (string)m["market_id"], (string)m["abb"], (string)m["name"], (string)m["a_name"] })
                .Where(m => Companies(m[1]).Any());
        }

        /// <summary>A market's companies that have bars: company id and bars.</summary>
        static IEnumerable<KeyValuePair<string, List<BarsHandlers.Bar>>> Companies(string abrv)
        {
            var rows = (JObject)JObject.Parse(Program.Data("CompaniesAndCategoriesData.json"))["Data"]["CompaniesMetaData"]["DataFormatted"];
            return rows.Properties().Where(p => (string)p.Value[1] == abrv && BarsHandlers.Days((string)p.Value[0]) != null)
                .Select(p => new KeyValuePair<string, List<BarsHandlers.Bar>>(p.Name, BarsHandlers.Days((string)p.Value[0])));
        }

        /// <summary>
        /// GET /FlatFiles/<market abbreviation>: a zip holding the tar "<market id>.trd" (the program's
        /// tar extension), whose folder the program copies into its flat database: the market line
        /// "id|abbreviation|name|Arabic name|daily, 15 and 1 minute tags|has 15 minutes|has 1 minute|last
        /// action" (file MD5("Master_"), each byte XOR 'w') and the daily bars of each company
        /// (MD5("eod")/MD5(abbreviation)/<company id>.dat: 40-byte records, the OLE date, open, high,
        /// low, close as floats, volume, value).
        /// </summary>
        [Path("/FlatFiles")]
        public static byte[] Package(Request request)
        {
            string[] market = Markets().First(m => m[1] == request.Rest);
            var files = new Dictionary<string, byte[]>();
            DateTime last = DateTime.MinValue;
            foreach (var company in Companies(market[1]))
            {
                var bars = company.Value.Take(company.Value.Count - PackageLag).ToList();
                var data = new MemoryStream();
                foreach (var bar in bars)
                    foreach (byte[] field in new[] { BitConverter.GetBytes(bar.Date.ToOADate()), BitConverter.GetBytes((float)bar.Open), BitConverter.GetBytes((float)bar.High), BitConverter.GetBytes((float)bar.Low),
                        BitConverter.GetBytes((float)bar.Close), BitConverter.GetBytes(bar.Volume), BitConverter.GetBytes(Math.Round(bar.Volume * bar.Close, 2)) })
                        data.Write(field, 0, field.Length);
                files[Md5("eod") + "/" + Md5(market[1]) + "/" + company.Key + ".dat"] = data.ToArray();
                last = bars.Last().Date > last ? bars.Last().Date : last;
            }
            string day = last.ToString("yyyyMMdd");
            files[Md5("Master_")] = Encoding.UTF8.GetBytes(string.Join("|", market[0], market[1], market[2], market[3], day, day, day, "No", "No", day) + "\n").Select(b => (byte)(b ^ 'w')).ToArray();

            var tar = new MemoryStream();
            using (var output = new TarOutputStream(tar, Encoding.UTF8) { IsStreamOwner = false })
                foreach (var file in files)
                {
                    var entry = TarEntry.CreateTarEntry(file.Key);
                    entry.Size = file.Value.Length;
                    output.PutNextEntry(entry);
                    output.Write(file.Value, 0, file.Value.Length);
                    output.CloseEntry();
                }
            var zip = new MemoryStream();
            using (var output = new ZipOutputStream(zip))
            {
                output.PutNextEntry(new ZipEntry(market[0] + ".trd"));
                output.Write(tar.ToArray(), 0, (int)tar.Length);
            }
            request.ContentType = "application/zip";
            return zip.ToArray();
        }

        /// <summary>
        /// GET /HistoricalPricesLoader/<market abbreviation>?dt_<market id>=<last action>&<market id>=<last
        /// day the program has, yyyyMMdd>&UserName&AppVer&LangId: the days after it. The program reads
        /// the parts at fixed steps after the tags that end them (LiveDataUpdater.ProcessLiveData), so
        /// each tag is padded to its step: the error ("Success"), the script ("<market id>|<action>",
        /// the new last action), the daily bars ("yyyy/MM/dd|company id|volume|value|open|high|low|
        /// close|1|sequence" a line, the prices in the order InsertDataForLive stores them), no minute bars, and "<market id>|<the market's last day>".
        /// </summary>
        [Path("/HistoricalPricesLoader")]
        public static string Update(Request request)
        {
            string[] market = Markets().First(m => m[1] == request.Rest);
            DateTime from = DateTime.ParseExact(request.Http.QueryString[market[0]], "yyyyMMdd", CultureInfo.InvariantCulture);
            var rows = new StringBuilder();
            DateTime last = from;
            int sequence = 0;
            foreach (var company in Companies(market[1]))
                foreach (var bar in company.Value.Where(b => b.Date > from))
                {
                    rows.Append(string.Join("|", bar.Date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture), company.Key, Text(bar.Volume), Text(Math.Round(bar.Volume * bar.Close, 2)),
                        Text(bar.Open), Text(bar.High), Text(bar.Low), Text(bar.Close), "1", (++sequence).ToString(CultureInfo.InvariantCulture))).Append("\r\n");
                    last = bar.Date > last ? bar.Date : last;
                }
            string day = market[0] + "|" + last.ToString("yyyyMMdd");
            string script = rows.Length > 0 ? day : "";
            return "<ResponseBag>\r\n" + "Success" + Tag("<MarketID><Error>", 20) + script + Tag("<Script>", script.Length > 0 ? 16 : 14) + Tag("<DOHLC>", 12)
                + rows + Tag("<FIF>", rows.Length > 0 ? 22 : 20) + Tag("<HistoricalInfo>", 23) + day + "</ResponseBag>";
        }

        static string Tag(string tag, int step)
        {
            return tag.PadRight(step);
        }

        /// <summary>The program's names of its flat database's files (FlatFilesUtils.MD5).</summary>
        static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text + "FLAT_DB_SALT_PLACEHOLDER")).Select(b => b.ToString("x2"))).Substring(0, 20);
        }

        static string Text(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
