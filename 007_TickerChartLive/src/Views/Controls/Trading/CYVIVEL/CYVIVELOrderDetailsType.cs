/*
 * Whether CYVIVEL order details are for a new order or an edited one.
 */
namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
   public enum CYVIVELOrderDetailsType
   {
      New,
      Edit
   }
}
