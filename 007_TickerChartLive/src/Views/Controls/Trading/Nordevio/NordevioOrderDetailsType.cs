/*
 * Whether Nordevio order details are for a new order or an edited one.
 */
namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
   public enum NordevioOrderDetailsType
   {
      New,
      Edit
   }
}
