/*
 * Tape toolbars of the main window: ticker, market summary or announcements.
 */
namespace TickerChartLive.Views.Screens.TickerChartMDI
{
   public enum ToolBarType
   {
      TickerTape,
      MarketSummaryTape,
      AnnouncementsTape
   }
}
