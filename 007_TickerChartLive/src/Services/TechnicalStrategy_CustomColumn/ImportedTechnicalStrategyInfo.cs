/*
 * Turns an exported technical strategy back into in-memory objects that are ready to be added to
 * the application. The constructor converts the main strategy and gives it a new ID and a caption
 * made unique against that ID. It then passes the exported object to HandleFileComponents. The
 * HandleFileDependency override sorts each dependency it receives into the conditional-format or
 * free-column list.
 */
using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.ImportExport;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// This information kept in the memory of the application while importing
    /// technical strategy file.
    /// </summary>
    public class ImportedTechnicalStrategyInfo : ImportedFileInfo
    {
        public List<ConditionalFormattingInfo> ConditionalFormats { get; set; }
        public List<FreeColumnInfo> FreeColumns { get; set; }
        public TechnicalStrategyInfo TechnicalStrategyInfo { get; set; }

        public ImportedTechnicalStrategyInfo(ExportedTechnicalStrategyInfo curExportedStrategy)
        {
            // These lists are created before HandleFileComponents runs at the end of the
            // constructor, so any dependency that reaches HandleFileDependency has a list to go
            // into.
            ConditionalFormats = new List<ConditionalFormattingInfo>();
            FreeColumns = new List<FreeColumnInfo>();

            ///////////////////// Save main Exported Technical Strategy Object 
            //Dependencies are saved as object not as ID

            TechnicalStrategyInfo = ImportTechnicalStrategyInfo(curExportedStrategy);

            //set technical strategy new Info ID, Caption
            TechnicalStrategyInfo.Id = TechnicalStrategyService.Instance.GetStrategy_NewID();
            // The new ID has to be assigned first, because InsureUniqueName receives it along with
            // the caption.
            TechnicalStrategyInfo.Caption = TechnicalStrategyService.Instance.InsureUniqueName(TechnicalStrategyInfo.Caption, TechnicalStrategyInfo.Id);

            HashSet<string> checkedCycleDependencyList = new HashSet<string>();
            HandleFileComponents(checkedCycleDependencyList, curExportedStrategy);
        }//end Constructor
        protected override void HandleFileDependency(ExportedFileInfo curFile)
        {
            // Any other file type matches no case and is dropped without error.
            switch (curFile.FileType)
            {
                case ExportedFileType.ConditionalFormat:
                    ConditionalFormats.Add(ImportConditionalFormattingInfo((ExportedConditionalFormattingInfo)curFile));
                    break;
                case ExportedFileType.FreeColumn:
                    FreeColumns.Add(ImportFreeColumn((ExportedFreeColumnInfo)curFile));
                    break;
            }
        }
    }
}
