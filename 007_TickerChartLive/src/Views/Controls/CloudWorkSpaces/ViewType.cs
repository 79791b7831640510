/*
 * Grid or thumbnail layout for the cloud workspaces view.
 */
namespace TickerChartLive.Views.Controls.CloudWorkSpaces
{
   public enum ViewType
   {
      GridView,
      ThumbnailView
   }
}
