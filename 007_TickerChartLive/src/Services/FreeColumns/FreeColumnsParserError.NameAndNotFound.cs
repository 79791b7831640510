/*
 * Error types for three ways a free-column import can fail: a bad column name, no column header
 * found, and no column values found. Each constructor stamps its FreeColumnsParserErrorType, and
 * ErrorMessage builds translated text when read. ParsedFreeColumns.ValidateParsing creates one of
 * these at the first failure it meets and returns it in a ParsedFreeColumnValidationResult.
 */
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.FreeColumns
{
    public class FreeColumnsParserErrorInvalidFreeColumnName : FreeColumnsParserError
    {
        public int ColumnIndex { get; set; }
        public bool IsEmpty { get; set; }
        public bool IsUsed { get; set; }
        public bool IsNumeric { get; set; }
        public bool ContainsSpecialChars { get; set; }
        public List<string> SpecialChars { get; set; }

        public FreeColumnsParserErrorInvalidFreeColumnName(int columnIndex, string columnName, bool isEmpty, bool isUsed, bool isNumeric, bool containsSpecialChars, List<string> specialChars)
        {
            this.ErrorType = FreeColumnsParserErrorType.InvalidColumnName;
            this.ColumnIndex = columnIndex;
            this.ColumnName = columnName;
            this.IsEmpty = isEmpty;
            this.IsUsed = isUsed;
            this.IsNumeric = isNumeric;
            this.ContainsSpecialChars = containsSpecialChars;
            this.SpecialChars = specialChars;
        }


        /// <summary>
        /// The flags are checked in a fixed order and the first true one picks the message, so a
        /// name that is both used and numeric, such as a repeated "12", reports only as already
        /// used. If no flag is set, the result is null, but ValidateParsing only builds this error
        /// when at least one flag is true.
        /// </summary>
        public override string ErrorMessage
        {
            get
            {
                // ColumnIndex is the zero-based loop index that ValidateParsing passes in, so the
                // first header reports as '0'.
                if (this.IsEmpty)
                    return string.Format(TcTextTranslation.ArabizingFormText("The column name at column number '{0}' is empty.", 54), this.ColumnIndex);

                if (this.IsUsed)
                    return string.Format(TcTextTranslation.ArabizingFormText("The column name '{0}' has already been used.", 63), this.ColumnName);

                if (this.IsNumeric)
                    return string.Format(TcTextTranslation.ArabizingFormText("The column name '{0}' can't be an numeric column.", 55), this.ColumnName);

                // The characters NameValidatorService found are joined with ", ", so a list of "#"
                // and "@" shows as "(#, @)".
                if (this.ContainsSpecialChars)
                    return string.Format(TcTextTranslation.ArabizingFormText("The column name '{0}' contains special chars. ({1}).", 56), this.ColumnName, string.Join(", ", this.SpecialChars.ToArray()));

                return null;
            }
        }
    }

    public class FreeColumnsParserErrorNoFreeColumnsFound : FreeColumnsParserError
    {
        public FreeColumnsParserErrorNoFreeColumnsFound()
        {
            this.ErrorType = FreeColumnsParserErrorType.NoFreeColumnsFound;
        }

        public override string ErrorMessage
        {
            // ValidateParsing returns this when FreeColumns is empty, before it looks at any
            // record.
            get { return TcTextTranslation.ArabizingFormText("No column header was found in the file.", 19); }
        }
    }

    public class FreeColumnsParserErrorNoFreeColumnsValuesFound : FreeColumnsParserError
    {
        public FreeColumnsParserErrorNoFreeColumnsValuesFound()
        {
            this.ErrorType = FreeColumnsParserErrorType.NoFreeColumnsValuseFound;
        }

        public override string ErrorMessage
        {
            // ValidateParsing returns this only after every record passes its checks and no
            // free-column value in any record is non-empty.
            get { return TcTextTranslation.ArabizingFormText("Company Column values were not found in the file.", 71); }
        }
    }
}
