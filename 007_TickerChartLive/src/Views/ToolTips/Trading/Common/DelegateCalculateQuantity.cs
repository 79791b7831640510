/*
 * The quantity for a price is delivered through a callback, not returned.
 */
namespace TickerChartLive.Views.ToolTips.Trading.Common
{
   public delegate void DelegateCalculateQuantity(decimal price, DelegateQuantityCallBack callBack);
   public delegate void DelegateQuantityCallBack(int qty);
}
