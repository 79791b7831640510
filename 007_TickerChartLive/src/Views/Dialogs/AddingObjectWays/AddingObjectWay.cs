/*
 * Ways an object can be added, such as new or from a file.
 */
namespace TickerChartLive.Views.Dialogs.AddingObjectWays
{
   public enum AddingObjectWay
   {
      New,
      File,
      CreateNew,
      WayOne
   }
}
