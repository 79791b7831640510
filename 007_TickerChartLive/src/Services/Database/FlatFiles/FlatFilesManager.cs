/*
 * Stores and serves per-company quote history in flat files. Pipe-delimited live end-of-day and
 * one-minute text is parsed into a sorted record list per company and written through
 * FlatFilesUtils. Fifteen-minute bars are built from each one-minute batch, and the files are then
 * trimmed to their historical limits. Market and split metadata come from MarketFlatFile and
 * SplitFlatFile, and each market's last eod and one-minute dates are cached per market id until
 * ClearCachedFirstLastTradingTime empties them. Chart reads merge stored bars with real-time
 * full-day minute data and can split-adjust the result.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database.FlatFiles
{
    public class FlatFilesManager
    {
        /// <summary>
        /// Holds the market list that DeleteDataExceededHistoricalLimits, IsMarketExistInFlatFiles
        /// and the Has…Data checks walk, and receives market files, scripts and time tags.
        /// </summary>
        private MarketFlatFile _marketFlatFile;
        /// <summary>
        /// Receives split files and split lists, and answers per-company split lookups for
        /// GetCompanyData.
        /// </summary>
        private SplitFlatFile _splitFlatFile;
        /// <summary>
        /// Maps a market id to the "last" eod date of that market's general company file.
        /// GetDailyMaxDate fills it lazily.
        /// </summary>
        private Dictionary<string, double> _cachedDailyMinOADate;
        /// <summary>
        /// Maps a market id to the "last" one-minute date of that market's general company file.
        /// GetOneMinuteMaxDate fills it lazily.
        /// </summary>
        private Dictionary<string, double> _cachedOneMinuteMinOADate;

        public FlatFilesManager()
        {
            _cachedDailyMinOADate = new Dictionary<string, double>();
            _cachedOneMinuteMinOADate = new Dictionary<string, double>();
            _marketFlatFile = new MarketFlatFile();
            _splitFlatFile = new SplitFlatFile();
        }

        /// <summary>
        /// Returns true only when the tar file exists and the state file's "size|lastWriteTime"
        /// text does not match it. A missing tar gives false. A missing database folder or state
        /// file gives true. A mismatch is ignored when GlobalFlags.inVisualStudio() is true.
        /// </summary>
        public static bool IsNewFlatFilesNeeded()
        {
            FileInfo fi = new FileInfo(FilesPaths.PATH_FLAT_FILE_TAR);
            if (!fi.Exists)
            {
                return false;
            }

            string fileSize = ConversionUtils.ToString(fi.Length);
            string fileDate = ConversionUtils.ToString(fi.LastWriteTime, "yyyy/MM/dd HH:mm:ss");

            string filePath_fileState = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + "TickerChartDatabaseFile.dll";
            // Builds the exact text expected in the state file, for example "1048576|2020/01/02
            // 10:00:00", so any change to the tar's size or write time counts as a mismatch.
            string fileContent = fileSize + "|" + fileDate;
            if (!Directory.Exists(FilesPaths.FlatDatabasePath))
                return true;
            if (!File.Exists(filePath_fileState))
                return true;
            if (File.ReadAllText(filePath_fileState) != fileContent && !GlobalFlags.inVisualStudio())
                return true;
            return false;
        }
        /// <summary>
        /// Trims each known market's files for the given interval relative to that market's cached
        /// last eod date. Markets that MarketsInfoService cannot resolve by abbreviation are
        /// skipped.
        /// </summary>
        public void DeleteDataExceededHistoricalLimits(string interval)
        {
            // The single try wraps the whole loop, so an exception for one market is logged and
            // skips every market after it. This includes GetDailyMaxDate throwing when no last
            // date can be read.
            try
            {
                foreach (FlatFilesMarket flatFilesMarket in _marketFlatFile.Markets().Values)
                {
                    Common.Market.MarketRowInfo marketRow = MarketsInfoService.Instance.GetMarketInfoByAbrv(flatFilesMarket.Abrv);
                    if (marketRow != null)
                    {
                        FlatFilesUtils.NormalizeDBLargeFiles(marketRow.Abrv, interval, GetDailyMaxDate(marketRow.MarketID));
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        public List<FlatFilesMarket> GetMarketsFlatFiles()
        {
            return _marketFlatFile.Markets().Values.ToList();
        }
        /// <summary>
        /// Matches the abbreviation with case-sensitive Equals, unlike HasFifteenMinutesData and
        /// HasOneMinuteData, which ignore case.
        /// </summary>
        public bool IsMarketExistInFlatFiles(string marketAbrv)
        {
            return !(_marketFlatFile.Markets().Values.ToList().FindIndex(flatFilesMarket => flatFilesMarket.Abrv.Equals(marketAbrv)) == -1);

        }
        /// <summary>
        /// Manager function for updating the flat files streaming time
        /// </summary>
        public void UpdataTimeTag( Dictionary<string, LastUpdateInfo> dicLastUpdateDates)
        {
            // A null or empty dictionary returns without touching the market file.
            if (dicLastUpdateDates == null || dicLastUpdateDates.Count <= 0)
               return;

            _marketFlatFile.UpdataTimeTag( dicLastUpdateDates);   
        } 

        public void InsertSplits(List<SplitInfo> lstSplitsInfo)
        {
            _splitFlatFile.InsertSplits(lstSplitsInfo);
        }
        public void InsertMarketFile(string filePath)
        {
            _marketFlatFile.InsertMarketFile(filePath);
        }

        public void InsertSplitsFile(string filePath)
        {
            _splitFlatFile.InsertSplitsFile(filePath);
        }

        public void InsertScript(string dataScript)
        {
            _marketFlatFile.InsertScript(dataScript);
        }
        /// <summary>
        /// Only EOD Live
        /// </summary>
        public void InsertDataForLive(string dataInsertUpdate, string isDataEncrypted)
        {
            // Maps company id to a SortedList keyed by OLE date, so records reach
            // WriteQuotesToFlatFiles in ascending date order per company.
            Hashtable hashTabData = new Hashtable();
            StringReader strReader = new StringReader(dataInsertUpdate);
            string strLine;
            while ((strLine = strReader.ReadLine()) != null)
            {
                string[] lineParts = strLine.Split('|');
                if (lineParts.Length == 10)
                {
                    string strDate = lineParts[0].Trim();
                    if (strDate.Length == 10)
                    {
                        double oaDate = ConversionUtils.ParseExactToDateTime(strDate, "yyyy/MM/dd").ToOADate();

                        // One out-of-range date aborts the whole batch with an exception, and
                        // nothing from the batch is written.
                        if (!ValidatorUtils.IsValidOleDate(AuthorizationSessionService.Instance.CurrentServerDate.OADate, oaDate))
                        {
                            throw new Exception(String.Format("InValid Date Value: '{0}',Company ID: {1}", strDate, lineParts[1]));
                        }

                        int companyID = ConversionUtils.ToInt(lineParts[1]);
                        double volume = ConversionUtils.ToDouble(lineParts[2]);
                        double amount = ConversionUtils.ToDouble(lineParts[3]);
                        float dOpen = ConversionUtils.ToFloat(lineParts[4]);
                        float dClose = ConversionUtils.ToFloat(lineParts[5]);
                        float dHigh = ConversionUtils.ToFloat(lineParts[6]);
                        float dLow = ConversionUtils.ToFloat(lineParts[7]);
                        // Any bid-flag value other than "1", including blank, yields true.
                        bool isBid = lineParts[8].Trim() != "1";
                        int sequenceNo = ConversionUtils.ToInt(lineParts[9]);

                        // When the flag is the exact string "True", low is rebuilt from the other
                        // prices. For example, open 10, stored low 0.5, high 12 and close 11 give
                        // 10 - 0.5 + (12 - 11) = 10.5.
                        if (isDataEncrypted == "True")
                        {
                            dLow = dOpen - dLow + (dHigh - dClose);
                        }

                        // For a repeated company and date, the first line is kept and later lines
                        // are ignored.
                        if (!hashTabData.ContainsKey(companyID))
                        {
                            SortedList newRecords = new SortedList();
                            newRecords.Add(oaDate, new FlatFilesUtils.TradingRecord(oaDate, companyID, dOpen, dClose, dHigh, dLow, volume, amount, isBid, sequenceNo));
                            hashTabData.Add(companyID, newRecords);
                        }
                        else
                        {
                            SortedList newRecords = (SortedList)hashTabData[companyID];
                            if (!newRecords.ContainsKey(oaDate))
                            {
                                newRecords.Add(oaDate, new FlatFilesUtils.TradingRecord(oaDate, companyID, dOpen, dClose, dHigh, dLow, volume, amount, isBid, sequenceNo));
                            }
                        }
                    }
                }
            }

            WriteQuotesToFlatFiles("eod", hashTabData);
        }
        /// <summary>
        /// Same parsing rules as InsertDataForLive, but each date is a nineteen-character
        /// "yyyy/MM/dd HH:mm:ss" timestamp. The one-minute write must happen before fifteen-minute
        /// grouping, because grouping changes the one-minute record objects in place.
        /// </summary>
        public void InsertIntraday1minDataForLive(string dataInsertUpdate, string isDataEncrypted)
        {
            Hashtable hashTabData = new Hashtable();
            StringReader strReader = new StringReader(dataInsertUpdate);
            string strLine;
            while ((strLine = strReader.ReadLine()) != null)
            {
                string[] lineParts = strLine.Split('|');
                if (lineParts.Length == 10)
                {
                    string strDateTime = lineParts[0].Trim();
                    // Lines whose timestamp is not exactly nineteen characters long are skipped.
                    if (strDateTime.Length == 19)
                    {
                        double oaDate = ConversionUtils.ParseExactToDateTime(strDateTime, "yyyy/MM/dd HH:mm:ss").ToOADate();

                        if (!ValidatorUtils.IsValidOleDate(AuthorizationSessionService.Instance.CurrentServerDate.OADate, oaDate))
                        {
                            throw new Exception(String.Format("InValid Date Value: '{0}',Company ID: {1}", strDateTime, lineParts[1]));
                        }

                        int companyID = ConversionUtils.ToInt(lineParts[1]);
                        double volume = ConversionUtils.ToDouble(lineParts[2]);
                        double amount = ConversionUtils.ToDouble(lineParts[3]);
                        float dOpen = ConversionUtils.ToFloat(lineParts[4]);
                        float dClose = ConversionUtils.ToFloat(lineParts[5]);
                        float dHigh = ConversionUtils.ToFloat(lineParts[6]);
                        float dLow = ConversionUtils.ToFloat(lineParts[7]);
                        bool isBid = lineParts[8].Trim() != "1";
                        int sequenceNo = ConversionUtils.ToInt(lineParts[9]);

                        if (isDataEncrypted == "True")
                        {
                            dLow = dOpen - dLow + (dHigh - dClose);
                        }

                        if (!hashTabData.ContainsKey(companyID))
                        {
                            SortedList newRecords = new SortedList();
                            newRecords.Add(oaDate, new FlatFilesUtils.TradingRecord(oaDate, companyID, dOpen, dClose, dHigh, dLow, volume, amount, isBid, sequenceNo));
                            hashTabData.Add(companyID, newRecords);
                        }
                        else
                        {
                            SortedList newRecords = (SortedList)hashTabData[companyID];
                            if (!newRecords.ContainsKey(oaDate))
                            {
                                newRecords.Add(oaDate, new FlatFilesUtils.TradingRecord(oaDate, companyID, dOpen, dClose, dHigh, dLow, volume, amount, isBid, sequenceNo));
                            }
                        }
                    }
                }
            }

            WriteQuotesToFlatFiles("1min", hashTabData);

            // Grouping is done per company on its already sorted one-minute list, so buckets never
            // mix companies.
            Hashtable htFifteenMinutesData = new Hashtable();
            foreach (int companyID in hashTabData.Keys)
            {
                SortedList arrFifteenMinutesData = DoFifteenMinutesGrouping((SortedList)hashTabData[companyID]);
                htFifteenMinutesData.Add(companyID, arrFifteenMinutesData);
            }
            WriteQuotesToFlatFiles("15min", htFifteenMinutesData);
            // Trimming runs after both writes. An exception from either write leaves this step
            // unrun.
            DeleteDataExceededHistoricalLimits("1min");
            DeleteDataExceededHistoricalLimits("15min");
        }

        /// <summary>
        /// Collapses ascending one-minute records into fifteen-minute bars labelled by their end
        /// time. The first record of a bucket becomes the bar and has its Date, High, Low, Close,
        /// Volume and Amount rewritten, so the input objects are changed. Any exception is logged
        /// and an empty list is returned.
        /// </summary>
        private SortedList DoFifteenMinutesGrouping(SortedList arrNewOneMinuteRecords)
        {
            try
            {
                SortedList arrTemp = new SortedList();
                DateTime dtLast = DateTime.MinValue;
                FlatFilesUtils.TradingRecord tdPrev = null;
                foreach (FlatFilesUtils.TradingRecord tdRecord in arrNewOneMinuteRecords.Values)
                {
                    DateTime dtCurrent = ConversionUtils.ParseOADate(tdRecord.Date);
                    // Subtracting one minute and rounding up to the next quarter hour maps each
                    // record to the bucket ending after it. For example, 10:01 goes to 10:00 and
                    // then 10:15, 10:15 goes to 10:14 and then 10:15, and 10:16 goes to 10:15 and
                    // then 10:30. Seconds are carried through unchanged.
                    DateTime dtNew = dtCurrent.AddMinutes(-1);
                    dtNew = dtNew.AddMinutes(15 - (dtNew.Minute % 15));
                    // Only the previous bucket is compared. This works because the input is
                    // sorted, so records of one bucket arrive consecutively. tdPrev is always set
                    // here, because dtLast starts at MinValue and the first record never matches.
                    if (dtNew == dtLast)
                    {
                        tdPrev.High = Math.Max(tdPrev.High, tdRecord.High);
                        tdPrev.Low = Math.Min(tdPrev.Low, tdRecord.Low);
                        // Open and sequence number stay from the bucket's first record. Close is
                        // taken from the latest record, and volume and amount accumulate.
                        tdPrev.Close = tdRecord.Close;
                        tdPrev.Volume = tdPrev.Volume + tdRecord.Volume;
                        tdPrev.Amount = tdPrev.Amount + tdRecord.Amount;
                        arrTemp[tdPrev.Date] = tdPrev;
                    }
                    else
                    {
                        tdPrev = tdRecord;
                        tdPrev.Date = dtNew.ToOADate();
                        arrTemp.Add(tdPrev.Date, tdPrev);
                        dtLast = dtNew;
                    }
                }
                return arrTemp;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new SortedList();
        }

        /// <summary>
        /// Writes each company's sorted records to its market file. Companies with no market
        /// abbreviation are skipped. A general index company, or DJF on NIKKEI, is held back and
        /// written after all the others. If more than one such company is present, each of them
        /// is written after the others.
        /// </summary>
        public void WriteQuotesToFlatFiles(string dataInterval, Hashtable htData)
        {
            // Collects companies whose writes are held back until the main loop finishes, in
            // Hashtable key order.
            List<int> companyIdsForCFD = new List<int>();
            foreach (int companyID in htData.Keys)
            {
                if (MarketsInfoService.Instance.IsGeneralIndexByCompanyID(ConversionUtils.ToString(companyID)))
                {
                    companyIdsForCFD.Add(companyID);
                    continue;
                }
                string marketAbrv = MarketsInfoService.Instance.GetMarketAbrv(ConversionUtils.ToString(companyID));
                if (!string.IsNullOrEmpty(marketAbrv))
                {
                    // Only the NIKKEI market with symbol "DJF" is held back by this branch. Other
                    // companies are written as soon as they are reached.
                    if ((marketAbrv == "NIKKEI") && (MarketsInfoService.Instance.GetCompanySymbol(ConversionUtils.ToString(companyID)) == "DJF"))
                    {
                        companyIdsForCFD.Add(companyID);
                        continue;
                    }
                    FlatFilesUtils.WriteQuotes(ConversionUtils.ToString(companyID), marketAbrv, dataInterval, (SortedList)htData[companyID]);
                }
            }
            foreach (int companyIdForCFD in companyIdsForCFD)
            {
                FlatFilesUtils.WriteQuotes(ConversionUtils.ToString(companyIdForCFD), MarketsInfoService.Instance.GetMarketAbrv(ConversionUtils.ToString(companyIdForCFD)),
                    dataInterval, (SortedList)htData[companyIdForCFD]);
            }
        }

        public void DeleteFileContent(string companyID, string marketAbrv, string interval)
        {
            FlatFilesUtils.DeleteFileContent(companyID, marketAbrv, interval);
        }

        /// <summary>
        /// Forces the next GetDailyMaxDate and GetOneMinuteMaxDate calls to re-read dates from the
        /// files.
        /// </summary>
        public void ClearCachedFirstLastTradingTime()
        {
            _cachedDailyMinOADate.Clear();
            _cachedOneMinuteMinOADate.Clear();
        }

        /// <summary>
        /// Synchronized locks the instance, so concurrent callers cannot both add the same market
        /// id. If GetTradingDate throws, nothing is cached and the exception reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public double GetDailyMaxDate(string marketId)
        {
            if (!_cachedDailyMinOADate.ContainsKey(marketId))
                _cachedDailyMinOADate.Add(marketId, GetTradingDate(marketId, "eod", "last"));

            return _cachedDailyMinOADate[marketId];
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public double GetOneMinuteMaxDate(string marketId)
        {
            if (!_cachedOneMinuteMinOADate.ContainsKey(marketId))
                _cachedOneMinuteMinOADate.Add(marketId, GetTradingDate(marketId, "1min", "last"));

            return _cachedOneMinuteMinOADate[marketId];
        }
        /// <summary>
        /// Returns midnight of the server date three calendar months back, as an OLE date.
        /// </summary>
        public static double GetOneMinuteMinDate()
        {
            return AuthorizationSessionService.Instance.CurrentServerDate.Date.AddMonths(-3).Date.ToOADate();
        }

        /// <summary>
        /// Returns midnight of the server date twenty-four calendar months back, as an OLE date.
        /// </summary>
        public static double GetFifteenMinutesMinDate()
        {
            return AuthorizationSessionService.Instance.CurrentServerDate.Date.AddMonths(-24).Date.ToOADate();
        }

        /// <summary>
        /// Resolves the company whose file represents the market and reads that file's first and
        /// last dates. It returns the first date when type is "first" and the last date for any
        /// other value. A market id of "-1" uses the company info for "4110", and any other id uses
        /// GetGeneralMarketID.
        /// </summary>
        private double GetTradingDate(string marketId, string interval, string type)
        {
            string companyID = null;
            if (!string.IsNullOrEmpty(marketId) && marketId == "-1")
            {
                Common.Market.CompanyRowInfo marketInfo = MarketsInfoService.Instance.GetCompanyInfo("4110");
                if (marketInfo != null)
                    companyID = marketInfo.CompanyID;
            }
            else
            {
                companyID = MarketsInfoService.Instance.GetGeneralMarketID(marketId);
            }
            string marketAbrv = MarketsInfoService.Instance.MarketAbrvByID(marketId);
            int intCompanyID = ConversionUtils.ToInt(companyID);
            double min = -1;
            double max = -1;
            // Both values start at -1, so a file that yields no dates leaves the chosen one at -1
            // and triggers the exception below.
            FlatFilesUtils.ReadFileFirstLastDate(intCompanyID, marketAbrv, interval, ref min, ref max);
            double result = type == "first" ? min : max;
            if (result == -1)
            {
                throw new Exception(string.Format("{0} date could not be determined", type));
            }
            return result;
        }
        
        public SortedList<double, SplitInfo> GetCompanySplits(int companyId)
        {
            return _splitFlatFile.GetCompanySplits(companyId);
        }


        public bool HasFifteenMinutesData(string marketAbrv)
        {
            try
            {
                foreach (FlatFilesMarket flatFilesMarket in _marketFlatFile.Markets().Values)
                {
                    if (string.Equals(flatFilesMarket.Abrv, marketAbrv, StringComparison.OrdinalIgnoreCase) && flatFilesMarket.HaveFifteenMinutesData == "1")
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        public bool HasOneMinuteData(string marketAbrv)
        {
            try
            {
                foreach (FlatFilesMarket flatFilesMarket in _marketFlatFile.Markets().Values)
                {
                    if (string.Equals(flatFilesMarket.Abrv, marketAbrv, StringComparison.OrdinalIgnoreCase) && flatFilesMarket.HaveOneMinuteData == "1")
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Reads stored bars, then merges real-time full-day minute messages into them. Empty data
        /// returns an empty result, while any exception is logged and returns null. When
        /// adjustedData is true, prices before each split are divided by its ratio.
        /// </summary>
        public ChartHistoricalData GetCompanyData(string symbol, string companyID, string marketAbrv, EnumIntervals companyInterval, int companyIntervalRepeat, int fromDate, bool adjustedData, int minRecordsCount)
        {

            try
            {
                ChartHistoricalData chartHistoricalData = new ChartHistoricalData();

                double[] dmyArr_Date = chartHistoricalData.Dates;
                double[] dmyArr_Open = chartHistoricalData.Opens;
                double[] dmyArr_High = chartHistoricalData.Highs;
                double[] dmyArr_Low = chartHistoricalData.Lows;
                double[] dmyArr_Close = chartHistoricalData.Closes;
                double[] dmyArr_Volume = chartHistoricalData.Volumes;
                double[] dmyArr_Value = chartHistoricalData.Values;

                // The arrays are passed by ref because ReadTradingData may replace them. They are
                // copied back onto the result right after.
                FlatFilesUtils.ReadTradingData(companyID, marketAbrv, symbol, companyInterval, companyIntervalRepeat, fromDate, minRecordsCount,
                                               ref dmyArr_Date, ref dmyArr_Open, ref dmyArr_High, ref dmyArr_Low, ref dmyArr_Close, ref dmyArr_Volume, ref dmyArr_Value);
                chartHistoricalData.Dates = dmyArr_Date;
                chartHistoricalData.Opens = dmyArr_Open;
                chartHistoricalData.Highs = dmyArr_High;
                chartHistoricalData.Lows = dmyArr_Low;
                chartHistoricalData.Closes = dmyArr_Close;
                chartHistoricalData.Volumes = dmyArr_Volume;

                chartHistoricalData.Values = dmyArr_Value;

                SortedList firstLastDayFullMinuteData = FullDayFullMinuteTopicService.Instance.GetRealTimeFullDayFullMinuteData(symbol, companyInterval);
                if (firstLastDayFullMinuteData.Count > 0)
                {
                    // functionIndex points at the last filled slot, or -1 when nothing was read,
                    // so each append writes one slot past it.
                    int functionIndex = -1;
                    if ((chartHistoricalData.Dates.Length != 0))
                    {
                        functionIndex = chartHistoricalData.Dates.Length - 1;
                    }

                    // Arrays are grown to fit every message as a new bar. They are shrunk after
                    // the loop to the slots actually used.
                    int temp_ArrayCounter = chartHistoricalData.Dates.Length + firstLastDayFullMinuteData.Count;
                    Array.Resize(ref chartHistoricalData.Dates, temp_ArrayCounter);
                    Array.Resize(ref chartHistoricalData.Opens, temp_ArrayCounter);
                    Array.Resize(ref chartHistoricalData.Highs, temp_ArrayCounter);
                    Array.Resize(ref chartHistoricalData.Lows, temp_ArrayCounter);
                    Array.Resize(ref chartHistoricalData.Closes, temp_ArrayCounter);
                    Array.Resize(ref chartHistoricalData.Volumes, temp_ArrayCounter);
                    Array.Resize(ref chartHistoricalData.Values, temp_ArrayCounter);

                    foreach (FullDayFullMinuteStreamerMessageInfo fdfmMessage in firstLastDayFullMinuteData.Values)
                    {
                        FullDataPacket fullData = new FullDataPacket(fdfmMessage);
                        // For non-minute intervals, a message whose date already exists overwrites
                        // that bar instead of adding one. Minute intervals always append.
                        if (companyInterval != EnumIntervals.Minutes)
                        {
                            int availableIndex = Array.IndexOf(chartHistoricalData.Dates, fullData.OADate);
                            if (availableIndex != -1)
                            {
                                chartHistoricalData.Opens[availableIndex] = fullData.Open;
                                chartHistoricalData.Highs[availableIndex] = fullData.High;
                                chartHistoricalData.Lows[availableIndex] = fullData.Low;
                                chartHistoricalData.Closes[availableIndex] = fullData.Close;
                                chartHistoricalData.Volumes[availableIndex] = fullData.Volume;
                                chartHistoricalData.Values[availableIndex] = fullData.Value;
                                continue;
                            }
                        }
                        functionIndex++;
                        chartHistoricalData.Dates[functionIndex] = fullData.OADate;
                        chartHistoricalData.Opens[functionIndex] = fullData.Open;
                        chartHistoricalData.Highs[functionIndex] = fullData.High;
                        chartHistoricalData.Lows[functionIndex] = fullData.Low;
                        chartHistoricalData.Closes[functionIndex] = fullData.Close;
                        chartHistoricalData.Volumes[functionIndex] = fullData.Volume;
                        chartHistoricalData.Values[functionIndex] = fullData.Value;
                    }

                    // Turns the last index into a count. For example, 100 stored bars and 3
                    // messages, one of them matching, grow the arrays to 103. The index moves from
                    // 99 to 101, and the final size is 102.
                    functionIndex++;

                    Array.Resize(ref chartHistoricalData.Dates, functionIndex);
                    Array.Resize(ref chartHistoricalData.Opens, functionIndex);
                    Array.Resize(ref chartHistoricalData.Highs, functionIndex);
                    Array.Resize(ref chartHistoricalData.Lows, functionIndex);
                    Array.Resize(ref chartHistoricalData.Closes, functionIndex);
                    Array.Resize(ref chartHistoricalData.Volumes, functionIndex);
                    Array.Resize(ref chartHistoricalData.Values, functionIndex);
                }

                int intHistoricalLenght = chartHistoricalData.Dates.Length;
                if (intHistoricalLenght < 1)
                {
                    return new ChartHistoricalData();
                }

                chartHistoricalData.Splits = GetCompanySplits(ConversionUtils.ToInt(companyID));

                // Every split is applied to every bar before its split date, so several splits
                // compound. With ratio 2, a close of 20 becomes 10 and a volume of 1000 becomes
                // 2000. Values are left unadjusted.
                if (adjustedData)
                {
                    //Add Splits Data
                    foreach (SplitInfo split in chartHistoricalData.Splits.Values)
                    {
                        for (int index = 0; index <= intHistoricalLenght - 1; index++)
                        {
                            if (chartHistoricalData.Dates[index] < split.SplitDate)
                            {
                                chartHistoricalData.Opens[index] = chartHistoricalData.Opens[index] / split.Ratio;
                                chartHistoricalData.Highs[index] = chartHistoricalData.Highs[index] / split.Ratio;
                                chartHistoricalData.Lows[index] = chartHistoricalData.Lows[index] / split.Ratio;
                                chartHistoricalData.Closes[index] = chartHistoricalData.Closes[index] / split.Ratio;
                                chartHistoricalData.Volumes[index] = chartHistoricalData.Volumes[index] * split.Ratio;
                            }
                        }
                    }
                }

                // Volumes is made to point at the same array as Values, so the values array is
                // returned in both fields.
                if (clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume)
                {
                    chartHistoricalData.Volumes = chartHistoricalData.Values;
                }

                return chartHistoricalData;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }
    }
}
