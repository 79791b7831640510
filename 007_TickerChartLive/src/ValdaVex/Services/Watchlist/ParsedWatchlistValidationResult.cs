/*
 * Pairs a success flag with the error behind a failure; ValidateParsing passes null on success and
 * the first WatchlistParserError found on failure.
 */
namespace TickerChartLive.Services.Watchlist
{
    public class ParsedWatchlistValidationResult
    {
        #region Variables
        
        #endregion

        #region Properties
        public bool IsSuccess { get; set; }
        public WatchlistParserError Error { get; set; }    
        #endregion

        #region Constructors
        public ParsedWatchlistValidationResult(bool isSuccess, WatchlistParserError error)
        {
            this.IsSuccess = isSuccess;
            this.Error = error;
        }
        #endregion

        #region Methods
        #endregion
    }
}
