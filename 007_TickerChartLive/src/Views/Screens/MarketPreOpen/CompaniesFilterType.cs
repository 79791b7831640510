/*
 * Filter for pre-open companies by price direction: all, gainers, losers or unchanged.
 */
namespace TickerChartLive.Views.Screens.MarketPreOpen
{
   public enum CompaniesFilterType
   {
      AllCompanies,
      GainerCompanies,
      LoserCompanies,
      UnChangedCompanies
   }
}
