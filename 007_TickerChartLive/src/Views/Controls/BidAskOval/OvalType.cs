/*
 * Which side, ask or bid, a bid/ask oval shows.
 */
namespace TickerChartLive.Views.Controls.BidAskOval
{
   public enum OvalType
   {
      Ask,
      Bid
   }
}
