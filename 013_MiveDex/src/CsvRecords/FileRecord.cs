using System;
using Common;
using Microsoft.VisualBasic;
using q;

namespace CsvRecords;

internal class FileRecord
{
    public short RecordId;

    public short Sequence;

    public string Label;

    public short Flag;

    public string Code;

    public bool IsDeleted;

    public int Amount;

    public int Quantity;

    public int Timestamp;

    public string Marker;

    public short Status;

    public string Description;

    public float Weight;

    public float Rate;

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
            // Sequence and Flag each take one byte, so they stay in 0–255.
            Sequence = data[num + layout.FileNumberOffset];
            Flag = data[num + layout.FieldCountOffset];
            Description = CvsReader.readString(data, (int)(num + layout.SymbolOffset), layout.SymbolLength);
            Code = CvsReader.readString(data, Convert.ToInt32(num + layout.NameOffset), layout.NameLength);
            Marker = Convert.ToString(Strings.Chr(data[num + layout.TimeFrameOffset]));
            Amount = CvsReader.CVStofloat(data, (int)(num + layout.FirstDateOffset));
            Quantity = CvsReader.CVStofloat(data, Convert.ToInt32(num + layout.LastDateOffset));
            Timestamp = CvsReader.readDateCVSLng(data, Convert.ToInt32(num + layout.FirstDateLongOffset));
            Weight = CvsReader.CVStofloat(data, Convert.ToInt32(num + layout.StartTimeOffset));
            Rate = CvsReader.CVStofloat(data, (int)(num + layout.StopTimeOffset));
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
        // The file name puts Sequence between two decoded fixed parts.
        return StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -765338072) + Sequence.ToString() + StringDecoder.tE1kD1vbB(-(1097170182) ^ -1097170180);
    }
}
