/*
 * Callbacks to a TradeStation buy and sell screen for changes in exchanges, accounts,
 * order-confirmation state and buy/sell properties, plus closing.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
   public interface ITradeStationBuyAndSellScreen
   {
      void AvailableExchangesChanged();
      void AccountsRefreshed();
      void CloseScreen();
      void ConfirmationOrderStateChanged();
      void PropertiesChanged(TradeStationBuySellProperties updatedProperties);
   }
}
