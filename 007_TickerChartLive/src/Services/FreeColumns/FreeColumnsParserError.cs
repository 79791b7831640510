/*
 * An abstract base gives every free-column parser error a type, a line number and a column name,
 * and each subclass builds its own text through ErrorMessage. The column-value error picks one of
 * two messages, depending on whether the import was checking numeric values.
 */
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.FreeColumns
{
    public abstract class FreeColumnsParserError
    {
        public FreeColumnsParserErrorType ErrorType { get; set; }
        /// <summary>
        /// ValidateParsing counts records from 1, so skipped empty lines and the header row are not
        /// part of this number.
        /// </summary>
        public int LineNumber { get; set; }
        public string ColumnName { get; set; }
        public abstract string ErrorMessage { get; }
    }

    public class FreeColumnsParserErrorColumnValueInCorrect : FreeColumnsParserError
    {
        private bool IsNumericColumn;

        public FreeColumnsParserErrorColumnValueInCorrect(int lineNumber, string columnName, bool isNumericColumn)
        {
            this.ErrorType = FreeColumnsParserErrorType.InvalidColumnValue;
            this.LineNumber = lineNumber;
            this.ColumnName = columnName;
            IsNumericColumn = isNumericColumn;
        }

        public override string ErrorMessage
        {
            get
            {
                // In numeric mode, the value failed ConversionUtils.IsNumeric. Otherwise it was
                // longer than FieldValueMaximumCharacterLength, which is read from the service
                // each time the message is built.
                if (IsNumericColumn)
                    return string.Format(TcTextTranslation.ArabizingFormText("There is an invalid column value on line '{0}'. Column value '{1}' contains an invalid value.", 53), this.LineNumber, this.ColumnName);
                
                return string.Format(TcTextTranslation.ArabizingFormText("There is an invalid column value on line '{0}'. Column value '{1}' can't be longer than '{2}' characters.", 70), LineNumber, ColumnName, FreeColumnsService.Instance.FieldValueMaximumCharacterLength);
            }
        }
    }
}
