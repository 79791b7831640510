/*
 * Turns an exported financial column into a new local one, with an attached conditional format
 * when the export carries one. The column is imported through the inherited ImportFinancialColumn,
 * then given a fresh ID and a caption made unique against that ID. An attached format is imported
 * and the column is linked to it by the exported format's ID.
 */
namespace TickerChartLive.Services.FinancialColumn
{
    public class ImportedFinancialColumnInfo : TickerChartLive.Services.ImportExport.ImportedFileInfo
    {
        private FinancialColumnInfo financialColumnInfo;
        public FinancialColumnInfo FinancialColumnInfo
        {
            get { return financialColumnInfo; }
            set { financialColumnInfo = value; }
        }

        private TickerChartLive.Services.ConditionalFormatting.
            ConditionalFormattingInfo conditionalFormattingInfo;
        public TickerChartLive.Services.ConditionalFormatting.
            ConditionalFormattingInfo ConditionalFormattingInfo
        {
            get { return conditionalFormattingInfo; }
            set { conditionalFormattingInfo = value; }
        }

        public ImportedFinancialColumnInfo(ExportedFinancialColumnInfo 
            curExportedFinancialColumn)
        {
            FinancialColumnInfo = ImportFinancialColumn(curExportedFinancialColumn);
            // The ID is assigned before the caption because InsureUniqueName takes the ID as an
            // argument.
            FinancialColumnInfo.Id = FinancialColumnService.Instance.GetNewID();
            FinancialColumnInfo.Caption = FinancialColumnService.Instance
                .InsureUniqueName(
                FinancialColumnInfo.Caption, FinancialColumnInfo.Id);
            // Without an exported format, ConditionalFormattingInfo stays null and the column's
            // ConditionalFormatId keeps the value ImportFinancialColumn gave it.
            if (curExportedFinancialColumn.ConditionalFormat != null)
            {
                ConditionalFormattingInfo = ImportConditionalFormattingInfo(
                    curExportedFinancialColumn.ConditionalFormat);
                // Links the column to the format's ID as it appears in the export.
                FinancialColumnInfo.ConditionalFormatId =
                    curExportedFinancialColumn.ConditionalFormat.ID;
            }
        }
    }
}
