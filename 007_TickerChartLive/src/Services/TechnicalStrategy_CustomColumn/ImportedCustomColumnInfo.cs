using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.ImportExport;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// This information kept in the memory of the application while importing
    /// custom column file.
    /// </summary>
    public class ImportedCustomColumnInfo : ImportedFileInfo
    {
        public List<ConditionalFormattingInfo> ConditionalFormats { get; set; }
        public List<FreeColumnInfo> FreeColumns { get; set; }
        public List<TechnicalStrategyInfo> TechnicalStrategies { get; set; }
        public List<FinancialColumnInfo> FinancialColumns { get; set; } //finiscial columns cannot be nested so there is no need for cross file dependency, but we leave here for consistency
        public CustomColumnInfo CustomColumnInfo { get; set; }

        public ImportedCustomColumnInfo(ExportedCustomColumnInfo curExportedCustomColumn)
        {
            ConditionalFormats = new List<ConditionalFormattingInfo>();
            FreeColumns = new List<FreeColumnInfo>();
            TechnicalStrategies = new List<TechnicalStrategyInfo>();
            FinancialColumns = new List<FinancialColumnInfo>();

            ///////////////////// Save main Exported Custom Column Object 
            //Dependencies are saved as object not as ID
            CustomColumnInfo = ImportCustomColumn(curExportedCustomColumn);

            //set custom column new Info ID, Caption
            CustomColumnInfo.Id = CustomColumnService.Instance.GetCustomColumn_NewID();
            // The caption is made unique against existing columns using the new id, so an import
            // never clashes with a local name.
            CustomColumnInfo.Caption = CustomColumnService.Instance.InsureUniqueName(CustomColumnInfo.Caption, CustomColumnInfo.Id);

            // Shared across the whole dependency walk to track files already visited, so cyclic
            // dependencies do not recurse forever.
            HashSet<string> checkedCycleDependencyList = new HashSet<string>();
            HandleFileComponents(checkedCycleDependencyList, curExportedCustomColumn);
        }//end Constructor
        /// <summary>
        /// Sorts each dependency into its list by file type; types with no case here are ignored.
        /// </summary>
        protected override void HandleFileDependency(ExportedFileInfo curFile)
        {
            switch (curFile.FileType)
            {
                case ExportedFileType.ConditionalFormat:
                    ConditionalFormats.Add(ImportConditionalFormattingInfo((ExportedConditionalFormattingInfo)curFile));
                    break;
                case ExportedFileType.FreeColumn:
                    FreeColumns.Add(ImportFreeColumn((ExportedFreeColumnInfo)curFile));
                    break;
                case ExportedFileType.FinancialColumn:
                    FinancialColumns.Add(ImportFinancialColumn((ExportedFinancialColumnInfo)curFile));
                    break;
                case ExportedFileType.TechnicalStrategy:
                    TechnicalStrategies.Add(ImportTechnicalStrategyInfo((ExportedTechnicalStrategyInfo)curFile));
                    break;
            }
        }
    }
}
