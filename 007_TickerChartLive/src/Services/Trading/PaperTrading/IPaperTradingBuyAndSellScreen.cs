/*
 * Callbacks to a paper-trading buy and sell screen, where each refresh call names the account
 * whose data to reload.
 */
namespace TickerChartLive.Services.Trading.PaperTrading
{
   public interface IPaperTradingBuyAndSellScreen
   {
      void RefreshPurchasePowerAndPortfolio(string accountID);
      void CloseScreen();
      void RefreshPositions(string accountID);
      void RefreshOrders(string accountID);
      void RefreshTransactions(string accountID);
   }
}
