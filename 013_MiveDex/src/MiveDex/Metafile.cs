/*
 * Keeps one security's quote data file in step with the master and index files that list it, and
 * can ask a running charting process to refresh. A Metafile is built from existing header records,
 * or a new one is registered by the third constructor, which writes the master entry and an empty
 * data file. Quotes are staged in the sorted quotes list by the Add methods and written only by
 * Save, which finds the master entry with RecordNumber and patches its date fields under a named
 * mutex. Save then writes the record count and quote bytes under a per-symbol mutex and clears the
 * staged list. The delete methods and the date, time and count properties read or cut the data
 * file directly, and treat its first record-sized block as a header rather than a quote.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using q;
using CsvRecords;
namespace MiveDex
{

    /// <summary>
    /// One security as stored on disk. The data file begins with a header block of _metaFileSize
    /// bytes, followed by fixed-size quote records of the same size.
    /// </summary>
    public class Metafile
    {
        [DllImport("user32", SetLastError = false)]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref uint processId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32", SetLastError = false)]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// Callback shape for EnumChildWindows; returning true asks Windows to keep enumerating.
        /// </summary>
        public delegate bool EnumWindowProcess(IntPtr Handle, IntPtr Parameter);

        [DllImport("user32", SetLastError = false)]
        public static extern bool SendMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32", SetLastError = false)]
        public static extern IntPtr GetDlgItem(IntPtr hWnd, int nIDDlgItem);

        [DllImport("user32.dll", SetLastError = false)]
        public static extern bool EnumChildWindows(IntPtr WindowHandle, EnumWindowProcess Callback, IntPtr lParam);


        /// <summary>
        /// Full path of the data file. The delete methods and the read properties open this path
        /// directly, and Save and RecordNumber use its folder to find the master files.
        /// </summary>
        public string File;
        /// <summary>
        /// Bytes per quote record, which is also the size of the header block at the start of the
        /// data file. The delete methods step through the file by this amount, and FileRecordsCount
        /// divides by it.
        /// </summary>
        private int _metaFileSize;
        public string Name;
        public string Symbol;
        public int FDate;
        public int LDate;
        public string TimeFrame;
        /// <summary>
        /// Quotes staged for the next Save, keyed by offset date for daily bars and by offset date
        /// times 1000000 plus time for intraday bars. It is null until the first Add and is set
        /// back to null after a successful Save.
        /// </summary>
        internal SortedList<long, Quote> quotes;


        /// <summary>
        /// Fields per quote record, passed to QuoteByteArray when the staged quotes are turned into
        /// bytes; the third constructor sets it to 8 or 7.
        /// </summary>
        public short RecCount;
        public string FileType;
        public string FirstDateLng;
        public short IDATime;
        public bool IsAdjusted;
        /// <summary>
        /// Chooses which master format RecordNumber and Save use: FormatLayout when true,
        /// LegacyLayout with IndexLayout when false.
        /// </summary>
        private bool _isExtended;
        public float Starttime;
        public float Stoptime;
        public float LastVolume;

        /// <summary>
        /// Loads a security from a legacy master header and its matching extended record. It throws
        /// if the data file does not exist or the record length is not positive.
        /// </summary>
        internal Metafile(string filename, FileHeader mfr, FileRecord emfr)
        {
            File = "";
            Name = "";
            Symbol = "";
            if (!System.IO.File.Exists(filename))
            {
                throw new Exception(string.Concat(StringDecoder.Decode(-640206263 ^ -640206129), filename));
            }
            // A zero record length would make FileRecordsCount divide by zero, and the backward
            // scan in DeleteSecRecord would never move, so it is rejected here.
            if (mfr.RecordLength <= 0)
            {
                throw new Exception(StringDecoder.Decode(-1485152368 ^ -1485152454));
            }
            File = filename;
            _metaFileSize = mfr.RecordLength;
            RecCount = mfr.FieldCount;
            Name = mfr.Name;
            Symbol = mfr.Symbol;
            FDate = mfr.FirstDate;
            LDate = mfr.LastDate;
            TimeFrame = mfr.TimeFrame;
            IDATime = mfr.IdaTime;
            FileType = Convert.ToString(mfr.FileType);
            FirstDateLng = Convert.ToString(emfr.FirstDateLong);
            Starttime = emfr.StartTime;
            Stoptime = emfr.StopTime;
            IsAdjusted = mfr.IsAdjusted;
            _isExtended = false;
        }

        /// <summary>
        /// Loads a security from an extended master header; FirstDateLng, Starttime and Stoptime
        /// are left unset on this path.
        /// </summary>
        internal Metafile(string filename, XFileHeader xmfr)
        {
            File = "";
            Name = "";
            Symbol = "";
            if (!System.IO.File.Exists(filename))
            {
                throw new Exception(string.Concat(StringDecoder.Decode(-1547446362 ^ -1547446496), filename));
            }
            if (xmfr.RecordLength <= 0)
            {
                throw new Exception(StringDecoder.Decode(326180897 ^ 326181003));
            }
            _isExtended = true;
            File = filename;
            _metaFileSize = xmfr.RecordLength;
            RecCount = xmfr.FieldCount;
            Name = xmfr.Name;
            Symbol = xmfr.Symbol;
            FDate = xmfr.FirstDate;
            LDate = xmfr.LastDate;
            TimeFrame = xmfr.TimeFrame;
            IDATime = xmfr.IdaTime;
            FileType = xmfr.FileType;
            IsAdjusted = xmfr.IsAdjusted;
        }

        /// <summary>
        /// Registers a new security and creates its empty data file. File numbers up to 255 fit the
        /// one-byte legacy master; larger numbers take the extended branch, which reads and updates
        /// the extended master's count fields.
        /// </summary>
        internal Metafile(string path, string Symbol, string Desc, string interval, int LastRecNum)
        {
            File = "";
            Name = "";
            this.Symbol = "";
            // A trailing separator makes Path.GetDirectoryName return the folder itself rather
            // than its parent, so later file names resolve inside this folder.
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                path = string.Concat(path, Path.DirectorySeparatorChar.ToString());
            }

            if (LastRecNum <= 255)
            {
                // This one-byte buffer holds the new file number and is written into two files
                // below. Convert.ToByte throws if LastRecNum is negative.
                byte[] buffer = new byte[1];
                FileHeader header = new FileHeader();
                FileRecord record = new FileRecord();
                buffer[0] = Convert.ToByte(LastRecNum);
                header.FileNumber = buffer[0];
                record.FileNumber = header.FileNumber;
                header.Symbol = Symbol;
                record.Symbol = Symbol;
                // A first and last date of -1 mark a security that has no quotes yet.
                header.FirstDate = -1;
                header.LastDate = -1;
                record.FirstDate = header.FirstDate;
                record.FirstDateLong = header.FirstDate;
                record.LastDate = header.LastDate;
                header.Name = Desc;
                record.Name = header.Name;
                header.FileType = 25856;
                record.FileType = Convert.ToString(25856);

                // The interval string sets IdaTime to 1, 15, 30 or 0. An interval that matches
                // none of these leaves the value the new FileHeader started with.
                if (interval == StringDecoder.Decode(834744009 ^ 834744257))
                {
                    header.IdaTime = 1;
                }
                else if (interval == StringDecoder.Decode(834744009 ^ 834744285))
                {
                    header.IdaTime = 15;
                }
                else if (interval == StringDecoder.Decode(1065419940 << 5 ^ -266299998))
                {
                    header.IdaTime = 30;
                }
                else if (interval == StringDecoder.Decode(1138168209 >> 6 ^ 17784182))
                {
                    header.IdaTime = 0;
                }
                record.IdaTime = header.IdaTime;

                // Three interval values share one TimeFrame, and a fourth gets a different one.
                if (interval == StringDecoder.Decode(351238485 ^ 351238237)
                    || interval == StringDecoder.Decode(unchecked(267282873 + 157485802) ^ 424768951)
                    || interval == StringDecoder.Decode(784771252 ^ 784771478))
                {
                    header.TimeFrame = StringDecoder.Decode(1484074736 ^ 1484074728);
                }
                else if (interval == StringDecoder.Decode(-1639008251 << 6 ^ -1817313168))
                {
                    header.TimeFrame = StringDecoder.Decode(unchecked(598809331 + -1083556435) ^ -484747086);
                }
                record.TimeFrame = header.TimeFrame;
                header.IsAdjusted = false;
                record.IsDeleted = false;
                record.RecordId = 66;

                // Each field takes 4 bytes, so 8 fields give 32-byte records and 7 fields give
                // 28-byte records.
                if (interval == StringDecoder.Decode(1065419940 << 5 ^ -266300024)
                    || interval == StringDecoder.Decode(1970562279 ^ 1970562547)
                    || interval == StringDecoder.Decode(1503303668 ^ 1503303382))
                {
                    header.FieldCount = 8;
                    header.RecordLength = 32;
                }
                else if (interval == StringDecoder.Decode(368756450 >> 3 ^ 46094828))
                {
                    header.FieldCount = 7;
                    header.RecordLength = 28;
                }
                record.FieldCount = header.FieldCount;

                string directory = Path.GetDirectoryName(path);
                // The master and extended records are serialized from the headers just filled in
                // and are written with the same call shape used below for the new data file's
                // header.
                CvsReader.WriteTo(CvsReader.MasterByteArray(header), directory, StringDecoder.Decode(1866453575 ^ 1866453619), 0, true);
                CvsReader.WriteTo(CvsReader.EMasterByteArray(record), directory, StringDecoder.Decode(1017330724 ^ 1017330784), 0, true);
                // The file number byte is written at positions 1 and 3 of each of two files; these
                // writes pass false, unlike the appends above.
                CvsReader.WriteTo(buffer, directory, StringDecoder.Decode(unchecked(-811404927 - -1184974598) ^ 373569715), 1, false);
                CvsReader.WriteTo(buffer, directory, StringDecoder.Decode(unchecked(-1978999510 + 1210888160) ^ -768111298), 3, false);
                CvsReader.WriteTo(buffer, directory, StringDecoder.Decode(-825697843 >> 3 ^ -103212163), 1, false);
                CvsReader.WriteTo(buffer, directory, StringDecoder.Decode(unchecked(1099869542 + 1906971231) ^ -1288126591), 3, false);
                CvsReader.CreateFile(path, header.getFileName());

                // The data file's header block is one record of zero bytes, 32 or 28 long to match
                // the record length chosen above.
                if (interval == StringDecoder.Decode(~1006863667 ^ -1006863420)
                    || interval == StringDecoder.Decode(1574807925 ^ 1574807649)
                    || interval == StringDecoder.Decode(-673881063 << 4 ^ 2102804658))
                {
                    buffer = new byte[32];
                }
                else if (interval == StringDecoder.Decode(1216118423 >> 6 ^ 19001546))
                {
                    buffer = new byte[28];
                }
                CvsReader.WriteTo(buffer, directory, header.getFileName(), 0, true);

                // After this assignment, File, the size and the other fields describe the new
                // legacy entry, and the return skips the extended branch.
                File = string.Concat(directory, Convert.ToString(Path.DirectorySeparatorChar), header.getFileName());
                _metaFileSize = header.RecordLength;
                RecCount = header.FieldCount;
                Name = header.Name;
                this.Symbol = header.Symbol;
                FDate = header.FirstDate;
                LDate = header.LastDate;
                TimeFrame = header.TimeFrame;
                FileType = Convert.ToString(header.FileType);
                FirstDateLng = Convert.ToString(record.FirstDateLong);
                IsAdjusted = header.IsAdjusted;
                _isExtended = false;
                return;
            }

            XFileHeader xHeader = new XFileHeader();
            FormatLayout layout = FormatLayout.Instance();
            // The extended branch reads the whole extended master so it can take the current entry
            // count from the header.
            byte[] masterData = CvsReader.ReadFile(string.Concat(path, StringDecoder.Decode(unchecked(761553650 - 2051195075) ^ -1289641199)));
            byte[] fileNumberBytes = new byte[2];
            byte[] countBytes = new byte[2];
            // Convert.ToInt16 throws if LastRecNum is above 32767, so extended file numbers must
            // fit in a short.
            long fileNumber = Convert.ToInt16(LastRecNum);
            // Two bytes read little-endian into the count; for example, a low byte of 5 and a high
            // byte of 1 give 5 + 1 × 256 = 261.
            long count = Convert.ToInt16(masterData[layout.RecordCountOffset] + masterData[layout.RecordCountHighOffset] * Math.Pow(2d, 8d));
            xHeader.FirstDate = -1;
            xHeader.LastDate = -1;
            xHeader.Name = Desc;
            xHeader.Symbol = Symbol;

            // Unlike the legacy branch, IdaTime and TimeFrame are chosen together here from the
            // same interval string.
            if (interval == StringDecoder.Decode(896650702 ^ 896650438))
            {
                xHeader.IdaTime = 1;
                xHeader.TimeFrame = StringDecoder.Decode(~1263060976 ^ -1263060969);
            }
            else if (interval == StringDecoder.Decode(1515596595 ^ 129796115 ^ 1575658036))
            {
                xHeader.IdaTime = 15;
                xHeader.TimeFrame = StringDecoder.Decode(169260964 ^ 169260988);
            }
            else if (interval == StringDecoder.Decode(~92743403 ^ -92743626))
            {
                xHeader.IdaTime = 30;
                xHeader.TimeFrame = StringDecoder.Decode(2102383723 ^ 2102383731);
            }
            else if (interval == StringDecoder.Decode(unchecked(1736209910 + 1990835607) ^ -567921987))
            {
                xHeader.TimeFrame = StringDecoder.Decode(-825697843 >> 3 ^ -103212245);
            }

            xHeader.FileNumber = (short)fileNumber;
            // The file number is split into two little-endian bytes; for example, 300 becomes 44
            // and 1.
            fileNumberBytes[0] = Convert.ToByte(fileNumber & 255L);
            fileNumberBytes[1] = Convert.ToByte((fileNumber & 65280L) >> 8);
            // The count is raised by one to cover the entry being added, then split into
            // little-endian bytes the same way.
            count++;
            countBytes[0] = Convert.ToByte(count & 255L);
            countBytes[1] = Convert.ToByte((count & 65280L) >> 8);
            // The new entry is written first, then the updated count goes to both the record-count
            // field and the last-file field, and the file number goes to the next-file field. The
            // +1 on each layout offset matches how Save places bytes with WriteTo.
            CvsReader.WriteTo(CvsReader.XMasterByteArray(xHeader), path, StringDecoder.Decode(766298353 ^ 766298575), 0, true);
            CvsReader.WriteTo(countBytes, path, StringDecoder.Decode(-1547446362 ^ -1547446632), layout.RecordCountOffset + 1, false);
            CvsReader.WriteTo(countBytes, path, StringDecoder.Decode(unchecked(1736209910 + 1990835607) ^ -567921997), layout.LastFileOffset + 1, false);
            CvsReader.WriteTo(fileNumberBytes, path, StringDecoder.Decode(1078490029 << 6 ^ 303884926), layout.NextFileNumberOffset + 1, false);
            CvsReader.CreateFile(path, xHeader.getFileName());

            // The master buffer is reused as the zero-filled header block of the new data file.
            if (interval == StringDecoder.Decode(-1409005705 ^ -1409005953)
                || interval == StringDecoder.Decode(-572737316 << 4 ^ -573862700)
                || interval == StringDecoder.Decode(-92476199 ^ -92475909))
            {
                masterData = new byte[32];
            }
            else if (interval == StringDecoder.Decode(unchecked(598809331 + -1083556435) ^ -484746864))
            {
                masterData = new byte[28];
            }
            CvsReader.WriteTo(masterData, path, xHeader.getFileName(), 0, true);
            // Because path ends with a separator, GetDirectoryName yields the folder without it,
            // and one separator is then added before the file name.
            File = string.Concat(Path.GetDirectoryName(path), Convert.ToString(Path.DirectorySeparatorChar), xHeader.getFileName());

            // The record size and field count are taken from the interval here, because xHeader
            // never had them set.
            if (interval == StringDecoder.Decode(-1321574585 << 4 ^ 329643384)
                || interval == StringDecoder.Decode(~-688718323 ^ 688718054)
                || interval == StringDecoder.Decode(1334791235 ^ 1334791521))
            {
                RecCount = 8;
                _metaFileSize = 32;
            }
            else if (interval == StringDecoder.Decode(unchecked(-1882896407 + -1672498266) ^ 739572415))
            {
                RecCount = 7;
                _metaFileSize = 28;
            }
            Name = xHeader.Name;
            this.Symbol = xHeader.Symbol;
            FDate = xHeader.FirstDate;
            LDate = xHeader.LastDate;
            TimeFrame = xHeader.TimeFrame;
            FileType = Convert.ToString(25856);
            IsAdjusted = false;
            _isExtended = true;
        }

        /// <summary>
        /// Finds this security's entry in the master file by comparing symbols and returns its
        /// zero-based position among the entries after the header record, or -1. It also returns -1
        /// when the master is empty or unreadable. Save relies on this index to place its date
        /// writes.
        /// </summary>
        public int RecordNumber()
        {
            int index = 0;
            if (_isExtended)
            {
                byte[] masterData = CvsReader.ReadFile(Path.GetDirectoryName(File) + Convert.ToString(Path.DirectorySeparatorChar) + StringDecoder.Decode(784771252 ^ 784771466));
                int found = -1;
                FormatLayout layout = FormatLayout.Instance();
                if (masterData != null && masterData.Length != 0)
                {
                    // Record 0 is the header, so the entry count is the file length in records
                    // minus one. For example, 10 records of RecordSize give 9 entries, and entry i
                    // starts at (i + 1) × RecordSize.
                    int recordCount = (int)(masterData.Length / (double)layout.RecordSize - 1d);
                    // The loop stops at the first matching symbol, so if a symbol appears twice,
                    // the earlier entry wins.
                    for (; found < 0 && index < recordCount; index++)
                    {
                        if (Symbol == CvsReader.readXString(masterData, (index + 1) * layout.RecordSize + layout.SymbolOffset, layout.SymbolLength))
                        {
                            found = index;
                        }
                    }
                    return found > -1 ? found : -1;
                }
            }
            else
            {
                byte[] masterData = CvsReader.ReadFile(Path.GetDirectoryName(File) + Convert.ToString(Path.DirectorySeparatorChar) + StringDecoder.Decode(-2063618334 ^ -2063618346));
                int found = -1;
                LegacyLayout layout = LegacyLayout.Instance();
                if (masterData != null && masterData.Length != 0)
                {
                    int recordCount = (int)(masterData.Length / (double)layout.RecordSize - 1d);
                    for (; found < 0 && index < recordCount; index++)
                    {
                        // The legacy master symbol field is read as 14 characters.
                        if (Symbol == CvsReader.readString(masterData, Convert.ToInt32((index + 1) * layout.RecordSize + layout.SymbolOffset), 14))
                        {
                            found = index;
                        }
                    }
                    return found > -1 ? found : -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Stages one daily bar. Subtracting 19000000 turns a full 20YYMMDD date into the stored
        /// 1YYMMDD form. A bar for a date already staged replaces the old one, and LDate follows
        /// the latest staged date in offset form. It returns the staged count.
        /// </summary>
        public object AddDailyQuote(int QDate, float QOpen, float QHigh, float QLow, float QClose, float QVolume)
        {
            QDate -= 19000000;
            Quote quote = new Quote(QDate, 0, QOpen, QHigh, QLow, QClose, QVolume);
            if (quotes == null)
            {
                quotes = new SortedList<long, Quote>();
            }
            long key = QDate;
            if (!quotes.Keys.Contains(key))
            {
                quotes.Add(key, quote);
            }
            else
            {
                quotes[key] = quote;
            }
            // SortedList keeps keys in ascending order, so the last value is the latest date.
            LDate = Convert.ToInt32(quotes.Values[quotes.Count - 1].QDate);
            return quotes.Count;
        }

        /// <summary>
        /// Replaces the final bar on disk. The last record is cut from the file first, then the new
        /// bar is staged, then Save(true) appends everything staged, so the bar takes the removed
        /// record's place. Quotes that were already staged are written in the same append.
        /// </summary>
        public void UpdateLastDailyQuote(int QDate, float QOpen, float QHigh, float QLow, float QClose, float QVolume)
        {
            DeleteLastSecRecord();
            AddDailyQuote(QDate, QOpen, QHigh, QLow, QClose, QVolume);
            Save(true);
        }

        public object AddIntradayQuote(int QDate, int QTime, float QOpen, float QHigh, float QLow, float QClose, float QVolume)
        {
            QDate -= 19000000;
            Quote quote = new Quote(QDate, QTime, QOpen, QHigh, QLow, QClose, QVolume);
            if (quotes == null)
            {
                quotes = new SortedList<long, Quote>();
            }
            // The composite key sorts by date and then by time, as long as QTime stays below
            // 1000000; for example, 1YYMMDD with time 93000 gives 1YYMMDD093000.
            long key = Convert.ToInt64(QDate) * 1000000L + QTime;
            if (!quotes.Keys.Contains(key))
            {
                quotes.Add(key, quote);
            }
            else
            {
                quotes[key] = quote;
            }
            LDate = Convert.ToInt32(quotes.Values[quotes.Count - 1].QDate);
            return quotes.Count;
        }

        /// <summary>
        /// Intraday counterpart of UpdateLastDailyQuote, with the same order of cut, stage and
        /// append.
        /// </summary>
        public void UpdateLastIntradayQuote(int QDate, int QTime, float QOpen, float QHigh, float QLow, float QClose, float QVolume)
        {
            DeleteLastSecRecord();
            AddIntradayQuote(QDate, QTime, QOpen, QHigh, QLow, QClose, QVolume);
            Save(true);
        }

        /// <summary>
        /// Adjusts staged quotes dated before splitDate; the file itself changes only on the next
        /// Save. For example, with a ratio of 2, a close of 50 becomes 25 and a volume of 1000
        /// becomes 2000. Because keys are sorted, the loop stops at the first quote on or after the
        /// split date.
        /// </summary>
        public void Split(float splitRatio, int splitDate)
        {
            if (quotes == null || quotes.Count < 1)
            {
                return;
            }
            // splitDate is passed as a full 20YYMMDD date and is moved to the offset form the
            // quotes use.
            splitDate -= 19000000;
            foreach (long key in quotes.Keys)
            {
                if (Convert.ToInt32(quotes[key].QDate) < splitDate)
                {
                    quotes[key].QOpen /= splitRatio;
                    quotes[key].QHigh /= splitRatio;
                    quotes[key].QLow /= splitRatio;
                    quotes[key].QClose /= splitRatio;
                    quotes[key].QVolume *= splitRatio;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Writes staged quotes and patches the master dates. isAppend adds the bytes after the
        /// existing records; otherwise the staged quotes become the file's only content. It returns
        /// without writing if the symbol is not in the master, and throws if a locked folder cannot
        /// be unlocked.
        /// </summary>
        public void Save(bool isAppend)
        {
            string fileName = "";
            int recordIndex = RecordNumber();
            bool unlocked = true;
            try
            {
                if (recordIndex < 0)
                {
                    return;
                }
                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = File;
                }
                // A locked data folder is unlocked before writing, and the symbol goes into the
                // exception text when that fails.
                if (CvsReader.IsLocked(Path.GetDirectoryName(fileName)))
                {
                    unlocked = CvsReader.UnLock(Path.GetDirectoryName(fileName));
                }
                if (!unlocked)
                {
                    throw new Exception(StringDecoder.Decode(unchecked(1519087477 - -1524264022) ^ -1251616101) + Symbol);
                }

                if (!_isExtended)
                {
                    LegacyLayout masterLayout = LegacyLayout.Instance();
                    IndexLayout indexLayout = IndexLayout.Instance();
                    // Entry offsets skip the header record by adding 1 to recordIndex, and add 1
                    // more for WriteTo. For example, recordIndex 2 gives 3 × RecordSize +
                    // FirstDateOffset + 1.
                    int masterFirstOffset = (recordIndex + 1) * masterLayout.RecordSize + masterLayout.FirstDateOffset + 1;
                    int indexFirstOffset = (recordIndex + 1) * indexLayout.RecordSize + indexLayout.FirstDateOffset + 1;
                    int masterLastOffset = (recordIndex + 1) * masterLayout.RecordSize + masterLayout.LastDateOffset + 1;
                    int indexLastOffset = (recordIndex + 1) * indexLayout.RecordSize + indexLayout.LastDateOffset + 1;
                    int firstDate = -1;
                    // When appending, the first date comes from the first record already in the
                    // file, moved back to offset form. FirstRecordDate returns 0 for a file with
                    // no records, which gives -19000000, and the negative value makes the check
                    // below use the earliest staged quote instead.
                    if (isAppend)
                    {
                        firstDate = FirstRecordDate;
                        firstDate -= 19000000;
                    }
                    else if (quotes != null && quotes.Count > 0)
                    {
                        firstDate = Convert.ToInt32(quotes.Values[0].QDate);
                    }
                    byte[] firstMbf = CvsReader.DatetoMBF(firstDate);
                    byte[] firstCvs = CvsReader.DatetoCVS(firstDate);
                    // The last date starts out equal to the first date and is replaced only when
                    // quotes are staged, so with nothing staged both date fields get the same
                    // value.
                    byte[] lastMbf = CvsReader.DatetoMBF(firstDate);
                    byte[] lastCvs = CvsReader.DatetoCVS(firstDate);
                    if (quotes != null && quotes.Count > 0)
                    {
                        if (firstDate < 0)
                        {
                            firstMbf = CvsReader.DatetoMBF(Convert.ToInt32(quotes.Values[0].QDate));
                            firstCvs = CvsReader.DatetoCVS(Convert.ToInt32(quotes.Values[0].QDate));
                        }
                        lastMbf = CvsReader.DatetoMBF(Convert.ToInt32(quotes.Values[quotes.Count - 1].QDate));
                        lastCvs = CvsReader.DatetoCVS(Convert.ToInt32(quotes.Values[quotes.Count - 1].QDate));
                    }

                    // A machine-wide named mutex serializes master and index updates across
                    // processes, and it is released in finally even if a write throws. The
                    // MBF-form dates go at master-layout offsets and the CVS-form dates at
                    // index-layout offsets.
                    using (Mutex masterMutex = new Mutex(false, StringDecoder.Decode(-1522168350 ^ -1522168752)))
                    {
                        masterMutex.WaitOne();
                        try
                        {
                            CvsReader.WriteTo(firstMbf, Path.GetDirectoryName(fileName), StringDecoder.Decode(-805057894 ^ -805057874), masterFirstOffset, false);
                            CvsReader.WriteTo(firstCvs, Path.GetDirectoryName(fileName), StringDecoder.Decode(-2063618334 ^ -2063618394), indexFirstOffset, false);
                            CvsReader.WriteTo(lastMbf, Path.GetDirectoryName(fileName), StringDecoder.Decode(unchecked(1217789448 - -864873158) ^ 2082662650), masterLastOffset, false);
                            CvsReader.WriteTo(lastCvs, Path.GetDirectoryName(fileName), StringDecoder.Decode(1415024523 ^ 1415024591), indexLastOffset, false);
                        }
                        finally
                        {
                            masterMutex.ReleaseMutex();
                        }
                    }

                    if (quotes != null)
                    {
                        // All staged quotes are serialized together, using RecCount fields in the
                        // TimeFrame form.
                        byte[] quoteBytes = CvsReader.QuoteByteArray(quotes, RecCount, TimeFrame);
                        byte[] countBytes = new byte[2];
                        // The count stored in the header includes the header record itself. For
                        // example, 10 existing records plus 3 staged quotes give 14.
                        // FileRecordsCount is read here, before the append, so the new records are
                        // not counted twice. Only the low 16 bits are kept.
                        if (isAppend)
                        {
                            countBytes[0] = Convert.ToByte(quotes.Count + FileRecordsCount + 1 & 255);
                            countBytes[1] = Convert.ToByte(quotes.Count + FileRecordsCount + 1 >> 8 & 255);
                        }
                        else
                        {
                            countBytes[0] = Convert.ToByte(quotes.Count + 1 & 255);
                            countBytes[1] = Convert.ToByte(quotes.Count + 1 >> 8 & 255);
                        }
                        // The mutex name includes the symbol, so writes to different securities do
                        // not block each other.
                        using (Mutex fileMutex = new Mutex(false, StringDecoder.Decode(2001257685 ^ 2001257745) + Symbol))
                        {
                            fileMutex.WaitOne();
                            try
                            {
                                // The record count goes at position 3 of the data file, and the
                                // quote bytes start after the header block at _metaFileSize + 1.
                                CvsReader.WriteTo(countBytes, Path.GetDirectoryName(fileName), Path.GetFileName(fileName), 3, false);
                                if (quotes.Count > 0)
                                {
                                    CvsReader.WriteTo(quoteBytes, Path.GetDirectoryName(fileName), Path.GetFileName(fileName), _metaFileSize + 1, isAppend);
                                }
                            }
                            finally
                            {
                                fileMutex.ReleaseMutex();
                            }
                        }
                    }
                }
                else
                {
                    FormatLayout layout = FormatLayout.Instance();
                    // The extended master stores each date in the CVSLng form at a single set of
                    // offsets. lastDate stays -1 when nothing is staged.
                    int firstOffset = (recordIndex + 1) * layout.RecordSize + layout.FirstDateOffset + 1;
                    int firstDate = -1;
                    int lastDate = -1;
                    if (isAppend)
                    {
                        firstDate = FirstRecordDate;
                        firstDate -= 19000000;
                    }
                    else if (quotes != null && quotes.Count > 0)
                    {
                        firstDate = Convert.ToInt32(quotes.Values[0].QDate);
                    }
                    if (quotes != null && quotes.Count > 0)
                    {
                        if (firstDate < 0)
                        {
                            firstDate = Convert.ToInt32(quotes.Values[0].QDate);
                        }
                        lastDate = Convert.ToInt32(quotes.Values[quotes.Count - 1].QDate);
                    }
                    byte[] firstBytes = CvsReader.DatetoCVSLng(firstDate);
                    byte[] lastBytes = CvsReader.DatetoCVSLng(lastDate);

                    using (Mutex masterMutex = new Mutex(false, StringDecoder.Decode(-384280483 ^ -384280191)))
                    {
                        masterMutex.WaitOne();
                        try
                        {
                            CvsReader.WriteTo(firstBytes, Path.GetDirectoryName(fileName), StringDecoder.Decode(-1290911907 ^ -1290912157), firstOffset, false);
                            int lastOffset = (recordIndex + 1) * layout.RecordSize + layout.LastDateOffset + 1;
                            CvsReader.WriteTo(lastBytes, Path.GetDirectoryName(fileName), StringDecoder.Decode(20027011 ^ -45226763 ^ -58952888), lastOffset, false);
                            // Three bytes: the entry number recordIndex + 1 in little-endian
                            // order, then a zero. The same bytes are written at positions 11 and
                            // 15.
                            byte[] recordNumberBytes = new byte[] { Convert.ToByte(recordIndex + 1 & 255), Convert.ToByte(recordIndex + 1 >> 8 & 255), 0 };
                            CvsReader.WriteTo(recordNumberBytes, Path.GetDirectoryName(fileName), StringDecoder.Decode(-1321574585 << 4 ^ 329643342), 11, false);
                            CvsReader.WriteTo(recordNumberBytes, Path.GetDirectoryName(fileName), StringDecoder.Decode(1714443969 ^ -1988125224 ^ -279983577), 15, false);
                        }
                        finally
                        {
                            masterMutex.ReleaseMutex();
                        }
                    }

                    if (quotes != null)
                    {
                        byte[] quoteBytes = CvsReader.QuoteByteArray(quotes, RecCount, TimeFrame);
                        // The count field is 4 bytes wide here; only the low two are filled and
                        // the rest stay zero.
                        byte[] countBytes = new byte[4];
                        if (isAppend)
                        {
                            countBytes[0] = Convert.ToByte(quotes.Count + FileRecordsCount + 1 & 255);
                            countBytes[1] = Convert.ToByte(quotes.Count + FileRecordsCount + 1 >> 8 & 255);
                        }
                        else
                        {
                            countBytes[0] = Convert.ToByte(quotes.Count + 1 & 255);
                            countBytes[1] = Convert.ToByte(quotes.Count + 1 >> 8 & 255);
                        }
                        using (Mutex fileMutex = new Mutex(false, StringDecoder.Decode(240627106 ^ 240626790) + Symbol))
                        {
                            fileMutex.WaitOne();
                            try
                            {
                                CvsReader.WriteTo(countBytes, Path.GetDirectoryName(fileName), Path.GetFileName(fileName), 3, false);
                                // Unlike the legacy branch, this write is made even when the
                                // staged list is empty.
                                CvsReader.WriteTo(quoteBytes, Path.GetDirectoryName(fileName), Path.GetFileName(fileName), _metaFileSize + 1, isAppend);
                            }
                            finally
                            {
                                fileMutex.ReleaseMutex();
                            }
                        }
                    }
                }

                // Staged quotes are dropped only after every write has succeeded, so an exception
                // or an early return leaves them in place for another Save.
                if (quotes != null && quotes.Count > 0)
                {
                    quotes.Clear();
                    quotes = null;
                }
            }
            catch (IOException ex)
            {
                throw new Common.LoggedAsLocalInfoException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Cuts trailing records dated on or after sDate, which is given as a full 20YYMMDD date; a
        /// value of 0 or less empties the whole file. It scans backward one record at a time,
        /// reading the 4-byte date at the start of each record. Any exception is swallowed, so the
        /// caller gets no sign of failure.
        /// </summary>
        public void DeleteSecRecord(int sDate)
        {
            try
            {
                bool truncate = false;
                int position = 0;
                if (sDate > 0)
                {
                    sDate -= 19000000;
                    short fileNumber = Convert.ToInt16(FileSystem.FreeFile());
                    // The file is opened with LockReadWrite so nothing else changes it during the
                    // scan. FileGet positions are 1-based, so position + 1 reads the record
                    // starting at byte offset position.
                    FileSystem.FileOpen(fileNumber, File, OpenMode.Binary, OpenAccess.ReadWrite, OpenShare.LockReadWrite, -1);
                    position = Convert.ToInt32(FileSystem.LOF(fileNumber));
                    while (position > 0)
                    {
                        position -= _metaFileSize;
                        Array dateBytes = new byte[4];
                        FileSystem.FileGet(fileNumber, ref dateBytes, position + 1, false, false);
                        if (CvsReader.readMicrosoftBASICInteger((byte[])dateBytes, 0) >= sDate)
                        {
                            truncate = true;
                        }
                        else
                        {
                            position += _metaFileSize;
                            break;
                        }
                    }
                    // The VB file handle is closed before FileStream reopens the file, since the
                    // locked handle would block it.
                    FileSystem.FileClose(fileNumber);
                }
                else
                {
                    truncate = true;
                    position = 0;
                }
                if (truncate)
                {
                    FileStream stream = new FileStream(File, FileMode.Open);
                    if (position < 0)
                    {
                        position = 0;
                    }
                    stream.SetLength(position);
                    stream.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes exactly one record from the end of the data file by cutting its length by
        /// _metaFileSize. If the file cannot be opened to read its length, it returns without
        /// change.
        /// </summary>
        public void DeleteLastSecRecord()
        {
            short fileNumber = Convert.ToInt16(FileSystem.FreeFile());
            int length = 0;
            try
            {
                FileSystem.FileOpen(fileNumber, File, OpenMode.Binary, OpenAccess.ReadWrite, OpenShare.LockReadWrite, -1);
                length = Convert.ToInt32(FileSystem.LOF(fileNumber));
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                FileSystem.FileClose(fileNumber);
            }

            FileStream stream = null;
            try
            {
                stream = new FileStream(File, FileMode.Open);
                stream.SetLength(length - _metaFileSize);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Date of the first quote record, found just after the header block, in full 20YYMMDD
        /// form. It returns 0 when the file holds no more than the header.
        /// </summary>
        public int FirstRecordDate
        {
            get
            {
                using (Stream stream = new FileStream(File, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.None))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        int position = _metaFileSize;
                        int dateLength = 4;
                        int date = 0;
                        if (reader.BaseStream.Length > _metaFileSize)
                        {
                            reader.BaseStream.Seek(position, SeekOrigin.Begin);
                            date = (int)CvsReader.readMicrosoftBASICInteger(reader.ReadBytes(dateLength), 0);
                            if (date > 0)
                            {
                                // Adding 19000000 undoes the offset applied when quotes are
                                // stored; a zero date is left at 0.
                                date += 19000000;
                            }
                        }
                        return date;
                    }
                }
            }
        }

        /// <summary>
        /// Date of the final record in full 20YYMMDD form, read from the file length minus one
        /// record. A file that is exactly one header long fails the length check and gives 0.
        /// </summary>
        public int LastRecordDate
        {
            get
            {
                using (Stream stream = new FileStream(File, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, FileOptions.None))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        long position = reader.BaseStream.Length - _metaFileSize;
                        int dateLength = 4;
                        int date = 0;
                        if (reader.BaseStream.Length > _metaFileSize)
                        {
                            reader.BaseStream.Seek(position, SeekOrigin.Begin);
                            date = (int)CvsReader.readMicrosoftBASICInteger(reader.ReadBytes(dateLength), 0);
                            if (date > 0)
                            {
                                date += 19000000;
                            }
                        }
                        return date;
                    }
                }
            }
        }

        /// <summary>
        /// Time field of the final record, read as the 4 bytes after its date. It returns 0 unless
        /// TimeFrame equals one particular value, and -1 for an empty file.
        /// </summary>
        public int LastRecordTime
        {
            get
            {
                if (TimeFrame != StringDecoder.Decode(1078490029 << 6 ^ 303885144))
                {
                    return 0;
                }
                short fileNumber = Convert.ToInt16(FileSystem.FreeFile());
                FileSystem.FileOpen(fileNumber, File, OpenMode.Binary, OpenAccess.Read, OpenShare.Default, -1);
                int position = Convert.ToInt32(FileSystem.LOF(fileNumber));
                int time = -1;
                if (FileSystem.LOF(fileNumber) > 0L)
                {
                    byte[] timeBytes = new byte[4];
                    position -= _metaFileSize;
                    Array buffer = timeBytes;
                    FileSystem.FileGet(fileNumber, ref buffer, position + 1 + 4, false, false);
                    // FileGet takes the buffer by reference as an Array, so the bytes are copied
                    // into the typed array before decoding.
                    Array.Copy(buffer, 0, timeBytes, 0, 4);
                    time = (int)CvsReader.readMicrosoftBASICInteger(timeBytes, 0);
                }
                FileSystem.FileClose(fileNumber);
                return time;
            }
        }

        /// <summary>
        /// Number of quote records, found by dividing the file length by the record size and
        /// dropping the header. For example, 100 bytes of 28-byte records gives 3 after truncation,
        /// then 2. A file shorter than one record gives 0.
        /// </summary>
        public int FileRecordsCount
        {
            get
            {
                short fileNumber = Convert.ToInt16(FileSystem.FreeFile());
                FileSystem.FileOpen(fileNumber, File, OpenMode.Binary, OpenAccess.Read, OpenShare.Default, -1);
                int count = (int)(Convert.ToInt32(FileSystem.LOF(fileNumber)) / (double)_metaFileSize);
                count--;
                if (count < 0)
                {
                    count = 0;
                }
                FileSystem.FileClose(fileNumber);
                return count;
            }
        }

        /// <summary>
        /// Asks running processes with a given name to refresh matching windows. Each child window
        /// of their main windows whose title contains companyName gets a WM_COMMAND with command id
        /// 5782, and the lParam is that child's dialog item with the same id. A blank name returns
        /// early, because an empty string is contained in every title and would match every child.
        /// </summary>
        public void UpdateChart(string companyName)
        {
            const int WM_COMMAND = 273;
            const int RefreshCommandId = 5782;

            if (companyName.Trim().Length < 1)
            {
                return;
            }
            foreach (Process process in Process.GetProcessesByName(StringDecoder.Decode(-1547446362 ^ -1547446712)))
            {
                IntPtr[] children = GetChildWindows(process.MainWindowHandle);
                for (int i = 0; i < children.Length; i++)
                {
                    IntPtr child = children[i];
                    uint processId = 0u;
                    GetWindowThreadProcessId(child, ref processId);
                    int textLength = GetWindowTextLength(child);
                    if (textLength >= 1)
                    {
                        StringBuilder text = new StringBuilder(textLength + 1);
                        GetWindowText(child, text, textLength + 1);
                        string title = text.ToString();
                        if (title.Trim().Length >= 1 && title.Contains(companyName))
                        {
                            int commandId = Convert.ToInt32(RefreshCommandId);
                            IntPtr item = GetDlgItem(child, RefreshCommandId);
                            // For WM_COMMAND, the low word of wParam is the command id, and a high
                            // word of zero sends a notification code of 0.
                            SendMessage(child, WM_COMMAND, new IntPtr(commandId), item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects every window that EnumChildWindows reports under ParentHandle, including
        /// descendants. A GCHandle carries the managed list through the native callback and is
        /// freed in finally, even if enumeration throws.
        /// </summary>
        public static IntPtr[] GetChildWindows(IntPtr ParentHandle)
        {
            List<IntPtr> children = new List<IntPtr>();
            GCHandle handle = GCHandle.Alloc(children);
            try
            {
                EnumChildWindows(ParentHandle, new EnumWindowProcess(EnumWindow), GCHandle.ToIntPtr(handle));
            }
            finally
            {
                if (handle.IsAllocated)
                {
                    handle.Free();
                }
            }
            return children.ToArray();
        }

        /// <summary>
        /// Callback for each window found: it recovers the list from the GCHandle pointer, adds the
        /// handle, and returns true so enumeration continues. It throws if the pointer does not
        /// lead to a list.
        /// </summary>
        private static bool EnumWindow(IntPtr Handle, IntPtr Parameter)
        {
            List<IntPtr> children = GCHandle.FromIntPtr(Parameter).Target as List<IntPtr>;
            if (children == null)
            {
                throw new Exception(StringDecoder.Decode(-1658829411 ^ -1658829727));
            }
            children.Add(Handle);
            return true;
        }
    }
}
