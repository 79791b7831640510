/*
 * Turns one exported free column back into a live FreeColumnInfo through ImportFreeColumn. When a
 * conditional format was exported with the column, it imports that format too and relinks the
 * column to it by the format's ID.
 */
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.ImportExport;

namespace TickerChartLive.Services.FreeColumns
{
    public class ImportedFreeColumnInfo : ImportedFileInfo
    {
        public FreeColumnInfo FreeColumnInfo { get; set; }
        public ConditionalFormattingInfo ConditionalFormattingInfo { get; set; }

        public ImportedFreeColumnInfo(ExportedFreeColumnInfo curExportedFreeColumn)
        {
            this.FreeColumnInfo = ImportFreeColumn(curExportedFreeColumn);

            // check if there any conditional format
            if (curExportedFreeColumn.ConditionalFormat != null)
            {
                this.ConditionalFormattingInfo = ImportConditionalFormattingInfo(curExportedFreeColumn.ConditionalFormat);
                this.FreeColumnInfo.ConditionalFormatId = curExportedFreeColumn.ConditionalFormat.ID;
            }
        }
    }
}
