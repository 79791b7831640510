/*
 * An abstract error type and four concrete errors that ParsedWatchlist.ValidateParsing returns
 * when checking company fields. Each subclass sets its ErrorType in its constructor. Each builds
 * ErrorMessage on every read from a translated format string. LineNumber is set only for the
 * company-not-found and already-added errors; the other two leave it at zero.
 */
using Common.Market;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Watchlist
{
    public abstract class WatchlistParserError
    {
        #region Variables
        private WatchlistParserErrorType m_ErrorType;
        private int m_LineNumber;
        #endregion

        #region Properties
        public WatchlistParserErrorType ErrorType { get { return m_ErrorType; } set { m_ErrorType = value; } }
        public int LineNumber { get { return m_LineNumber; } set { m_LineNumber = value; } }
        /// <summary>
        /// Computed on each read, so it follows the current language and settings rather than those
        /// at construction time.
        /// </summary>
        public abstract string ErrorMessage { get; }
        #endregion
    }

    public class WatchlistParserErrorMaxNumberOfCompaniesExceeded : WatchlistParserError
    {
        /// <summary>
        /// The number of company fields that went over the limit.
        /// </summary>
        private int m_CompaniesCount;

        public WatchlistParserErrorMaxNumberOfCompaniesExceeded(int companiesCount)
        {
            m_CompaniesCount = companiesCount;
            this.ErrorType = WatchlistParserErrorType.MaxNumberOfCompaniesExceeded;
        }

        public override string ErrorMessage
        {
            get
            {
                // The actual count fills the first placeholder and the limit fills the second. The
                // limit is read from WatchlistsService at read time.
                return string.Format(TcTextTranslation.ArabizingFormText(WatchlistParserStrings.WatchlistParsingErrorTooMuchCompanies, 25), m_CompaniesCount, WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist);
            }
        }
    }

    public class WatchlistParserErrorCompanyNotFound : WatchlistParserError
    {
        private string m_CompanyField;

        public WatchlistParserErrorCompanyNotFound(int lineNumber, string companyField)
        {
            this.ErrorType = WatchlistParserErrorType.CompanyNotFound;
            this.LineNumber = lineNumber;
            m_CompanyField = companyField;
        }

        public override string ErrorMessage
        {
            get
            {
                // The line number fills the first placeholder, and the raw field text as the user
                // wrote it fills the second.
                return string.Format(TcTextTranslation.ArabizingFormText(WatchlistParserStrings.WatchlistParsingErrorCompanyNotFound, 6), this.LineNumber, m_CompanyField);
            }
        }
    }

    public class WatchlistParserErrorNoCompaniesFound : WatchlistParserError
    {
        public WatchlistParserErrorNoCompaniesFound()
        {
            this.ErrorType = WatchlistParserErrorType.NoCompaniesFound;
        }

        public override string ErrorMessage
        {
            get
            {
                return TcTextTranslation.ArabizingFormText(WatchlistParserStrings.WatchlistParsingErrorNoCompanyFound, 7);
            }
        }
    }

    public class WatchlistParserErrorCompanyAlreadyBeenAdded : WatchlistParserError
    {
        /// <summary>
        /// Looked up by ParsedWatchlist.GetCompanyInfo from the repeated field; the message reads
        /// its SymbolWithoutAbrv and Name.
        /// </summary>
        private CompanyRowInfo m_CompanyInfo;

        public WatchlistParserErrorCompanyAlreadyBeenAdded(int lineNumber, CompanyRowInfo companyInfo)
        {
            this.ErrorType = WatchlistParserErrorType.CompanyAlreadyBeenAdded;
            this.LineNumber = lineNumber;
            m_CompanyInfo = companyInfo;
        }

        public override string ErrorMessage
        {
            get
            {
                return string.Format(TcTextTranslation.ArabizingFormText(WatchlistParserStrings.WatchlistParsingErrorCompanyAlreadyBeenAdded, 5), this.LineNumber, m_CompanyInfo.SymbolWithoutAbrv, m_CompanyInfo.Name);
            }
        }
    }
}
