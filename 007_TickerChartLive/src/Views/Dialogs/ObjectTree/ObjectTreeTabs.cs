/*
 * Tabs of the object tree: companies, elements and alerts.
 */
namespace TickerChartLive.Views.Dialogs.ObjectTree
{
   public enum ObjectTreeTabs
   {
      CompaniesTab,
      ElementsTab,
      AlertsTab,
   }
}
