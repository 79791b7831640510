namespace CsvRecords
{
    /// <summary>
    /// One entry of the legacy master index: a security and the data file (F&lt;n&gt;.DAT) that
    /// holds its bars.
    /// </summary>
    internal class FileHeader
    {
        public short FileNumber;
        public int FileType;
        public int RecordLength;
        public short FieldCount;
        public string Name = "";
        public string Symbol = "";
        public int FirstDate;
        public int LastDate;
        public string TimeFrame = "";
        public short IdaTime;
        public bool IsAdjusted;

        public string getFileName()
        {
            return "F" + FileNumber + ".DAT";
        }
    }

    /// <summary>
    /// One entry of the index for file numbers above 255; its data file is F&lt;n&gt;.MWD.
    /// </summary>
    internal class XFileHeader
    {
        public short FileNumber;
        public string FileType = "";
        public int RecordLength;
        public short FieldCount;
        public string Name = "";
        public string Symbol = "";
        public int FirstDate;
        public int LastDate;
        public string TimeFrame = "";
        public short IdaTime;
        public bool IsAdjusted;

        public string getFileName()
        {
            return "F" + FileNumber + ".MWD";
        }
    }
}
