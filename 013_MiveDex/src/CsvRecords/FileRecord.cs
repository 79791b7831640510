using System;
using Common;
using Microsoft.VisualBasic;
using q;

namespace CsvRecords;

internal class FileRecord
{
    public short RecordId;

    public short FileNumber;

    public string FileType;

    public short FieldCount;

    public string Name;

    public bool IsDeleted;

    public int FirstDate;

    public int LastDate;

    public int FirstDateLong;

    public string TimeFrame;

    public short IdaTime;

    public string Symbol;

    public float StartTime;

    public float StopTime;

    public void Initialize(ref byte[] data, short recNum)
    {
        try
        {
            long num = 0L;
            IndexLayout layout = IndexLayout.Instance();
            // Record offsets are (recNum + 1) times layout.RecordSize, so the first slot is never read as
            // a record. For example, recNum 0 with RecordSize 100 starts at byte 100.
            num = (recNum + 1) * layout.RecordSize;
            // short.Parse throws on blank or non-numeric text, and the catch below rewraps that
            // error.
            RecordId = short.Parse(CvsReader.readString(data, (int)(num + layout.RecordIdOffset), layout.RecordIdLength));
            // FileNumber and FieldCount each take one byte, so they stay in 0–255.
            FileNumber = data[num + layout.FileNumberOffset];
            FieldCount = data[num + layout.FieldCountOffset];
            Symbol = CvsReader.readString(data, (int)(num + layout.SymbolOffset), layout.SymbolLength);
            Name = CvsReader.readString(data, Convert.ToInt32(num + layout.NameOffset), layout.NameLength);
            TimeFrame = Convert.ToString(Strings.Chr(data[num + layout.TimeFrameOffset]));
            FirstDate = CvsReader.CVStofloat(data, (int)(num + layout.FirstDateOffset));
            LastDate = CvsReader.CVStofloat(data, Convert.ToInt32(num + layout.LastDateOffset));
            FirstDateLong = CvsReader.readDateCVSLng(data, Convert.ToInt32(num + layout.FirstDateLongOffset));
            StartTime = CvsReader.CVStofloat(data, Convert.ToInt32(num + layout.StartTimeOffset));
            StopTime = CvsReader.CVStofloat(data, (int)(num + layout.StopTimeOffset));
        }
        catch (Exception inner)
        {
            // Any read or parse failure surfaces as LoggedAsLocalInfoException, keeping the
            // original message and inner exception.
            throw new LoggedAsLocalInfoException(inner.Message, inner);
        }
    }

    public string getFileName()
    {
        // The file name puts FileNumber between two decoded fixed parts.
        return StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -765338072) + FileNumber.ToString() + StringDecoder.tE1kD1vbB(-(1097170182) ^ -1097170180);
    }
}
