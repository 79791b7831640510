/*
 * Screens that can be docked in the chart center.
 */
namespace TickerChartLive.Views.Controls.ChartCenter
{
   public enum ChartCenterDockableScreen
   {
      TechnicalDrawings,
      Alerts,
      DetailedQuote,
      BuyAndSell,
      TickerChartCommunity
   }
}
