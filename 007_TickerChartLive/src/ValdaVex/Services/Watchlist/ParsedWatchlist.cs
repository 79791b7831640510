/*
 * Turns delimited watchlist text into header names and raw record lines, guesses which column
 * holds companies, and checks a chosen list of company fields against the market's companies.
 * ParseRecords does the setup on the first non-empty line. It searches GetMarketsInfo
 * case-insensitively for the company column. It also builds four exact-match dictionaries from
 * GetAllCompaniesList, keyed by symbol, symbol without abbreviation, Arabic name and English name.
 * GetCompanyInfo, IsValidCompanyField and the per-field checks in ValidateParsing read those
 * dictionaries, so they need ParseRecords to have seen a non-empty line first. Because matching
 * differs, a field found by the case-insensitive guess can still fail the exact validation when
 * its letter case differs.
 */
using System.Collections.Generic;
using Common.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Watchlist
{
    public class ParsedWatchlist
    {
        #region Properties
        public List<string> Headers { get; private set; }
        public List<string> Records { get; private set; }
        public List<string> CompaniesFields { get; private set; }
        /// <summary>
        /// Stays -1 until some record has a field that matches a company.
        /// </summary>
        public int CompanyColumnGuessedIndex { get; private set; }
        #endregion

        #region Variables
        /// <summary>
        /// Null until FillAvailableCompaniesInfo runs on the first non-empty record; the four maps
        /// are always built together.
        /// </summary>
        private Dictionary<string, CompanyRowInfo> m_CompaniesSymbol;
        private Dictionary<string, CompanyRowInfo> m_CompaniesSymbolWithoutAbrv;
        private Dictionary<string, CompanyRowInfo> m_CompaniesArabicName;
        private Dictionary<string, CompanyRowInfo> m_CompaniesEnglishName;
        #endregion

        #region Constructors
        public ParsedWatchlist()
        {
            this.Headers = new List<string>();
            this.Records = new List<string>();
            this.CompaniesFields = new List<string>();
            this.CompanyColumnGuessedIndex = -1;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends without clearing, so calling it twice duplicates the header names.
        /// </summary>
        public void ParseFileHeaders(string[] headers)
        {
            for (int n = 0; n < headers.Length; n++)
            {
                this.Headers.Add(headers[n]);
            }
        }

        public void ParseRecords(string[] lines, char fileDelimiter, bool isFileContentContainHeaderRow)
        {
            // When the content includes a header row, its first line is skipped here; the header
            // names themselves come from ParseFileHeaders.
            int lineNumber = isFileContentContainHeaderRow ? 1 : 0;
            for (int n = lineNumber; n < lines.Length; n++)
            {
                string line = lines[n];

                // Empty lines are skipped entirely and never reach Records.
                if (string.IsNullOrEmpty(line) == false)
                {
                    // A plain split with no quote handling, so a delimiter inside a field splits
                    // that field.
                    List<string> lineFields = new List<string>(line.Split(fileDelimiter));
                    // The guess is retried on each non-empty line until one yields a match. After
                    // that, later lines do not change it.
                    if (this.CompanyColumnGuessedIndex == -1)
                    {
                        this.CompanyColumnGuessedIndex = GuessSymbolColumnIndex(lineFields);
                    }

                    if (m_CompaniesSymbol == null && m_CompaniesSymbolWithoutAbrv == null && m_CompaniesArabicName == null && m_CompaniesEnglishName == null)
                    {
                        FillAvailableCompaniesInfo();
                    }

                    // The whole raw line is kept, not the split fields.
                    this.Records.Add(line);

                    // Without a header row, a generated name is added for every column beyond the
                    // current header count. For example, with no headers and a first line of 3
                    // fields, names numbered 1, 2 and 3 are added. A later 4-field line then adds
                    // only the fourth.
                    if (isFileContentContainHeaderRow == false)
                    {
                        for (int i = 0; i < lineFields.Count; i++)
                        {
                            if (i >= this.Headers.Count)
                            {
                                int headerIdx = i + 1;

                                string dynamicHeader = string.Empty;
                                // Keeps raising the number until the formatted name is not already
                                // a header. So if number 2 is taken, column 2 gets the name for 3.
                                while (string.IsNullOrEmpty(dynamicHeader) || this.Headers.Contains(dynamicHeader))
                                {
                                    dynamicHeader = string.Format(TcTextTranslation.ArabizingFormText(WatchlistParserStrings.CompanyColumnName, 26), headerIdx++);
                                }

                                this.Headers.Add(dynamicHeader);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first field naming any known company, or -1 if none does.
        /// </summary>
        private int GuessSymbolColumnIndex(List<string> lineFields)
        {
            for (int i = 0; i < lineFields.Count; i++)
            {
                string field = lineFields[i];
                CompanyRowInfo company = GetCompanyInfoFromAvailableCompanies(field);

                if (company != null) return i;
            }

            return -1;
        }

        /// <summary>
        /// Scans every market company on each call, so guessing costs fields times companies. Null
        /// or empty input returns null without scanning.
        /// </summary>
        private CompanyRowInfo GetCompanyInfoFromAvailableCompanies(string company)
        {
            if (!string.IsNullOrEmpty(company))
            {
                foreach (var companyRow in MarketsInfoService.Instance.GetMarketsInfo())
                {
                    string symbol = companyRow.Symbol;
                    string symbolWithoutAbrv = companyRow.SymbolWithoutAbrv;
                    string arabicname = companyRow.ArabicName;
                    string englishname = companyRow.EnglishName;

                    if (company.Equals(symbol, System.StringComparison.InvariantCultureIgnoreCase) ||
                        company.Equals(symbolWithoutAbrv, System.StringComparison.InvariantCultureIgnoreCase) ||
                        arabicname.Equals(company, System.StringComparison.InvariantCultureIgnoreCase) ||
                        englishname.Equals(company, System.StringComparison.InvariantCultureIgnoreCase)
                        )
                    {
                        return companyRow;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the list and runs validation, but drops the result; callers that need it must
        /// call ValidateParsing themselves.
        /// </summary>
        public void ParseCompanyFields(List<string> companyFields)
        {
            this.CompaniesFields = companyFields;

            ValidateParsing();
        }

        /// <summary>
        /// Checks run in order: empty list, over the per-watchlist maximum, then for each field
        /// unknown company, then duplicate. The first failure found is returned. The counter only
        /// grows after a field passes, so it always equals the current field's 1-based position.
        /// For example, [A, B, A] reports the duplicate at position 3.
        /// </summary>
        public ParsedWatchlistValidationResult ValidateParsing()
        {
            if (this.CompaniesFields.Count == 0)
            {
                WatchlistParserError error = new WatchlistParserErrorNoCompaniesFound();
                return new ParsedWatchlistValidationResult(false, error);
            }

            if (this.CompaniesFields.Count > WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)
            {
                WatchlistParserError error = new WatchlistParserErrorMaxNumberOfCompaniesExceeded(this.CompaniesFields.Count);
                return new ParsedWatchlistValidationResult(false, error);
            }

            HashSet<string> companyAdded = new HashSet<string>();
            int lineNumber = 1;
            foreach (var companyField in this.CompaniesFields)
            {
                if (IsValidCompanyField(companyField) == false)
                {
                    WatchlistParserError error = new WatchlistParserErrorCompanyNotFound(lineNumber, companyField);
                    return new ParsedWatchlistValidationResult(false, error);
                }

                // Compares the raw strings, so the same company written once as a symbol and once
                // as a name is not treated as a duplicate.
                if(companyAdded.Contains(companyField))
                {
                    WatchlistParserError error = new WatchlistParserErrorCompanyAlreadyBeenAdded(lineNumber, GetCompanyInfo(companyField));
                    return new ParsedWatchlistValidationResult(false, error);
                }
                else
                {
                    companyAdded.Add(companyField);
                    lineNumber++;
                }
            }

            return new ParsedWatchlistValidationResult(true, null);
        }

        /// <summary>
        /// Where several companies share a key, the first one listed keeps it and later ones are
        /// skipped.
        /// </summary>
        private void FillAvailableCompaniesInfo()
        {
            m_CompaniesSymbol = new Dictionary<string, CompanyRowInfo>();
            m_CompaniesSymbolWithoutAbrv = new Dictionary<string, CompanyRowInfo>();
            m_CompaniesArabicName = new Dictionary<string, CompanyRowInfo>();
            m_CompaniesEnglishName = new Dictionary<string, CompanyRowInfo>();

            foreach (var companyRow in MarketsInfoService.Instance.GetAllCompaniesList())
            {
                if (m_CompaniesSymbol.ContainsKey(companyRow.Symbol) == false)
                {
                    m_CompaniesSymbol.Add(companyRow.Symbol, companyRow);
                }

                if (m_CompaniesSymbolWithoutAbrv.ContainsKey(companyRow.SymbolWithoutAbrv) == false)
                {
                    m_CompaniesSymbolWithoutAbrv.Add(companyRow.SymbolWithoutAbrv, companyRow);
                }

                if (m_CompaniesArabicName.ContainsKey(companyRow.ArabicName) == false)
                {
                    m_CompaniesArabicName.Add(companyRow.ArabicName, companyRow);
                }

                if (m_CompaniesEnglishName.ContainsKey(companyRow.EnglishName) == false)
                {
                    m_CompaniesEnglishName.Add(companyRow.EnglishName, companyRow);
                }
            }
        }

        /// <summary>
        /// Tries symbol, then symbol without abbreviation, then Arabic name, then English name,
        /// with exact matching, and returns null if none hits.
        /// </summary>
        public CompanyRowInfo GetCompanyInfo(string companyField)
        {
            if (m_CompaniesSymbol.ContainsKey(companyField))
            {
                return m_CompaniesSymbol[companyField];
            }

            if (m_CompaniesSymbolWithoutAbrv.ContainsKey(companyField))
            {
                return m_CompaniesSymbolWithoutAbrv[companyField];
            }

            if (m_CompaniesArabicName.ContainsKey(companyField))
            {
                return m_CompaniesArabicName[companyField];
            }

            if (m_CompaniesEnglishName.ContainsKey(companyField))
            {
                return m_CompaniesEnglishName[companyField];
            }

            return null;
        }

        /// <summary>
        /// Uses the same four maps in the same order as GetCompanyInfo, but only reports whether
        /// any of them holds the field.
        /// </summary>
        private bool IsValidCompanyField(string companyField)
        {
            if (m_CompaniesSymbol.ContainsKey(companyField)) return true;
            if (m_CompaniesSymbolWithoutAbrv.ContainsKey(companyField)) return true;
            if (m_CompaniesArabicName.ContainsKey(companyField)) return true;
            if (m_CompaniesEnglishName.ContainsKey(companyField)) return true;
            return false;
        }
        #endregion
    }
}
