/*
 * Single hook asking a docked chart-center screen to collect its properties.
 */
namespace TickerChartLive.Services.ChartCenter.DockedScreens
{
	public interface IChartCenterDockedScreen
	{
		void CollectProperties();
	}
}
