using System.Collections.Generic;
using Common;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.ImportExport;
using TickerChartLive_Properties.Properties;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// This information required to export/import techincal strategy files
    /// The same class used while importing the file
    /// </summary>
    public class ExportedTechnicalStrategyInfo : ExportedFileInfo
    {
        /// <summary>
        /// Main identifier to which this file belongs to.
        /// </summary>
        public override ExportedFileType FileType
        {
            // Identifies this file as a technical strategy when an import dispatches on file type.
            get { return ExportedFileType.TechnicalStrategy; }
        }
        // Properties about Technical Strategy created
        public string Caption { get; set; }
        public ExportedConditionalFormattingInfo ConditionalFormat { get; set; }
        public string OriginalFormula { get; set; }
        public string Note { get; set; }
        public string StrategyEquation { get; set; }
        public TechnicalStrategyIntervalInfo StrategyInterval { get; set; }
        /// <summary>
        /// Exported from the strategy's unique indicators, embedded as whole objects.
        /// </summary>
        public List<ExportedFileInfo> DependentVariables { get; set; }

        public ExportedTechnicalStrategyInfo()
        {
        }

        ///<summary>
        /// Load the technical strategy from application scratch
        ///</summary>
        public ExportedTechnicalStrategyInfo(TechnicalStrategyInfo technicalStrategyInfo)
        {
            ID = technicalStrategyInfo.Id;
            Caption = technicalStrategyInfo.Caption;
            ConditionalFormat = GetConditionalFormatDependency(technicalStrategyInfo.ConditionalFormatId);
            OriginalFormula = technicalStrategyInfo.OriginalFormula;
            Note = technicalStrategyInfo.Note;
            // The interval is deep copied via JSON so later edits to the live strategy do not
            // change the exported data.
            StrategyInterval = ObjectUtils.CloneJson(technicalStrategyInfo.StrategyInterval);
            StrategyEquation = technicalStrategyInfo.StrategyEquation;
            DependentVariables = GetDependentVariables(technicalStrategyInfo.StrategyUniqueIndicators);
        }
    }
}
