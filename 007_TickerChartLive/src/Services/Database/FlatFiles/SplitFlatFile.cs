/*
 * Keeps split records per company, loaded from a pipe-delimited flat file when the object is
 * built, and rewrites that file after each change. A dictionary keyed by company id holds one
 * SortedList per company, keyed by split date, so a company has at most one split per date and its
 * splits come out oldest first. InsertSplits adds, replaces and deletes records and flags each
 * affected company through FlatFilesUtils, while InsertSplitsFile merges another file without
 * flagging.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database.FlatFiles
{
    public class SplitFlatFile
    {
        private String filePath;
        private Dictionary<int, SortedList<double, SplitInfo>> dicSplits;

        public SplitFlatFile()
        {
            filePath = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + FlatFilesUtils.MD5(Obfuscator.LicenseInfo.Default.SplitsFlatDatabaseName
                                                                                                       );
            dicSplits = new Dictionary<int, SortedList<double, SplitInfo>>();
            // The file is loaded here, so GetCompanySplits works with no separate load call.
            ReadSplitsFile(filePath);
        }

        /// <summary>
        /// A known company gets the stored list itself; an unknown one gets a new empty list that
        /// is not kept, so adding to it has no effect on the table.
        /// </summary>
        public SortedList<double, SplitInfo> GetCompanySplits(int companyId)
        {
            if (dicSplits.ContainsKey(companyId))
                return dicSplits[companyId];
            else
                return new SortedList<double, SplitInfo>();
        }

        public void InsertSplits(List<SplitInfo> lstSplitsInfo)
        {
            if (lstSplitsInfo == null || lstSplitsInfo.Count == 0)
                return;

            // The copy holds the same inner lists, so edits to a known company's list change the
            // live list at once, while new companies appear only when the copy replaces dicSplits.
            Dictionary<int, SortedList<double, SplitInfo>> dicNewSplits = new Dictionary<int, SortedList<double, SplitInfo>>(dicSplits);
            foreach (SplitInfo splitInfo in lstSplitsInfo)
            {
                // For an unknown company, only a non-deleted split creates its list. For a known
                // date, a deleted flag removes the split and anything else replaces it. A new date
                // is added unless it is flagged deleted. A deletion for an unknown company or date
                // changes nothing and marks nobody.
                if (!dicNewSplits.ContainsKey(splitInfo.CompanyId))
                {
                    if (!splitInfo.IsDeleted)
                    {
                        dicNewSplits.Add(splitInfo.CompanyId, new SortedList<double, SplitInfo>());
                        dicNewSplits[splitInfo.CompanyId].Add(splitInfo.SplitDate, splitInfo);
                        MarkThisCompanyForZenraNixFullUpdate(splitInfo.CompanyId);
                    }
                }
                else if (dicNewSplits[splitInfo.CompanyId].ContainsKey(splitInfo.SplitDate))
                {
                    if (splitInfo.IsDeleted)
                        dicNewSplits[splitInfo.CompanyId].Remove(splitInfo.SplitDate);
                    else
                        dicNewSplits[splitInfo.CompanyId][splitInfo.SplitDate] = splitInfo;

                    MarkThisCompanyForZenraNixFullUpdate(splitInfo.CompanyId);
                }
                else if (!splitInfo.IsDeleted)
                {
                    dicNewSplits[splitInfo.CompanyId].Add(splitInfo.SplitDate, splitInfo);
                    MarkThisCompanyForZenraNixFullUpdate(splitInfo.CompanyId);
                }
            }
            dicSplits = dicNewSplits;
            WriteSplitsFile(this.filePath);
        }

        /// <summary>
        /// The id is converted to text and passed along with the market abbreviation that
        /// MarketsInfoService reports for it.
        /// </summary>
        private void MarkThisCompanyForZenraNixFullUpdate(Int32 companyId)
        {
            String cId = ConversionUtils.ToString(companyId);
            FlatFilesUtils.MarkThisCompanyForZenraNixFullUpdate(MarketsInfoService.Instance.GetMarketAbrv(cId), cId);
        }

        /// <summary>
        /// When company and date match, the entry from the other file wins, and the result is saved
        /// to the own file; no company is marked.
        /// </summary>
        public void InsertSplitsFile(String filePath)
        {
            ReadSplitsFile(filePath);
            WriteSplitsFile(this.filePath);
        }

        private void ReadSplitsFile(String filePath)
        {
            String readFile = FlatFilesUtils.ReadFile(filePath);
            using (StringReader sr = new StringReader(readFile))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    String[] fields = line.Split('|');
                    // A line needs exactly nine fields: the date, the company id, then seven
                    // numbers in the order WriteSplitsFile appends them; other lines are skipped.
                    if (fields.Length == 9)
                    {
                        SplitInfo splitInfo = new SplitInfo();

                        splitInfo.SplitDate = ConversionUtils.ToDouble(fields[0]);
                        splitInfo.CompanyId = ConversionUtils.ToInt(fields[1]);
                        splitInfo.Ratio = ConversionUtils.ToFloat(fields[2]);
                        splitInfo.BonusShares = ConversionUtils.ToFloat(fields[3]);
                        splitInfo.RightIssue = ConversionUtils.ToFloat(fields[4]);
                        splitInfo.CashDividend = ConversionUtils.ToFloat(fields[5]);
                        splitInfo.StockSplit = ConversionUtils.ToFloat(fields[6]);
                        splitInfo.StockDividend = ConversionUtils.ToFloat(fields[7]);
                        splitInfo.ExtraDividend = ConversionUtils.ToFloat(fields[8]);

                        if (!dicSplits.ContainsKey(splitInfo.CompanyId))
                            dicSplits.Add(splitInfo.CompanyId, new SortedList<double,SplitInfo>());

                        if (!dicSplits[splitInfo.CompanyId].ContainsKey(splitInfo.SplitDate))
                            dicSplits[splitInfo.CompanyId].Add(splitInfo.SplitDate, splitInfo);
                        else
                            dicSplits[splitInfo.CompanyId][splitInfo.SplitDate] = splitInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Every split is written with no field check, companies in dictionary order and each
        /// company's splits by ascending date. An empty table writes nothing, and errors are
        /// logged, not thrown.
        /// </summary>
        private void WriteSplitsFile(String filePath)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                String data;
                foreach (int cmpId in dicSplits.Keys)
                {
                    foreach (double dotNetDate in dicSplits[cmpId].Keys)
                    {
                        SplitInfo split = dicSplits[cmpId][dotNetDate];
                        sb.Append(split.SplitDate).Append((char)124);
                        sb.Append(split.CompanyId).Append((char)124);
                        sb.Append(split.Ratio).Append((char)124);
                        sb.Append(split.BonusShares).Append((char)124);
                        sb.Append(split.RightIssue).Append((char)124);
                        sb.Append(split.CashDividend).Append((char)124);
                        sb.Append(split.StockSplit).Append((char)124);
                        sb.Append(split.StockDividend).Append((char)124);
                        sb.Append(split.ExtraDividend).AppendLine();
                    }
                }
                data = sb.ToString();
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
}
