/*
 * Whether enter events, exit events, or both are logged.
 */
namespace TickerChartLive.Views.Screens.MarketWatch
{
   public enum LoggingOptions
   {
      EnterExit,
      Enter,
      Exit
   }
}
