using Common;
using ServerLogger = Common.ServerLogger;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.FreeColumns
{
    public class FreeColumnsParser
    {
        /// <summary>
        /// Lines are split on Environment.NewLine, so files with other line endings stay as one
        /// line. With a header row, the first line's fields after the first become column names.
        /// </summary>
        public ParsedFreeColumns ParseFreeColumnsCsvContent(string fileContent, char fileDelimiter, bool isFileContentContainHeaderRow, bool isNumericColumn)
        {
            ParsedFreeColumns parsedFreeColumns = new ParsedFreeColumns();

            // init lines from content with new line delimiter
            string[] lines = fileContent.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.None);

            // get headers
            if (isFileContentContainHeaderRow)
            {
                string[] headers = lines[0].Split(fileDelimiter);
                parsedFreeColumns.ParseFreeColumnsHeader(headers);
            }

            // parse records
            parsedFreeColumns.ParseRecords(lines, fileDelimiter, isFileContentContainHeaderRow, isNumericColumn);

            // return the parsed free columns
            return parsedFreeColumns;
        }

        /// <summary>
        /// Returns an empty result for empty content, and null if the import throws, after logging
        /// the exception.
        /// </summary>
        public ParsedFreeColumns ParseExportedFreeColumnsFileContent(string fileContent)
        {
            try
            {
                // check for empty file conte
                if (string.IsNullOrEmpty(fileContent))
                    return new ParsedFreeColumns();

                var parsedFreeColumns = new ParsedFreeColumns();

                // create file header
                List<string> curParsedFileHeader = new List<string>();

                // first column represents the free columns values, and this are always going to be companies
                curParsedFileHeader.Add("Company");

                // import free columns from file content
                var importedFreeColumns = ImportExportHandler.ImportFreeColumns(fileContent);

                // add imported free columns captions to the parsed free columns header
                foreach (FreeColumnInfo curFreeColumn in importedFreeColumns)
                    curParsedFileHeader.Add(curFreeColumn.Caption);

                // Must be set before ParseRecords, which reads the columns' fields to build rows.
                parsedFreeColumns.ImportedFreeColumns = importedFreeColumns;

                // parse the free columns header
                parsedFreeColumns.ParseFreeColumnsHeader(curParsedFileHeader.ToArray());

                // parse records content
                parsedFreeColumns.ParseRecords();

                return parsedFreeColumns;
            }
            catch (System.Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return null;
        }
    }
}
