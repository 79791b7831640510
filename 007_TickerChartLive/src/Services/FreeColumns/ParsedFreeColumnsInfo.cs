using Common.Market;
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.NameValidator;

namespace TickerChartLive.Services.FreeColumns
{
    public class ParsedFreeColumnRecord
    {
        public string Company { get; set; }
        public Common.Market.CompanyRowInfo CompanyInfo { get; set; }
        public List<string> FreeColumnsValues { get; set; }

        public ParsedFreeColumnRecord()
        {
            this.FreeColumnsValues = new List<string>();
        }

        /// <summary>
        /// Compares by value; CompanyInfo is compared by reference, so two lookups that return
        /// different objects count as unequal.
        /// </summary>
        public bool ValuesEquals(ParsedFreeColumnRecord comparedObject)
        {
            // check null case
            if (comparedObject == null)
                return false;

            // check company
            if (comparedObject.Company != this.Company)
                return false;

            // check company info
            if (comparedObject.CompanyInfo != this.CompanyInfo)
                return false;

            // check the free columns values count
            if (comparedObject.FreeColumnsValues.Count != this.FreeColumnsValues.Count)
                return false;

            // check the free columns values (iterate on the values list count because it has the same values counts)
            for (int i = 0; i < comparedObject.FreeColumnsValues.Count; i++)
            {
                if (comparedObject.FreeColumnsValues[i] != this.FreeColumnsValues[i])
                    return false;
            }

            // if we are here, so it means the the both records are equal
            return true;
        }

        /// <summary>
        /// Matches by symbol code, Arabic name or English name, ignoring case. The loop does not
        /// stop on a match, so if several companies match, the last one in market order wins.
        /// </summary>
        public void ParseRecordCompany(string company)
        {
            // reset company info
            this.CompanyInfo = null;

            // set parsed value
            Company = company;

            // iterate over all markets
            foreach (Common.Market.CompanyRowInfo curComp in MarketsInfoService.Instance.GetMarketsInfo())
            {
                // set properties of the current company
                string curCompCode = curComp.SymbolWithoutAbrv;
                string curCompArName = curComp.ArabicName;
                string curCompEName = curComp.EnglishName;

                // check if the parsed value is empty
                if (string.IsNullOrEmpty(company))
                    break;

                // check if the passed value matches the current company
                if (company.Equals(curCompCode, StringComparison.InvariantCultureIgnoreCase) || curCompArName.Equals(company, StringComparison.InvariantCultureIgnoreCase) ||
                    curCompEName.Equals(company, StringComparison.InvariantCultureIgnoreCase))
                    // set current comapny as the found one
                    this.CompanyInfo = curComp;
            }
        }
    }

    public class ParsedFreeColumns
    {
        public List<string> FreeColumns { get; set; }
        public List<ParsedFreeColumnRecord> Records { get; set; }
        public List<FreeColumnInfo> ImportedFreeColumns { get; set; }
        private bool IsNumericColumn { get; set; }

        public ParsedFreeColumns()
        {
            this.FreeColumns = new List<string>();
            this.Records = new List<ParsedFreeColumnRecord>();

            IsNumericColumn = false;

            this.ImportedFreeColumns = new List<FreeColumnInfo>();
        }

        public void ParseFreeColumnsHeader(string[] headers)
        {
            // skip first column index because it refers to the company name
            for (int curFieldIndex = 1; curFieldIndex < headers.Length; curFieldIndex++)
            {
                string curHeader = headers[curFieldIndex];

                FreeColumns.Add(curHeader);
            }
        }

