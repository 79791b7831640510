using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MiveDex;

namespace CsvRecords
{
    /// <summary>
    /// Reads and writes the chart-data files: the three indexes (legacy, extended and the one for
    /// file numbers above 255) and the data files of bars. Numbers are little-endian; prices and
    /// the legacy dates are Microsoft BASIC floats (MBF), the extended index's dates IEEE floats
    /// ("CVS"), and long dates 32-bit integers of the form YYYYMMDD. In memory a date drops the
    /// century offset 19000000 (20240115 is 1240115).
    /// </summary>
    internal static class CvsReader
    {
        private const int CenturyOffset = 19000000;
        private static readonly string[] IndexFileNames = { "MASTER", "EMASTER", "XMASTER" };

        /// <summary>
        /// The file's bytes, or null when it does not exist.
        /// </summary>
        public static byte[] ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// Writes data into the file: appended at its end when append is set, else from the
        /// one-based position given (position 1 is the first byte). The file is made if missing.
        /// </summary>
        public static void WriteTo(byte[] data, string directory, string fileName, int position, bool append)
        {
            using (var stream = new FileStream(Path.Combine(directory, fileName), FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
            {
                stream.Seek(append ? stream.Length : Math.Max(position - 1, 0), SeekOrigin.Begin);
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Makes an empty file in the folder of path (path names the folder, ending with a
        /// separator).
        /// </summary>
        public static void CreateFile(string path, string fileName)
        {
            File.Create(Path.Combine(Path.GetDirectoryName(path), fileName)).Dispose();
        }

        /// <summary>
        /// A data folder is locked while one of its index files is read-only.
        /// </summary>
        public static bool IsLocked(string directory)
        {
            foreach (string name in IndexFileNames)
            {
                string path = Path.Combine(directory, name);
                if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Makes the index files writable again; false when one stays read-only.
        /// </summary>
        public static bool UnLock(string directory)
        {
            try
            {
                foreach (string name in IndexFileNames)
                {
                    string path = Path.Combine(directory, name);
                    if (File.Exists(path))
                        File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
            return !IsLocked(directory);
        }

        /// <summary>
        /// Text of at most length bytes at offset, up to the first zero byte, without the spaces
        /// that pad it.
        /// </summary>
        public static string readString(byte[] data, int offset, int length)
        {
            int end = offset;
            while (end < offset + length && end < data.Length && data[end] != 0)
                end++;
            return Encoding.ASCII.GetString(data, offset, end - offset).Trim();
        }

        /// <summary>
        /// As readString, for the index of file numbers above 255.
        /// </summary>
        public static string readXString(byte[] data, int offset, int length)
        {
            return readString(data, offset, length);
        }

        /// <summary>
        /// The IEEE float at offset, as a whole number (dates and times are whole).
        /// </summary>
        public static int CVStofloat(byte[] data, int offset)
        {
            return (int)BitConverter.ToSingle(data, offset);
        }

        /// <summary>
        /// The 32-bit integer at offset.
        /// </summary>
        public static int readDateCVSLng(byte[] data, int offset)
        {
            return BitConverter.ToInt32(data, offset);
        }

        /// <summary>
        /// The MBF float at offset.
        /// </summary>
        public static double readMicrosoftBASICInteger(byte[] data, int offset)
        {
            if (data[offset + 3] == 0)
                return 0d;
            int exponent = data[offset + 3] - 2;
            byte[] ieee = new byte[4];
            ieee[0] = data[offset];
            ieee[1] = data[offset + 1];
            ieee[2] = (byte)(((exponent << 7) & 0x80) | (data[offset + 2] & 0x7F));
            ieee[3] = (byte)((data[offset + 2] & 0x80) | ((exponent >> 1) & 0x7F));
            return BitConverter.ToSingle(ieee, 0);
        }

        public static byte[] FloatToMBF(float value)
        {
            byte[] mbf = new byte[4];
            if (value == 0f)
                return mbf;
            byte[] ieee = BitConverter.GetBytes(value);
            int exponent = ((ieee[3] & 0x7F) << 1) | (ieee[2] >> 7);
            mbf[0] = ieee[0];
            mbf[1] = ieee[1];
            mbf[2] = (byte)((ieee[3] & 0x80) | (ieee[2] & 0x7F));
            mbf[3] = (byte)(exponent + 2);
            return mbf;
        }

        public static byte[] DatetoMBF(int date)
        {
            return FloatToMBF(date);
        }

        public static byte[] DatetoCVS(int date)
        {
            return BitConverter.GetBytes((float)date);
        }

        /// <summary>
        /// The long date of an in-memory date (the century offset added back); a date below 1
        /// (no date) is written as it is.
        /// </summary>
        public static byte[] DatetoCVSLng(int date)
        {
            return BitConverter.GetBytes(date > 0 ? date + CenturyOffset : date);
        }

        public static byte[] MasterByteArray(FileHeader header)
        {
            LegacyLayout layout = LegacyLayout.Instance();
            byte[] record = new byte[layout.RecordSize];
            record[layout.FileNumberOffset] = (byte)header.FileNumber;
            WriteShort(record, layout.FileTypeOffset, header.FileType);
            record[layout.RecordLengthOffset] = (byte)header.RecordLength;
            record[layout.FieldCountOffset] = (byte)header.FieldCount;
            WriteText(record, layout.NameOffset, layout.NameLength, header.Name);
            Array.Copy(DatetoMBF(header.FirstDate), 0, record, layout.FirstDateOffset, 4);
            Array.Copy(DatetoMBF(header.LastDate), 0, record, layout.LastDateOffset, 4);
            WriteText(record, layout.TimeFrameOffset, 1, header.TimeFrame);
            WriteShort(record, layout.IdaTimeOffset, header.IdaTime);
            WriteText(record, layout.SymbolOffset, layout.SymbolLength, header.Symbol);
            record[layout.AdjustedOffset] = (byte)(header.IsAdjusted ? 'A' : ' ');
            return record;
        }

        public static byte[] EMasterByteArray(FileRecord fileRecord)
        {
            IndexLayout layout = IndexLayout.Instance();
            byte[] record = new byte[layout.RecordSize];
            WriteText(record, layout.RecordIdOffset, layout.RecordIdLength, fileRecord.RecordId.ToString());
            record[layout.FileNumberOffset] = (byte)fileRecord.FileNumber;
            record[layout.FieldCountOffset] = (byte)fileRecord.FieldCount;
            WriteShort(record, layout.IdaTimeOffset, fileRecord.IdaTime);
            WriteText(record, layout.SymbolOffset, layout.SymbolLength, fileRecord.Symbol);
            WriteText(record, layout.NameOffset, layout.NameLength, fileRecord.Name);
            WriteText(record, layout.TimeFrameOffset, 1, fileRecord.TimeFrame);
            Array.Copy(BitConverter.GetBytes((float)fileRecord.FirstDate), 0, record, layout.FirstDateOffset, 4);
            Array.Copy(BitConverter.GetBytes((float)fileRecord.LastDate), 0, record, layout.LastDateOffset, 4);
            Array.Copy(BitConverter.GetBytes(fileRecord.StartTime), 0, record, layout.StartTimeOffset, 4);
            Array.Copy(BitConverter.GetBytes(fileRecord.StopTime), 0, record, layout.StopTimeOffset, 4);
            Array.Copy(BitConverter.GetBytes(fileRecord.FirstDateLong), 0, record, layout.FirstDateLongOffset, 4);
            return record;
        }

        public static byte[] XMasterByteArray(XFileHeader header)
        {
            FormatLayout layout = FormatLayout.Instance();
            byte[] record = new byte[layout.RecordSize];
            record[0] = 1;
            WriteText(record, layout.SymbolOffset, layout.SymbolLength, header.Symbol);
            WriteText(record, layout.NameOffset, layout.NameLength, header.Name);
            WriteText(record, layout.TimeFrameOffset, 1, header.TimeFrame);
            WriteShort(record, layout.IdaTimeOffset, header.IdaTime);
            WriteShort(record, layout.FileNumberOffset, header.FileNumber);
            record[layout.FieldCountOffset] = (byte)header.FieldCount;
            Array.Copy(DatetoCVSLng(header.FirstDate), 0, record, layout.FirstDateOffset, 4);
            Array.Copy(DatetoCVSLng(header.LastDate), 0, record, layout.LastDateOffset, 4);
            return record;
        }

        /// <summary>
        /// The bars as data-file records of fieldCount MBF fields: date, time (with 8 fields
        /// only), open, high, low, close, volume and open interest (0).
        /// </summary>
        public static byte[] QuoteByteArray(SortedList<long, Quote> quotes, short fieldCount, string timeFrame)
        {
            int recordSize = fieldCount * 4;
            byte[] data = new byte[quotes.Count * recordSize];
            int position = 0;
            foreach (Quote quote in quotes.Values)
            {
                var fields = new List<float> { quote.QDate };
                if (fieldCount >= 8)
                    fields.Add(quote.QTime);
                fields.AddRange(new[] { quote.QOpen, quote.QHigh, quote.QLow, quote.QClose, quote.QVolume, 0f });
                for (int field = 0; field < fieldCount && field < fields.Count; field++)
                    Array.Copy(FloatToMBF(fields[field]), 0, data, position + field * 4, 4);
                position += recordSize;
            }
            return data;
        }

        private static void WriteText(byte[] record, int offset, int length, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes((text ?? "").PadRight(length));
            Array.Copy(bytes, 0, record, offset, length);
        }

        private static void WriteShort(byte[] record, int offset, int value)
        {
            record[offset] = (byte)(value & 255);
            record[offset + 1] = (byte)((value >> 8) & 255);
        }
    }
}
