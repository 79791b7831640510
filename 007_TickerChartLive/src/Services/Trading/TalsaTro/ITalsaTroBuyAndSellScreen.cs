/*
 * Callbacks to a TalsaTro buy and sell screen: close it, or report a portfolio or general-settings
 * change.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
   public interface ITalsaTroBuyAndSellScreen
   {
      void CloseScreen();
      void AfterPortfolioChanged(string portfolioNumber);
      void HandleTalsaTroGeneralSettingsChanged();
   }
}
