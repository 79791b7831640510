/*
 * Watchlist parser error reasons, such as unknown or duplicate companies, with explicit values 0
 * to 5.
 */
namespace TickerChartLive.Services.Watchlist
{
   public enum WatchlistParserErrorType
   {
      CompanyNotFound = 0,
      CompanyAlreadyBeenAdded = 1,
      NoCompaniesFound = 2,
      MaxNumberOfCompaniesExceeded = 3,
      InvalidCompany = 4,
      CompanyFieldsAreEmpty = 5
   }
}