        /// <summary>
        /// Every non-empty line becomes a record, keyed by its first field; blank lines are skipped
        /// so a trailing newline adds no record.
        /// </summary>
        public void ParseRecords(string[] lines, char fileDelimiter, bool isFileContentContainHeaderRow, bool isNumericColumn)
        {
            IsNumericColumn = isNumericColumn;
            
            // skip the header row
            for ( int curRowIndex = isFileContentContainHeaderRow ? 1 : 0 ; curRowIndex < lines.Length; curRowIndex++)
            {
                string curLine = lines[curRowIndex];

                // check for empty lines
                if (string.IsNullOrEmpty(curLine))
                    continue;

                // add currecd record values
                List<string> curRecordValues = new List<string>(curLine.Split(fileDelimiter));

                // init record's company
                ParsedFreeColumnRecord curRecord = new ParsedFreeColumnRecord();
                // A line without the delimiter yields one field, so valuesCount is zero and the
                // record gets no values.
                curRecord.ParseRecordCompany(curRecordValues[0]);

                // check the amount of the header columns need to be taken (minimum between record columns amount and the headers amount because we shouldn't full the free columns with values that do not have any header columns)
                int valuesCount = isFileContentContainHeaderRow ? Math.Min(FreeColumns.Count, curRecordValues.Count - 1) : curRecordValues.Count - 1; // the curRecordValues - 1 because the first value in the record's row is the company name

                curRecord.FreeColumnsValues = curRecordValues.GetRange(1, valuesCount); // the 1 is because the first value in the record's row is the company name
                Records.Add(curRecord);

                // if the file content does not contain a header row, so init a header for the free columns
                if (!isFileContentContainHeaderRow)
                {
                    // iterate over all of the values that has been parsed
                    for (int curValueIndex = 0; curValueIndex < curRecord.FreeColumnsValues.Count; curValueIndex++)
                    {
                        // check if the current value index doesn't have a corresponding free column header
                        if (curValueIndex >= FreeColumns.Count)
                        {
                            // loop until we find a name for a free column header
                            // the idea is that we name the free column header on 'Column xx' where xx is a counting index number.
                            int curFreeColumnNameCountingIndex = curValueIndex + 1;
                            
                            string curFreeColumnName = string.Empty;
                            
                            while(string.IsNullOrEmpty(curFreeColumnName) || FreeColumns.Contains(curFreeColumnName))
                            {
                                curFreeColumnName = string.Format(TextTranslation.TcTextTranslation.ArabizingFormText("Column {0}", 22), curFreeColumnNameCountingIndex++);
                            }

                            // add free column header
                            FreeColumns.Add(curFreeColumnName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one record per symbol that has a field in any imported column, with one value per
        /// column in column order.
        /// </summary>
        public void ParseRecords()
        {
            // take unique symbols from all exported free columns
            var uniqueSymbols = FreeColumnsService.Instance.GetFreeColumnsUniqueSymbols(ImportedFreeColumns);

            // create records according to all unique symbols
            foreach (string curSymbolId in uniqueSymbols)
            {
                // init new record
                var curRow = new ParsedFreeColumnRecord();

                // get current company info
                var curCompany = MarketsInfoService.Instance.GetCompanyInfoById(curSymbolId);

                // if the company is null, this means that it has been removed, so we ignore it and and remove the fields that related to it from all of the imported columns
                if (curCompany == null)
                {
                    // Fields for companies that no longer exist are removed from every imported
                    // column, so the columns kept are not imported with orphan fields.
                    foreach (FreeColumnInfo curFreeColumn in ImportedFreeColumns)
                    {
                        if (!curFreeColumn.Fields.ContainsKey(curSymbolId))
                            continue;

                        curFreeColumn.Fields.Remove(curSymbolId);
                    }

                    continue;
                }

                curRow.Company = curCompany.Name;
                curRow.CompanyInfo = curCompany;

                // iterate over all free columns and take the corresponding field value
                foreach (FreeColumnInfo curFreeColumn in ImportedFreeColumns)
                    curRow.FreeColumnsValues.Add(curFreeColumn.Fields.ContainsKey(curSymbolId) ? Common.ConversionUtils.ToString(curFreeColumn.Fields[curSymbolId].Value) : "");

                // add current row
                Records.Add(curRow);
            }
        }

        /// <summary>
        /// Stops at the first error found. Headers are checked first, then records in file order;
        /// success only if at least one value is non-empty.
        /// </summary>
        public ParsedFreeColumnValidationResult ValidateParsing()
        {
            // user to store the free columns names that has been already parsed
            var curFreeColumns = new HashSet<string>();

            // check if there is at least one free column
            if (this.FreeColumns.Count == 0)
            {
                var error = new FreeColumnsParserErrorNoFreeColumnsFound();
                return new ParsedFreeColumnValidationResult(false, error);
            }

            // iterate over free columns and check for ivalid ones
            for (int i = 0; i < FreeColumns.Count; i++)
            {
                string curFreeColumn = FreeColumns[i];

                bool isEmpty = string.IsNullOrEmpty(curFreeColumn);
                // Duplicate names are compared with case-sensitive string equality.
                bool isUsed = (!isEmpty && curFreeColumns.Contains(curFreeColumn));
                bool isNumeric = (!isEmpty && Common.ConversionUtils.IsNumeric(curFreeColumn));
                List<string> specialCharList = new List<string>();
                bool containsSpecialChars = !isEmpty && NameValidatorService.Instance.IsStringContainsSpecialCharacters(curFreeColumn, out specialCharList);

                // check for an error
                if (isEmpty || isUsed || isNumeric || containsSpecialChars)
                {
                    FreeColumnsParserError error = new FreeColumnsParserErrorInvalidFreeColumnName(i, curFreeColumn, isEmpty, isUsed, isNumeric, containsSpecialChars, specialCharList);
                    return new ParsedFreeColumnValidationResult(false, error);
                }

                // there was no error and its all good, so add current free column to the parsed free columns list
                curFreeColumns.Add(curFreeColumn);
            }


            // user to store the companies that has been parsed
            var curParsedCompanies = new HashSet<string>();
            bool isAllRecordValuesEmpty = true;

            // rows are counted starting from one because we use it for error message to know on which row the error occurs
            int curRecordNumber = 1;
            foreach (var curRecord in Records)
            {
                // parse company info
                if (curRecord.CompanyInfo == null)
                    curRecord.ParseRecordCompany(curRecord.Company);

                // check if there was an error while parsing the company
                if (curRecord.CompanyInfo == null)
                {
                    FreeColumnsParserError error = new FreeColumnsParserErrorCompanyNotFound(curRecordNumber, curRecord.Company);
                    return new ParsedFreeColumnValidationResult(false, error);
                }

                // check if there is duplicated row
                if (curParsedCompanies.Contains(curRecord.CompanyInfo.Symbol))
                {
                    FreeColumnsParserError error = new FreeColumnsParserErrorCompanyAlreadyBeenAdded(curRecordNumber, curRecord.CompanyInfo);
                    return new ParsedFreeColumnValidationResult(false, error);
                }
                else
                    curParsedCompanies.Add(curRecord.CompanyInfo.Symbol);

                // check for invalid column values (the columns represent the free columns header)
                for (int curFreeColumnHeaderIndex = 0; curFreeColumnHeaderIndex < curRecord.FreeColumnsValues.Count; curFreeColumnHeaderIndex++)
                {
                    string curValue = curRecord.FreeColumnsValues[curFreeColumnHeaderIndex];

                    // if its not empty, it means that it means that there is at least one column that has a value, so we don't need to check ohter columns
                    if (!string.IsNullOrEmpty(curValue))
                        isAllRecordValuesEmpty = false;
                    
                    // Empty values always pass. Numeric columns reject non-numeric text; text
                    // columns reject values longer than FieldValueMaximumCharacterLength.
                    if ((IsNumericColumn && !string.IsNullOrEmpty(curValue) && !Common.ConversionUtils.IsNumeric(curValue)) || (!IsNumericColumn && !string.IsNullOrEmpty(curValue) && curValue.Length > FreeColumnsService.Instance.FieldValueMaximumCharacterLength))
                    {
                        FreeColumnsParserError error = new FreeColumnsParserErrorColumnValueInCorrect(curRecordNumber, this.FreeColumns[curFreeColumnHeaderIndex], IsNumericColumn);
                        return new ParsedFreeColumnValidationResult(false, error);
                    }
                }

                curRecordNumber++;
            }

            // check if all of the free columns values are empty
            if (isAllRecordValuesEmpty)
            {
                var error = new FreeColumnsParserErrorNoFreeColumnsValuesFound();
                return new ParsedFreeColumnValidationResult(false, error);
            }

            // if we are here, so it means that the parsing was complete successfully
            return new ParsedFreeColumnValidationResult(true, null);
        }

        /// <summary>
        /// Records shorter than colIndex are skipped, since CSV rows can carry fewer values than
        /// there are headers. ImportedFreeColumns is trimmed only when filled, which happens only
        /// for exported files, keeping it aligned with FreeColumns.
        /// </summary>
        public void DeleteFreeColumn(int colIndex)
        {
            // first remove the free column value from every company record
            foreach (ParsedFreeColumnRecord curRecord in Records)
            {
                if (colIndex >= curRecord.FreeColumnsValues.Count)
                    continue;
                curRecord.FreeColumnsValues.RemoveAt(colIndex);
            }

            // remove the free column name
            FreeColumns.RemoveAt(colIndex);

            if (ImportedFreeColumns.Count > 0)
                ImportedFreeColumns.RemoveAt(colIndex);
        }

        public void ChangeFreeColumnName(int colIndex, string newName)
        {
            FreeColumns[colIndex] = newName;
        }
    }

    public class ParsedFreeColumnValidationResult
    {
        public bool IsSuccess { get; set; }
        public FreeColumnsParserError Error { get; set; }
        
        public ParsedFreeColumnValidationResult(bool isSuccess, FreeColumnsParserError error)
        {
            this.IsSuccess = isSuccess;
            this.Error = error;
        }   
    }
}
