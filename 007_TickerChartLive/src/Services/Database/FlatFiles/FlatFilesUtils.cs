/*
 * Stores and reads per-company price bars in flat binary files, one fixed 40-byte record per bar,
 * under directories named by salted, truncated MD5 hashes of the interval and market. WriteQuotes
 * compares incoming records with those already saved from the first incoming day onward, then
 * replaces only the differing tail of the file. ReadTradingData binary-searches a start offset,
 * decodes records into parallel arrays and rejects invalid or out-of-order dates.
 * NormalizeDBLargeFiles trims an oversized file to a recent date window. Marker files flag
 * corrupted data or companies needing a full update, and a separate pair of methods reads and
 * writes text files through a byte-wise XOR.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Common;
using Common.ServerLogger;
using Microsoft.VisualBasic;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database.FlatFiles
{
    public class FlatFilesUtils
    {
        /// <summary>
        /// Maps each salted input to its truncated hash; it is shared by all callers and is read
        /// and written only inside the synchronized MD5 method.
        /// </summary>
        private static Dictionary<string, string> md5Cache = new Dictionary<string, string>();

        /// <summary>
        /// One bar as held in memory; only Date, Open, High, Low, Close, Volume and Amount go to
        /// disk, so CompanyID, MarketID and IsDeleted are lost in a file round trip.
        /// </summary>
        public class TradingRecord
        {
            public double Date;
            public int CompanyID;
            public float Open;
            public float High;
            public float Low;
            public float Close;
            public double Volume;
            public double Amount;
            public bool IsDeleted;
            public int MarketID;

            public TradingRecord(double date, int companyID, float open, float high, float low, float close, double volume, double amount, bool isDeleted, int marketID)
            {
                Date = date;
                CompanyID = companyID;
                Open = open;
                High = high;
                Low = low;
                Close = close;
                Volume = volume;
                Amount = amount;
                IsDeleted = isDeleted;
                MarketID = marketID;
            }

            /// <summary>
            /// Decodes the layout written by ToByteArray; a buffer of any other length leaves every
            /// field at its default, so Date reads as 0.
            /// </summary>
            public TradingRecord(byte[] buffer)
            {
                if (buffer.Length != 40)
                {
                    return;
                }
                Date = BitConverter.ToDouble(buffer, 0);
                Open = BitConverter.ToSingle(buffer, 8);
                High = BitConverter.ToSingle(buffer, 12);
                Low = BitConverter.ToSingle(buffer, 16);
                Close = BitConverter.ToSingle(buffer, 20);
                Volume = BitConverter.ToDouble(buffer, 24);
                Amount = BitConverter.ToDouble(buffer, 32);
            }

            /// <summary>
            /// Layout: Date double at 0, then Open, High, Low and Close floats at 8, 12, 16 and 20,
            /// Volume double at 24 and Amount double at 32, in the machine's byte order via
            /// BitConverter.
            /// </summary>
            public byte[] ToByteArray()
            {
                Byte[] retArray = new byte[40];
                Int16 startIndex = 0;

                Array.Copy(BitConverter.GetBytes(Date), 0, retArray, 0, 8);
                startIndex += 8;
                Array.Copy(BitConverter.GetBytes(Open), 0, retArray, startIndex, 4);
                startIndex += 4;
                Array.Copy(BitConverter.GetBytes(High), 0, retArray, startIndex, 4);
                startIndex += 4;
                Array.Copy(BitConverter.GetBytes(Low), 0, retArray, startIndex, 4);
                startIndex += 4;
                Array.Copy(BitConverter.GetBytes(Close), 0, retArray, startIndex, 4);
                startIndex += 4;
                Array.Copy(BitConverter.GetBytes(Volume), 0, retArray, startIndex, 8);
                startIndex += 8;
                Array.Copy(BitConverter.GetBytes(Amount), 0, retArray, startIndex, 8);
                return retArray;
            }
        }

        /// <summary>
        /// The Synchronized attribute on a static method locks on the type, so the cache lookup and
        /// insert cannot interleave across threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string MD5(string text)
        {
            // The fixed suffix is appended before the lookup, so the cache key is the salted text.
            text = text + "FLAT_DB_SALT_PLACEHOLDER";

            if (md5Cache.ContainsKey(text))
            {
                return md5Cache[text];
            }

            var sRetValue = CryptographyUtils.ComputeMD5(text);
            // Only the first 20 characters of the digest are kept, and they serve as a directory
            // name.
            if (sRetValue.Length > 20)
            {
                sRetValue = sRetValue.Substring(0, 20);
            }
            md5Cache.Add(text, sRetValue);
            return sRetValue;
        }

        /// <summary>
        /// serverRecords must hold at least one TradingRecord, ordered oldest first, or
        /// GetByIndex(0) throws.
        /// </summary>
        public static void WriteQuotes(string companyID, string marketAbrv, string interval, SortedList serverRecords)
        {
            // The path is base, hash of interval, hash of market, then companyID.dat; the readers
            // build the same path, so the interval and market strings must match exactly.
            var filePath = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + MD5(interval) + Path.DirectorySeparatorChar + MD5(marketAbrv) + Path.DirectorySeparatorChar + companyID + ".dat";
            var dirName = new FileInfo(filePath);
            if (dirName.Directory == null)
            {
                return;
            }
            if (!Directory.Exists(dirName.Directory.FullName))
            {
                Directory.CreateDirectory(dirName.Directory.FullName);
            }
            // OpenOrCreate lets a new company start from an empty file, where no saved records are
            // found and every server record is appended.
            using (var fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                var originalFileLength = fs.Length;
                var firstDate = ((TradingRecord)serverRecords.GetByIndex(0)).Date;
                // Read all saved records:
                var savedRecords = ReadSavedRecordsFromDate(fs, firstDate);
                // Saved records come back keyed by file offset, so their index order is oldest
                // first and lines up index by index with serverRecords. Example: 10 saved bars of
                // which the last 3 fall on or after the first server day, and 4 server bars whose
                // first 2 are equal, give index 2.
                var indexAtWhichToSave = FindIndexAtWhichToSave(serverRecords, savedRecords);
                // Delete old records:
                if (savedRecords.Count > indexAtWhichToSave)
                {
                    // Cuts off the saved records from the first mismatch on; in the example 3 - 2
                    // = 1 record goes, so a 400-byte file shrinks to 360.
                    fs.SetLength(originalFileLength - ((40) * (savedRecords.Count - indexAtWhichToSave)));
                    // Replacing exactly one record, normally the latest bar being updated, is
                    // routine; any other count flags the company for a full update of this
                    // interval.
                    if (savedRecords.Count - indexAtWhichToSave != 1)
                    {
                        MarkThisCompanyForZenraNixFullUpdate(marketAbrv, companyID, interval);
                    }
                }
                // Every server record already matches the file, so nothing is written.
                if (indexAtWhichToSave == serverRecords.Count)
                {
                    return;
                }
                // Write new records
                var arrayOfLength = new byte[(serverRecords.Count - indexAtWhichToSave) * 40];
                for (var i = indexAtWhichToSave; i < serverRecords.Count; i++)
                {
                    var record = (TradingRecord)serverRecords.GetByIndex(i);
                    var startIndex = (i - indexAtWhichToSave) * 40;
                    Buffer.BlockCopy(record.ToByteArray(), 0, arrayOfLength, startIndex, 40);
                }
                // This is the same offset as the truncation point; in the example the two new
                // records land at 360 and the file ends at 440 bytes.
                var pos = originalFileLength - ((40) * (savedRecords.Count - indexAtWhichToSave));
                fs.Seek(pos, SeekOrigin.Begin);
                fs.Write(arrayOfLength, 0, arrayOfLength.Length);
            }
        }

        /// <summary>
        /// Fills the seven arrays with bars from the company's file for the chosen interval,
        /// replacing whatever the references held; when the file is missing they are left
        /// untouched. The range starts at fromDate or far enough back to give
        /// minRetrivedRecordsCount records, whichever is earlier.
        /// </summary>
        public static void ReadTradingData(string companyID, string marketAbrv, string symbol, EnumIntervals interval, int intervalRepeat, int fromDate, int minRetrivedRecordsCount, ref double[] dDate, ref double[] dOpen, ref double[] dHigh, ref double[] dLow, ref double[] dClose, ref double[] dVolume, ref double[] dAmount)
        {
            var tmpInterval = "";
            switch (interval)
            {
                case EnumIntervals.eFifteenMinutes:
                    // Repeats that are multiples of 15 read 5-minute bars with the count scaled by
                    // repeat/5; otherwise 1-minute bars with the count scaled by the repeat, e.g.
                    // 20 bars of 10 minutes become 200 one-minute bars.
                    if (intervalRepeat % 15 == 0)
                    {
                        tmpInterval = "5-Minute";
                        minRetrivedRecordsCount = (int)(minRetrivedRecordsCount * (intervalRepeat / 5.0));
                    }
                    else
                    {
                        tmpInterval = "1-Minute";
                        minRetrivedRecordsCount = minRetrivedRecordsCount * intervalRepeat;
                    }
                    break;
                case EnumIntervals.eDaily:
                    tmpInterval = "Daily";
                    minRetrivedRecordsCount = minRetrivedRecordsCount;
                    break;
                // Weekly bars are built from daily ones, so five daily records are requested per
                // week.
                case EnumIntervals.eWeekly:
                    tmpInterval = "Daily";
                    minRetrivedRecordsCount = minRetrivedRecordsCount * 5;
                    break;
                // The period intervals set the count to -1, which leaves minPos at 0 below and so
                // reads the file from its start.
                case EnumIntervals.ePeriods1Minute:
                    tmpInterval = "1-Minute";
                    minRetrivedRecordsCount = -1;
                    break;
                case EnumIntervals.ePeriods5Minute:
                    tmpInterval = "5-Minute";
                    minRetrivedRecordsCount = -1;
                    break;
                case EnumIntervals.ePeriods30Minute:
                    tmpInterval = "30-Minute";
                    minRetrivedRecordsCount = -1;
                    break;
            }
            var filePath = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + MD5(tmpInterval) + Path.DirectorySeparatorChar + MD5(marketAbrv) + Path.DirectorySeparatorChar + companyID + ".dat";
            if (!File.Exists(filePath))
            {
                return;
            }
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                var length = fs.Length;
                long startPos = 0;
                if (fromDate != -1)
                {
                    // With orNearest the result is the offset of the first record dated on or
                    // after fromDate, or the file length if every record is earlier.
                    startPos = DatePosition(fs, fromDate, true);
                }
                if (startPos < 0)
                {
                    startPos = 0;
                }
                long minPos = 0;
                if (minRetrivedRecordsCount > -1)
                {
                    // Example: 1000 records (40000 bytes) and a count of 20 give minPos 39200; a
                    // count larger than the file goes negative and is clamped to 0.
                    minPos = length - (minRetrivedRecordsCount * 40);
                }
                if (minPos < 1)
                {
                    minPos = 0;
                }

                // The earlier offset wins: fromDate at record 990 gives 39600, so reading starts
                // at 39200 and yields 20 bars.
                var startPos2 = Math.Min(minPos, startPos);
                var arrayLength = 0;
                if (length > (0))
                {
                    // A trailing partial record is dropped by the integer division.
                    arrayLength = (int)((length - startPos2) / 40);
                }

                dDate = new double[arrayLength];
                dOpen = new double[arrayLength];
                dHigh = new double[arrayLength];
                dLow = new double[arrayLength];
                dClose = new double[arrayLength];
                dVolume = new double[arrayLength];
                dAmount = new double[arrayLength];

                double prev_Date = -1;
                double prev_Volume = -1;

                for (var i = 0; i < arrayLength; i++)
                {
                    fs.Seek(startPos2, SeekOrigin.Begin);
                    var buffer = new byte[40];
                    fs.Read(buffer, 0, buffer.Length);
                    var recordInfo = new TradingRecord(buffer);

                    // Each date must pass the validity check against the current server date and
                    // be strictly later than the previous one; the first violation leaves a
                    // corruption marker and aborts with the arrays partly filled.
                    if (!ValidatorUtils.IsValidOleDate(AuthorizationSessionService.Instance.CurrentServerDate.OADate, recordInfo.Date) || recordInfo.Date <= prev_Date)
                    {
                        MarkAsCorruptedDataFile(companyID, tmpInterval);
                        throw new Exception($"Invalid data fetched from db>> recordInfo.Date:" + recordInfo.Date + ", companyID:" + companyID + ", InterVal:" + interval +
                                            ", intervalRepeat:" + intervalRepeat + ", PrevDate:" + prev_Date + ", prev_Volume:" + prev_Volume + ")");
                    }

                    dDate[i] = recordInfo.Date;
                    // Prices are stored as floats and become doubles after rounding for the
                    // symbol's market.
                    dOpen[i] = Markets.MarketRoundingManagementService.Instance.RoundAccordingToMarket(symbol, recordInfo.Open, 4);
                    dHigh[i] = Markets.MarketRoundingManagementService.Instance.RoundAccordingToMarket(symbol, recordInfo.High, 4);
                    dLow[i] = Markets.MarketRoundingManagementService.Instance.RoundAccordingToMarket(symbol, recordInfo.Low, 4);
                    dClose[i] = Markets.MarketRoundingManagementService.Instance.RoundAccordingToMarket(symbol, recordInfo.Close, 4);
                    dVolume[i] = recordInfo.Volume;
                    dAmount[i] = recordInfo.Amount;

                    prev_Date = recordInfo.Date;
                    prev_Volume = recordInfo.Volume;
                    startPos2 = startPos2 + 40;
                }
            }
        }
        /// <summary>
        /// Drops an empty companyID_interval.corrupted marker; the market is not part of the name.
        /// Errors are only logged, so the caller's own exception still surfaces.
        /// </summary>
        private static void MarkAsCorruptedDataFile(string companyID, string tmpInterval)
        {
            try
            {
                var dirCorruptedFiles = new DirectoryInfo(FilesPaths.PATH_MarkAsCorruptedFiles);
                if (!dirCorruptedFiles.Exists)
                {
                    dirCorruptedFiles.Create();
                }
                var corruptedFile = new FileInfo(Path.Combine(dirCorruptedFiles.FullName, companyID + "_" + tmpInterval + ".corrupted"));
                if (!corruptedFile.Exists)
                {
                    corruptedFile.Create().Dispose();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Empties the file in place while keeping it on disk; FileMode.Open throws if the file
        /// does not exist.
        /// </summary>
        public static void DeleteFileContent(string companyID, string marketAbrv, string interval)
        {
            using (var fs = new FileStream(FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + MD5(interval) + Path.DirectorySeparatorChar + MD5(marketAbrv) + Path.DirectorySeparatorChar + companyID + ".dat", FileMode.Open, FileAccess.Write))
            {
                fs.SetLength(0);
            }
        }

        /// <summary>
        /// Returns how many leading records of both lists match, which is where writing must start.
        /// Dates are not compared, only prices, volume and amount, and a server record flagged
        /// IsDeleted never matches, so it and every later record are rewritten.
        /// </summary>
        private static int FindIndexAtWhichToSave(SortedList serverRecords, SortedList savedRecords)
        {
            if (savedRecords.Count == 0)
            {
                return 0;
            }
            var i = 0;
            for (; i < serverRecords.Count; i++)
            {
                // Running out of saved records ends the match; the remaining server records are
                // new.
                if (savedRecords.Count == i)
                {
                    break;
                }
                var savedRecord = (TradingRecord)savedRecords.GetByIndex(i);
                var serverRecord = (TradingRecord)serverRecords.GetByIndex(i);
                if (!AreRecordsEqual(savedRecord, serverRecord))
                {
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Leaves firstDate and lastDate unchanged when the file is missing or empty.
        /// </summary>
        public static void ReadFileFirstLastDate(int companyID, string marketAbrv, string interval, ref double firstDate, ref double lastDate)
        {
            var filePath = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + MD5(interval) + Path.DirectorySeparatorChar + MD5(marketAbrv) + Path.DirectorySeparatorChar + companyID + ".dat";
            if (!File.Exists(filePath))
            {
                return;
            }
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                ReadFileFirstLastDate(fs, ref firstDate, ref lastDate);
            }
        }
        private static void ReadFileFirstLastDate(FileStream fs, ref double firstDate, ref double lastDate)
        {
            if (fs.Length < (1))
            {
                return;
            }
            fs.Seek(0, SeekOrigin.Begin);
            var buffer = new byte[8];
            fs.Read(buffer, 0, buffer.Length);
            firstDate = BitConverter.ToDouble(buffer, 0);
            // The last record starts 40 bytes before the end, and only its 8-byte date is read.
            fs.Seek(fs.Length - (40), SeekOrigin.Begin);
            var buffer2 = new byte[8];
            fs.Read(buffer2, 0, buffer2.Length);
            lastDate = BitConverter.ToDouble(buffer2, 0);
        }

        /// <summary>
        /// Walks backwards from the last record and stops at the first one whose whole day is
        /// before fromDate's day, so every bar of the first server day is included even if it is
        /// earlier within that day. Keys are byte offsets, which SortedList orders ascending.
        /// </summary>
        private static SortedList ReadSavedRecordsFromDate(FileStream fs, double fromDate)
        {
            var retRecords = new SortedList();
            var pos = fs.Length - 40;
            var date = (int)Math.Floor(fromDate);
            while (pos >= 0)
            {
                fs.Seek(pos, SeekOrigin.Begin);
                var buffer = new byte[40];
                fs.Read(buffer, 0, buffer.Length);
                var pRecord = new TradingRecord(buffer);
                if ((int)Math.Floor(pRecord.Date) < date)
                {
                    break;
                }
                retRecords.Add(pos, pRecord);
                pos -= 40;
            }
            return retRecords;
        }

        /// <summary>
        /// Keeps the newest two years of records, or three months for 1-Min, counted from the day
        /// of marketLastTradingDate, but only in files larger than 13500 records, or 35640 for
        /// 1-Min.
        /// </summary>
        public static void NormalizeDBLargeFiles(string marketAbrv, string interval, double marketLastTradingDate)
        {
            double minDate;
            var fileMaxSize = (40) * 13500;
            var tmp = ConversionUtils.ParseOADate((int)Math.Floor(marketLastTradingDate));
            tmp = tmp.AddYears(-2);
            minDate = tmp.ToOADate();
            if (interval == "1-Min")
            {
                tmp = ConversionUtils.ParseOADate((int)Math.Floor(marketLastTradingDate));
                tmp = tmp.AddMonths(-3);
                minDate = tmp.ToOADate();
                fileMaxSize = (40) * 35640;
            }
            var directoryPath = FilesPaths.FlatDatabasePath + Path.DirectorySeparatorChar + MD5(interval) + Path.DirectorySeparatorChar + MD5(marketAbrv);
            if (!Directory.Exists(directoryPath))
            {
                return;
            }
            var directories = new DirectoryInfo(directoryPath);
            var allFilesInDir = directories.GetFiles();
            foreach (var filei in allFilesInDir)
            {
                var fileInfo = filei;
                if (fileInfo.Length <= fileMaxSize)
                {
                    continue;
                }
                // The cast drops the fraction, so the cutoff is the start of that day.
                TrimFile(fileInfo.FullName, (long)minDate);
                // Only the first oversized file found is trimmed per call, because the loop
                // returns right after it.
                return;
            }
        }

        /// <summary>
        /// Rewrites the file without the records dated before minDate. DatePosition returns -1 here
        /// only for an empty file, and an offset equal to the length leaves the file empty.
        /// </summary>
        private static void TrimFile(string filePath, long minDate)
        {
            var fileBytes = File.ReadAllBytes(filePath);
            var index = DatePosition(fileBytes, minDate, true);
            if (index == -1)
            {
                return;
            }
            var newFileBytes = new byte[fileBytes.Length - index];
            Buffer.BlockCopy(fileBytes, (int)index, newFileBytes, 0, newFileBytes.Length);
            File.WriteAllBytes(filePath, newFileBytes);
        }

        /// <summary>
        /// Returns an empty string for a missing file; otherwise undoes WriteFile's byte transform
        /// before UTF-8 decoding.
        /// </summary>
        public static string ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return "";
            }
            var fileBytes = File.ReadAllBytes(filePath);
            EncryptDecryptData(ref fileBytes);
            return Encoding.UTF8.GetString(fileBytes);
        }

        public static void WriteFile(string filePath, string data, bool copy = false)
        {
            var bytes = Encoding.UTF8.GetBytes(data);
            EncryptDecryptData(ref bytes);
            var info = new FileInfo(filePath);
            if (info.DirectoryName == null)
            {
                return;
            }
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            // The copy is written before the main file, beside it.
            if (copy)
            {
                FileUtils.WriteAllBytesAndBlockTillFinished(filePath + ".copy", bytes);
            }
            FileUtils.WriteAllBytesAndBlockTillFinished(filePath, bytes);
        }

        /// <summary>
        /// XORs every byte with the character code of "w"; applying it twice restores the input, so
        /// reading and writing share this routine.
        /// </summary>
        private static void EncryptDecryptData(ref byte[] arrBytes)
        {
            for (var i = 0; i <= arrBytes.Length - 1; i++)
            {
                arrBytes[i] = (byte)(arrBytes[i] ^ Strings.Asc("w"));
            }
        }

        /// <summary>
        /// Binary search over records by their leading date, returning a byte offset; records must
        /// be in ascending date order. An exact match returns that record's offset; otherwise
        /// orNearest gives the insertion point, the first record dated later. Example: dates 1, 2,
        /// 4 and a search for 3 end with min 2, offset 80, the record dated 4.
        /// </summary>
        private static long DatePosition(FileStream fs, double dDate, bool orNearest = false)
        {
            var length = fs.Length;
            if (length < (1))
            {
                return -1;
            }
            long min = 0;
            // max starts one past the last index; the guard below stops the search before it reads
            // past the end.
            var max = length / 40;
            while (min <= max)
            {
                var idx = (long)Math.Floor((((max + min)) / (2.0)));
                if (idx * (40) >= length)
                {
                    break;
                }
                fs.Seek((int)(idx * (40)), SeekOrigin.Begin);
                var buffer = new byte[8];
                fs.Read(buffer, 0, buffer.Length);
                var bufDate = BitConverter.ToDouble(buffer, 0);
                if (bufDate > dDate)
                {
                    max = idx - 1;
                }
                else if (bufDate < dDate)
                {
                    min = idx + 1;
                }
                else if (bufDate == dDate)
                {
                    return idx * (40);
                }
            }
            if (orNearest)
            {
                return min * (40);
            }
            return -1;
        }
        /// <summary>
        /// Runs the same search as the stream version, reading dates straight from an in-memory
        /// copy of the file.
        /// </summary>
        private static long DatePosition(byte[] fileBytes, double dDate, bool orNearest = false)
        {
            long length = fileBytes.Length;
            if (length < (1))
            {
                return -1;
            }
            long min = 0;
            var max = length / 40;
            while (min <= max)
            {
                var idx = (long)Math.Floor((((max + min)) / (2.0)));
                if (idx * (40) >= length)
                {
                    break;
                }
                var bufDate = BitConverter.ToDouble(fileBytes, (int)(idx * (40)));
                if (bufDate > dDate)
                {
                    max = idx - 1;
                }
                else if (bufDate < dDate)
                {
                    min = idx + 1;
                }
                else if (bufDate == dDate)
                {
                    return idx * (40);
                }
            }
            if (orNearest)
            {
                return min * (40);
            }
            return -1;
        }

        private static bool AreRecordsEqual(TradingRecord record1, TradingRecord record2)
        {
            return record1.Open == record2.Open && record1.High == record2.High && record1.Low == record2.Low &&
                   record1.Close == record2.Close &&
                   record1.Volume == record2.Volume && record1.Amount == record2.Amount && !record2.IsDeleted;
        }

        /// <summary>
        /// Flags the company for a full update in the Daily, 1-Min and 5-Min intervals.
        /// </summary>
        public static void MarkThisCompanyForZenraNixFullUpdate(string marketAbrv, string companyID)
        {
            MarkThisCompanyForZenraNixFullUpdate(marketAbrv, companyID, $"Daily");
            MarkThisCompanyForZenraNixFullUpdate(marketAbrv, companyID, $"1-Min");
            MarkThisCompanyForZenraNixFullUpdate(marketAbrv, companyID, $"5-Min");
        }
        /// <summary>
        /// Creates an empty companyID_interval_marketAbrv.incomplete marker unless one exists;
        /// failures are logged, not thrown, so a write in WriteQuotes still completes.
        /// </summary>
        private static void MarkThisCompanyForZenraNixFullUpdate(string marketAbrv, string companyID, string interval)
        {
            try
            {
                var path = FilesPaths.PATH_ZENRANIX_FULL_UPDATE_COMPANIES;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path += Path.DirectorySeparatorChar + $"{companyID}_{interval}_{marketAbrv}.incomplete";
                if (!File.Exists(path))
                {
                    using (new FileStream(path, FileMode.CreateNew))
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
