/*
 * Span that a range bar covers: Day or W52.
 */
namespace TickerChartLive.Views.Controls.RangeBar
{
   public enum RangeBarType
   {
      Day,
      W52
   }
}
