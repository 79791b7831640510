/*
 * Wraps an imported conditional formatting set, building its ConditionalFormattingInfo at
 * construction by passing the exported form to ImportConditionalFormattingInfo.
 */
using TickerChartLive.Services.ImportExport;


namespace TickerChartLive.Services.ConditionalFormatting
{
    public class ImportedConditionalFormattingInfo : ImportedFileInfo
    {

        private ConditionalFormattingInfo _ConditionalFormattingInfo;

        public ConditionalFormattingInfo ConditionalFormattingInfo
        {
            get { return _ConditionalFormattingInfo; }
            set { _ConditionalFormattingInfo = value; }
        }

        public ImportedConditionalFormattingInfo(ExportedConditionalFormattingInfo curExportedFormat)
        {

            this.ConditionalFormattingInfo = ImportConditionalFormattingInfo(curExportedFormat);

        }
    }

}
