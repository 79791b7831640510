/*
 * Listener asked to populate smart orders, show or hide a loading image, and handle disposal.
 */
namespace TickerChartLive.Services.SmartOrder
{
	#region Methods
	public interface ISmartOrdersListeners
	{
		void PopulateSmartOrders();
		void ShowLoadingImage();
		void HideLoadingImage();
		void HandleSmartOrdersDisposed();
	}
	#endregion
}
