/*
 * Callbacks to a Nordevio buy and sell screen: close it, or report a portfolio or general-settings
 * change.
 */
namespace TickerChartLive.Services.Trading.Nordevio
{
   public interface INordevioBuyAndSellScreen
   {
      void CloseScreen();
      void AfterPortfolioChanged(string portfolioNumber);
      void HandleNordevioGeneralSettingsChanged();
   }
}
