using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.ImportExport;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// This information required to export/import custom column files
    /// The same class used while importing the file
    /// </summary>
    public class ExportedCustomColumnInfo : ExportedFileInfo
    {
        /// <summary>
        /// Main identifier to which this file belongs to.
        /// </summary>
        public override ExportedFileType FileType
        {
            // Identifies this file as a custom column when an import dispatches on file type.
            get { return ExportedFileType.CustomColumn; }
        }

        // Properties about Custom Column created
        public string Caption { get; set; }
        public string CustomColumnFormula { get; set; }
        /// <summary>
        /// The original formula is kept next to the working formula so both survive a round trip.
        /// </summary>
        public string CustomColumnOriginalFormula { get; set; }

        // Cross-File dependency
        public ExportedConditionalFormattingInfo ConditionalFormat { get; set; }
        /// <summary>
        /// Dependencies are embedded as whole exported objects, not ids, so the file can be
        /// imported on its own.
        /// </summary>
        public List<ExportedFileInfo> DependentVariables { get; set; }

        public ExportedCustomColumnInfo()
        {
        }

        ///<summary>
        /// Load the custom column from application scratch
        ///</summary>
        public ExportedCustomColumnInfo(CustomColumnInfo curCustomColumn)
        {
            ID = curCustomColumn.Id;
            Caption = curCustomColumn.Caption;
            // The conditional format is looked up by id and exported as an object along with the
            // column.
            ConditionalFormat = GetConditionalFormatDependency(curCustomColumn.ConditionalFormatId);
            CustomColumnFormula = curCustomColumn.CustomColumnFormula;
            CustomColumnOriginalFormula = curCustomColumn.CustomColumnOriginalFormula;
            DependentVariables = GetDependentVariables(curCustomColumn.Variables);
        }
    }
}
