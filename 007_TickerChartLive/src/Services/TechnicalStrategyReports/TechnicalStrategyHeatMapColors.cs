/*
 * Heat-map color grades, ordered from strongest negative (0) to strongest positive (5).
 */
namespace TickerChartLive.Services.TechnicalStrategyReports
{
   public enum TechnicalStrategyHeatMapColors
   {
      StrongNegative,
      NormalNegative,
      WeakNegative,
      WeakPositive,
      NormalPositive,
      StrongPositive
   }
}
