/*
 * Keeps an in-memory table of ten-field market records that is loaded from a pipe-delimited flat
 * file and saved back after each change. Markets() loads the file on first use. InsertMarketFile
 * merges in another file, InsertScript overwrites LastAction values, and UpdataTimeTag copies
 * update dates. Each of these three mutators ends in WriteMarketFile, which saves only complete
 * records to the path set in the constructor.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace TickerChartLive.Services.Database.FlatFiles
{
    public class MarketFlatFile
    {
        private String filePath;
        /// <summary>
        /// Records are keyed by the Id taken from the first field of each line, and they are added
        /// only by ReadMarketFile.
        /// </summary>
        private Dictionary<String, FlatFilesMarket> dicMarkets;

        public MarketFlatFile()
        {
            // The file name is whatever FlatFilesUtils.MD5 returns for the configured markets
            // database name, placed in the flat database folder; nothing is read yet.
            filePath = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + FlatFilesUtils.MD5(Obfuscator.LicenseInfo.Default.MarketsFlatDatabaseName
                                                                                                        );
            dicMarkets = new Dictionary<string, FlatFilesMarket>();
        }

        /// <summary>
        /// Synchronized locks this instance, so two first calls cannot both parse the file;
        /// ReadMarketFile takes the same lock again, which one thread may do.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Dictionary<String, FlatFilesMarket> Markets()
        {
            try
            {
                // The file is loaded only while the table is empty, so once any records exist,
                // even ones merged by InsertMarketFile, the own file is not read again; an empty
                // file is retried on every call.
                if (dicMarkets.Count == 0)
                {
                    ReadMarketFile(filePath);
                }
            }
            catch (Exception e)
            {
                // A failed read is logged and swallowed, and the caller gets whatever was parsed
                // before the failure.
                ServerLogger.Instance.LogError(e);
            }

            return dicMarkets;
        }

        /// <summary>
        /// Records from the other file replace those with the same Id, and the combined table is
        /// then saved to the own file, not to the source.
        /// </summary>
        public void InsertMarketFile(String filePath)
        {
            ReadMarketFile(filePath);
            WriteMarketFile(this.filePath);
        }

        /// <summary>
        /// Each line is 'key|action', and the key is matched against the Ids loaded by
        /// ReadMarketFile. For example, 'X|A' sets LastAction to A only if a record with Id X is
        /// loaded; lines with another field count or an unknown key are ignored.
        /// </summary>
        public void InsertScript(String dataScript)
        {
            using (StringReader sr = new StringReader(dataScript))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    String[] fields = line.Split('|');
                    if (fields.Length == 2)
                    {
                        String marketAbbreviations = fields[0];
                        String action = fields[1];
                        if (dicMarkets.ContainsKey(marketAbbreviations))
                            dicMarkets[marketAbbreviations].LastAction = action;
                    }
                }
            }
            // The table is saved even when no line matched; an empty table writes nothing.
            WriteMarketFile(this.filePath);
        }

        /// <summary>
        /// Only markets already in the table are touched, and a null or empty date keeps the
        /// existing tag, so a LastUpdateInfo carrying only Min1_Date changes only the one-minute
        /// tag.
        /// </summary>
        public void UpdataTimeTag(Dictionary<string, LastUpdateInfo> dicLastUpdateDates)
        {
            foreach (string key in dicLastUpdateDates.Keys)
            {
                if (dicMarkets.ContainsKey(key))
                {
                    String time = dicLastUpdateDates[key].Daily_Date;
                    if (!String.IsNullOrEmpty(time)) dicMarkets[key].UpdateDailyTag = time;
                    time = dicLastUpdateDates[key].Min1_Date;
                    if (!String.IsNullOrEmpty(time)) dicMarkets[key].UpdateOneMinuteTag = time;
                    time = dicLastUpdateDates[key].Min15_Date;
                    if (!String.IsNullOrEmpty(time)) dicMarkets[key].UpdateFifteenMinutesTag = time;
                }
            }

            WriteMarketFile(this.filePath);
        }

        /// <summary>
        /// Parsed records are added to the table without clearing it, so records missing from this
        /// file are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ReadMarketFile(String filePath)
        {
            String readFile = FlatFilesUtils.ReadFile(filePath);
            using (StringReader sr = new StringReader(readFile))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    String[] fields = line.Split('|');
                    // A line must split into exactly ten fields: 'a|b|c|d|e|f|g|h|i|j' becomes a
                    // record with Id a and LastAction j, while blank lines or lines with an extra
                    // '|' are skipped. The field order must match the order WriteMarketFile
                    // appends.
                    if (fields.Length == 10)
                    {
                        FlatFilesMarket market = new FlatFilesMarket();

                        market.Id = fields[0];
                        market.Abrv = fields[1];
                        market.Name = fields[2];
                        market.Aname = fields[3];
                        market.UpdateDailyTag = fields[4];
                        market.UpdateFifteenMinutesTag = fields[5];
                        market.UpdateOneMinuteTag = fields[6];
                        market.HaveFifteenMinutesData = fields[7];
                        market.HaveOneMinuteData = fields[8];
                        market.LastAction = fields[9];

                        // A later line with the same Id replaces the earlier record.
                        if (dicMarkets.ContainsKey(market.Id))
                            dicMarkets[market.Id] = market;
                        else
                            dicMarkets.Add(market.Id, market);
                    }
                }
            }
        }

        private void WriteMarketFile(String filePath)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                String data;
                foreach (FlatFilesMarket market in dicMarkets.Values)
                {
                    // A record with any null or empty field stays in the table but is left out of
                    // the file.
                    if (!String.IsNullOrEmpty(market.Id) && !String.IsNullOrEmpty(market.Abrv) && !String.IsNullOrEmpty(market.Name) && !String.IsNullOrEmpty(market.Aname) && !String.IsNullOrEmpty(market.UpdateDailyTag) && !String.IsNullOrEmpty(market.UpdateFifteenMinutesTag) && !String.IsNullOrEmpty(market.UpdateOneMinuteTag) && !String.IsNullOrEmpty(market.HaveFifteenMinutesData) && !String.IsNullOrEmpty(market.HaveOneMinuteData) && !String.IsNullOrEmpty(market.LastAction))
                    {
                        // (char)124 is the '|' that ReadMarketFile splits on; the last field ends
                        // with a line break instead.
                        sb.Append(market.Id).Append((char)124);
                        sb.Append(market.Abrv).Append((char)124);
                        sb.Append(market.Name).Append((char)124);
                        sb.Append(market.Aname).Append((char)124);
                        sb.Append(market.UpdateDailyTag).Append((char)124);
                        sb.Append(market.UpdateFifteenMinutesTag).Append((char)124);
                        sb.Append(market.UpdateOneMinuteTag).Append((char)124);
                        sb.Append(market.HaveFifteenMinutesData).Append((char)124);
                        sb.Append(market.HaveOneMinuteData).Append((char)124);
                        sb.Append(market.LastAction).AppendLine();
                    }
                }
                data = sb.ToString();
                // When nothing qualifies, the existing file is not overwritten with empty content.
                if (data.Length > 1)
                {
                    FlatFilesUtils.WriteFile(filePath, data, true);
                }
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
        }
    }

    /// <summary>
    /// Holds one market record as the ten raw strings from the file; the tags and Have flags are
    /// not parsed.
    /// </summary>
    public class FlatFilesMarket
    {
        private String id;
        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        private String abrv;
        public String Abrv
        {
            get { return abrv; }
            set { abrv = value; }
        }

        private String name;
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        private String aname;
        public String Aname
        {
            get { return aname; }
            set { aname = value; }
        }

        private String updateDailyTag;
        public String UpdateDailyTag
        {
            get { return updateDailyTag; }
            set { updateDailyTag = value; }
        }

        private String updateFifteenMinutesTag;
        public String UpdateFifteenMinutesTag
        {
            get { return updateFifteenMinutesTag; }
            set { updateFifteenMinutesTag = value; }
        }

        private String updateOneMinuteTag;
        public String UpdateOneMinuteTag
        {
            get { return updateOneMinuteTag; }
            set { updateOneMinuteTag = value; }
        }

        private String haveFifteenMinutesData;
        public String HaveFifteenMinutesData
        {
            get { return haveFifteenMinutesData; }
            set { haveFifteenMinutesData = value; }
        }

        private String haveOneMinuteData;
        public String HaveOneMinuteData
        {
            get { return haveOneMinuteData; }
            set { haveOneMinuteData = value; }
        }

        private String lastAction;
        public String LastAction
        {
            get { return lastAction; }
            set { lastAction = value; }
        }

        public FlatFilesMarket()
        {
        }
    }

    /// <summary>
    /// Holds the daily, one-minute and fifteen-minute date strings for one market, which
    /// UpdataTimeTag reads.
    /// </summary>
    public class LastUpdateInfo
    {
        private String daily_Date;
        public String Daily_Date
        {
            get { return daily_Date; }
            set { daily_Date = value; }
        }

        private String min1_Date;
        public String Min1_Date
        {
            get { return min1_Date; }
            set { min1_Date = value; }
        }

        private String min15_Date;
        public String Min15_Date
        {
            get { return min15_Date; }
            set { min15_Date = value; }
        }

        public LastUpdateInfo()
        {
        }
    }
}
