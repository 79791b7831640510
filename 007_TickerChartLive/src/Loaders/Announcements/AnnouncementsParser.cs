/*
 * Converts a JSON announcements payload, made of a column-name array and a row array, into a
 * dictionary of AnnouncementInfo keyed by ID. A first pass records the positions of the recognised
 * columns. A second pass reads each row's values at those positions and assigns them to fields by
 * matching the column name. The category column is resolved through MarketsInfoService, and
 * marketWideCodes, filled by the constructor, separates market-wide entries from company ones.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;
using Common;

namespace TickerChartLive.Loaders.Announcements
{
    public class AnnouncementsParser
    {
        /// <summary>
        /// Category values that mark an announcement as market-wide rather than tied to one company
        /// code.
        /// </summary>
        private readonly HashSet<string> marketWideCodes;

        /// <summary>
        /// Returns an empty dictionary when the token is not a JObject, and null when either the
        /// column array or the row array is missing.
        /// </summary>
        public Dictionary<string, AnnouncementInfo> ParseAnnouncements(JToken jsonAnnouncements, string marketID)
        {
            var announcements = new Dictionary<string, AnnouncementInfo>();
            if (jsonAnnouncements is JObject)
            {
                var columnNames = ((JObject)jsonAnnouncements)[ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836760709)] as JArray;
                if (columnNames == null)
                {
                    return null;
                }

                var columns = new Dictionary<int, string>();
                // The key is the column's position, so each row is later read by index. Columns
                // that are not recognised are never read.
                for (var i = 0; i < columnNames.Count; i++)
                {
                    var columnName = ConversionUtils.ToString(columnNames[i]);
                    if (columnName == ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 688768922)
                        || columnName == ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1017318984)
                        || columnName == ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 851002830)
                        || columnName == ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1486554314)
                        || columnName == ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251611053)
                        || columnName == ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1896883325))
                    {
                        columns.Add(i, columnName);
                    }
                }

                var rows = ((JObject)jsonAnnouncements)[ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 771033463)] as JArray;
                if (rows == null)
                {
                    return null;
                }

                for (var j = 0; j < rows.Count; j++)
                {
                    var announcementInfo = new AnnouncementInfo();
                    foreach (var column in columns)
                    {
                        // If a row is shorter than the highest recorded position, the index
                        // throws, and nothing in this method catches it.
                        var value = ConversionUtils.ToString(rows[j][column.Key]);
                        var columnName = ConversionUtils.ToString(column.Value);
                        if (columnName == ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089849487))
                        {
                            announcementInfo.ID = value;
                        }
                        else if (columnName == ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424756943))
                        {
                            // A source value matching neither option leaves AnnouncementSource at
                            // the value it had when the object was created.
                            if (value == ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -998060553))
                            {
                                announcementInfo.AnnouncementSource = AnnouncementSource.StockEX;
                            }
                            else if (value == ResponseText.StringDecoder.tE1kD1vbB(351238485 ^ 351379801))
                            {
                                announcementInfo.AnnouncementSource = AnnouncementSource.TradingView;
                            }
                        }
                        else if (columnName == ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2088446514))
                        {
                            announcementInfo.DateString = value;
                        }
                        else if (columnName == ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2065626556))
                        {
                            // Market-wide codes never go through the company symbol lookup;
                            // continue moves straight on to the next column.
                            if (marketWideCodes.Contains(value))
                            {
                                // With no market ID there is no market to attach, so the entry is
                                // General with no symbol. With an ID, it becomes a Company entry
                                // carrying that market's general symbol.
                                if (string.IsNullOrEmpty(marketID))
                                {
                                    announcementInfo.AnnouncementsCategory = AnnouncementsCategory.General;
                                    continue;
                                }

                                announcementInfo.AnnouncementsCategory = AnnouncementsCategory.Company;
                                announcementInfo.Symbol = MarketsInfoService.Instance.GetGeneralMarketSymbol(marketID);
                                continue;
                            }

                            announcementInfo.AnnouncementsCategory = AnnouncementsCategory.Company;
                            announcementInfo.Symbol = MarketsInfoService.Instance.GetCompanySymbol(value);
                        }
                        else if (columnName == ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 769019811))
                        {
                            announcementInfo.AnnouncementTitle = value;
                        }
                        else if (columnName == ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1660693309))
                        {
                            announcementInfo.ContentLink = value;
                        }
                    }

                    // Two rows with the same ID make Add throw ArgumentException, and the
                    // exception leaves this method.
                    announcements.Add(announcementInfo.ID, announcementInfo);
                }
            }

            return announcements;
        }

        /// <summary>
        /// Fills the set of market-wide category codes that ParseAnnouncements checks for each row.
        /// </summary>
        public AnnouncementsParser()
        {
            var codes = new HashSet<string>();
            codes.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753088101));
            codes.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739561547));
            marketWideCodes = codes;
        }
    }
}
