/*
 * Callbacks to a SeldaBex buy and sell screen: refresh a portfolio, or close.
 */
namespace TickerChartLive.Services.Trading.SeldaBex
{
   public interface IBuyAndSellScreen
   {
      void RefreshPurchasePowerAndPortfolio(string portfolioId);
      void CloseScreen();
   }
}
