/*
 * Order types offered in the TradeStation buy and sell UI: market, limit or stop.
 */
namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
   public enum TradeStationBuyAndSellUIOrderType
   {
      Market,
      Limit,
      Stop
   }
}
