/*
 * Defines two parser errors for free-column input: a company listed twice, and a company that
 * could not be found. Each constructor stores its error type tag, the line number and the
 * offending data. The ErrorMessage getter then builds a translated, formatted message from these
 * values each time it is read.
 */
using Common.Market;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.FreeColumns
{
    public class FreeColumnsParserErrorCompanyAlreadyBeenAdded : FreeColumnsParserError
    {
        private CompanyRowInfo _companyInfo;


        public FreeColumnsParserErrorCompanyAlreadyBeenAdded(int lineNumber, CompanyRowInfo companyInfo)
        {
            this.ErrorType = FreeColumnsParserErrorType.CompanyAlreadyBeenAdded;
            this.LineNumber = lineNumber;
            _companyInfo = companyInfo;
        }


        public override string ErrorMessage
        {
            get
            {
                // The translated pattern is filled with the line number, the symbol without its
                // abbreviation and the company name. A null companyInfo passed to the constructor
                // only fails here, with a NullReferenceException.
                return string.Format(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Parsing Error on Line {0}, Item {1} - {2} has already been added to chart.", 49), LineNumber, _companyInfo.SymbolWithoutAbrv, _companyInfo.Name);
            }
        }
    }

    public class FreeColumnsParserErrorCompanyNotFound : FreeColumnsParserError
    {
        private string _companyField;


        public FreeColumnsParserErrorCompanyNotFound(int lineNumber, string companyField)
        {
            this.ErrorType = FreeColumnsParserErrorType.CompanyNotFound;
            this.LineNumber = lineNumber;
            _companyField = companyField;
        }


        public override string ErrorMessage
        {
            get
            {
                // The company text is shown exactly as it was given, and a null value formats as
                // empty text.
                return string.Format(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Parsing Error on Line {0}, Company {1} was not found in our database.", 50), LineNumber, _companyField);
            }
        }
    }
}
