/*
 * Whether to export only the current free column or several.
 */
namespace TickerChartLive.Views.Dialogs.FreeColumns
{
   public enum FreeColumnExportingWay
   {
      CurrentFreeColumn,
      MultipleFreeColumns
   }
}
