namespace CsvRecords
{
    /// <summary>
    /// Byte positions in the legacy master index (53-byte records; the first record is the
    /// header). Dates there are Microsoft BASIC floats.
    /// </summary>
    public sealed class LegacyLayout
    {
        private static readonly LegacyLayout instance = new LegacyLayout();

        public static LegacyLayout Instance()
        {
            return instance;
        }

        public int RecordSize = 53;
        public int FileNumberOffset = 0;
        public int FileTypeOffset = 1;
        public int RecordLengthOffset = 3;
        public int FieldCountOffset = 4;
        public int NameOffset = 7;
        public int NameLength = 16;
        public int FirstDateOffset = 25;
        public int LastDateOffset = 29;
        public int TimeFrameOffset = 33;
        public int IdaTimeOffset = 34;
        public int SymbolOffset = 36;
        public int SymbolLength = 14;
        public int AdjustedOffset = 51;
    }

    /// <summary>
    /// Byte positions in the extended index that stands beside the legacy one (192-byte records;
    /// the first record is the header). Dates there are IEEE floats, and the first date also as
    /// a long date.
    /// </summary>
    public sealed class IndexLayout
    {
        private static readonly IndexLayout instance = new IndexLayout();

        public static IndexLayout Instance()
        {
            return instance;
        }

        /// <summary>Record size.</summary>
        public int RecordSize = 192;
        /// <summary>Record id, as text, and its length.</summary>
        public int RecordIdOffset = 0;
        public int RecordIdLength = 2;
        /// <summary>File number (one byte).</summary>
        public int FileNumberOffset = 2;
        /// <summary>Field count (one byte).</summary>
        public int FieldCountOffset = 6;
        /// <summary>Intraday time (short).</summary>
        public int IdaTimeOffset = 7;
        /// <summary>Symbol and its length.</summary>
        public int SymbolOffset = 11;
        public int SymbolLength = 14;
        /// <summary>Name and its length.</summary>
        public int NameOffset = 32;
        public int NameLength = 16;
        /// <summary>Time frame letter.</summary>
        public int TimeFrameOffset = 60;
        /// <summary>First and last date (IEEE floats).</summary>
        public int FirstDateOffset = 64;
        public int LastDateOffset = 72;
        /// <summary>Start and stop time (IEEE floats).</summary>
        public int StartTimeOffset = 80;
        public int StopTimeOffset = 84;
        /// <summary>First date as a long date.</summary>
        public int FirstDateLongOffset = 126;
    }

    /// <summary>
    /// Byte positions in the index for file numbers above 255 (150-byte records; the first record
    /// is the header, which holds the entry count and the next file number). Dates there are long
    /// dates.
    /// </summary>
    public sealed class FormatLayout
    {
        private static readonly FormatLayout instance = new FormatLayout();

        public static FormatLayout Instance()
        {
            return instance;
        }

        public int RecordSize = 150;
        public int RecordCountOffset = 10;
        public int RecordCountHighOffset = 11;
        public int LastFileOffset = 12;
        public int NextFileNumberOffset = 14;
        public int SymbolOffset = 1;
        public int SymbolLength = 15;
        public int NameOffset = 16;
        public int NameLength = 46;
        public int TimeFrameOffset = 62;
        public int IdaTimeOffset = 63;
        public int FileNumberOffset = 65;
        public int FieldCountOffset = 70;
        public int FirstDateOffset = 108;
        public int LastDateOffset = 116;
    }
}
