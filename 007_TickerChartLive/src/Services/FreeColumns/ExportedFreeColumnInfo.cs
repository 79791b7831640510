/*
 * Builds an export snapshot of one free column. The second constructor copies the id, caption and
 * numeric flag, resolves the linked conditional format through GetConditionalFormatDependency, and
 * copies each field's company id and value into a flat list. The parameterless constructor sets
 * nothing, so Fields stays null until it is assigned.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.ImportExport;

namespace TickerChartLive.Services.FreeColumns
{
    public class ExportedFreeColumnInfo : ExportedFileInfo
    {
        public override ExportedFileType FileType
        {
            get { return ExportedFileType.FreeColumn; }
        }

        public string Caption { get; set; }
        public ExportedConditionalFormattingInfo ConditionalFormat { get; set; }
        public bool IsNumeric { get; set; }
        public List<FreeColumnFieldInfo> Fields { get; set; }

        public ExportedFreeColumnInfo()
        {
        }

        public ExportedFreeColumnInfo(FreeColumnInfo freeColumn)
        {
            // export fields
            this.ID = freeColumn.Id;
            this.Caption = freeColumn.Caption;
            this.ConditionalFormat = GetConditionalFormatDependency(freeColumn.ConditionalFormatId);
            this.IsNumeric = freeColumn.IsNumeric;

            // fields
            this.Fields = new List<FreeColumnFieldInfo>();
            // Each field is copied into a new object that holds only CompanyID and Value, in the
            // order the source Fields dictionary enumerates its values.
            foreach (FreeColumnFieldInfo curField in freeColumn.Fields.Values)
                this.Fields.Add(new FreeColumnFieldInfo {CompanyID = curField.CompanyID, Value = curField.Value});
        }
    }
}
