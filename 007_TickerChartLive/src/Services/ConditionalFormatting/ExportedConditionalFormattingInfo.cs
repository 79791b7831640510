/*
 * Wraps a conditional formatting set as an export entry whose file type is
 * ExportedFileType.ConditionalFormat. The constructor that takes a source set copies its ID, Name
 * and rule list.
 */
using System.Collections.Generic;
using TickerChartLive.Services.ImportExport;


namespace TickerChartLive.Services.ConditionalFormatting
{
    public class ExportedConditionalFormattingInfo : ExportedFileInfo
    {
        private string _Name;
        private List<FormatInfo> _ConditionalFormats;

        public override ExportedFileType FileType { get { return ExportedFileType.ConditionalFormat; } }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public List<FormatInfo> ConditionalFormats
        {
            get { return _ConditionalFormats; }
            set { _ConditionalFormats = value; }
        }


        public ExportedConditionalFormattingInfo()
        {
        }

        public ExportedConditionalFormattingInfo(ConditionalFormattingInfo curConditionalFormat)
        {


            this.ID = curConditionalFormat.ID;
            this.Name = curConditionalFormat.Name;
            // Only the list reference is assigned, so the exported object and its source share one
            // rule list, and an edit through either shows in both.
            this.ConditionalFormats = curConditionalFormat.ConditionalFormats;

        }



    }
}
