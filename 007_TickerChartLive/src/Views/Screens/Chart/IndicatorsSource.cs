/*
 * Where a chart's indicators come from: a strategy report or a specific column.
 */
namespace TickerChartLive.Views.Screens.Chart
{
   public enum IndicatorsSource
   {
      TechnicalStrategyReport,
      SpecificColumn,
   }
}
