using System.Collections.Generic;
using System.Collections.Generic;

namespace TickerChartLive.Services.FreeColumns
{
    /// <summary>
    /// Export container for a set of free columns; the parameterless constructor leaves the list
    /// null, so serialized content must set it.
    /// </summary>
    public class ExportedFreeColumnsInfo
    {
        public List<ExportedFreeColumnInfo> ExportedFreeColumns { get; set; }

        /// <summary>
        /// Used when reading an exported file back, where the list is filled from the file.
        /// </summary>
        public ExportedFreeColumnsInfo()
        {
        }

        public ExportedFreeColumnsInfo(List<FreeColumnInfo> curFreeColumns)
        {
            // create list
            this.ExportedFreeColumns = new List<ExportedFreeColumnInfo>();

            // iterate over free columns and take their exported info to export file
            foreach (FreeColumnInfo curFreeColumn in curFreeColumns)
                ExportedFreeColumns.Add(new ExportedFreeColumnInfo(curFreeColumn));
        }
    }
}
