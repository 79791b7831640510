namespace TickerChartLive.Services.Watchlist
{
    /// <summary>
    /// The English texts of the watchlist file parser's errors and headers, given with their text
    /// numbers to TcTextTranslation.ArabizingFormText and then filled by string.Format.
    /// </summary>
    public static class WatchlistParserStrings
    {
        public const string CompanyColumnName = "Company {0}";
        public const string WatchlistParsingErrorTooMuchCompanies = "The file holds {0} companies; a watchlist can hold at most {1}.";
        public const string WatchlistParsingErrorCompanyNotFound = "Line {0}: the company \"{1}\" was not found.";
        public const string WatchlistParsingErrorNoCompanyFound = "No company was found in the file.";
        public const string WatchlistParsingErrorCompanyAlreadyBeenAdded = "Line {0}: the company {1} - {2} has already been added.";
    }
}
