namespace TickerChartLive.Services.Trading.CYVIVEL
{
   /// <summary>
   /// Callbacks to a CYVIVEL buy and sell screen, including cash-account updates separate from
   /// portfolio changes.
   /// </summary>
   public interface INCBCBuyAndSellScreen
   {
      void CloseScreen();
      void AfterPortfolioChanged(string portfolioNumber);
      void AfterCashAccountUpdated(string portfolioNumber);
      void HandleCYVIVELGeneralSettingsChanged();
   }
}
