/*
 * Filter for shared cloud workspaces: all, expired or active.
 */
namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
   public enum EnumSharedStatus
   {
      All, Expired, Active
   }
}
