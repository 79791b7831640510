/*
 * Imports a whole exported set. Each column is rebuilt through ImportedFreeColumnInfo and added to
 * FreeColumns in export order, and any conditional format that comes with it is collected into
 * ConditionalFormats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;

namespace TickerChartLive.Services.FreeColumns
{
    public class ImportedFreeColumnsInfo
    {
        public List<ConditionalFormattingInfo> ConditionalFormats { get; set; }
        public List<FreeColumnInfo> FreeColumns { get; set; }

        public ImportedFreeColumnsInfo(ExportedFreeColumnsInfo curExportedFreeColumns)
        {
            // import free columns
            this.ConditionalFormats = new List<ConditionalFormattingInfo>();
            this.FreeColumns = new List<FreeColumnInfo>();

            // used to control if a conditional format was already imported
            // several free columns can use the same conditional format
            var importedConditionalFormatsIds = new HashSet<string>();

            // ExportedFreeColumns must be non-null here; the parameterless ExportedFreeColumnsInfo
            // constructor leaves it unset.
            foreach (ExportedFreeColumnInfo curExportedFreeColumn in curExportedFreeColumns.ExportedFreeColumns)
            {
                var curImportedFreeColummn = new ImportedFreeColumnInfo(curExportedFreeColumn);

                FreeColumns.Add(curImportedFreeColummn.FreeColumnInfo);

                // Formats are deduplicated by ID, and the first instance is kept. For example,
                // three columns that share format "A" add a single entry, while each column still
                // keeps its own ConditionalFormatId.
                if (curImportedFreeColummn.ConditionalFormattingInfo != null && !importedConditionalFormatsIds.Contains(curImportedFreeColummn.ConditionalFormattingInfo.ID))
                {
                    importedConditionalFormatsIds.Add(curImportedFreeColummn.ConditionalFormattingInfo.ID);
                    ConditionalFormats.Add(curImportedFreeColummn.ConditionalFormattingInfo);
                }
            }
        }
    }
}
