/*
 * Callbacks to a LorriLix buy and sell screen: close it, or report a portfolio change.
 */
namespace TickerChartLive.Services.Trading.LorriLix
{
   public interface ILorriLixBuyAndSellScreen
   {
      void CloseScreen();
      void AfterPortfolioChanged(string portfolioNumber);
   }
}
