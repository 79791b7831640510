/*
 * Application editions; each value is a distinct power of two, from 2 to 128.
 */
namespace Common
{
	public enum AppType
	{
		Live = 2,
		Quant = 4,
		TrendDelayed = 8,
		TrendRealTime = 16,
		TickerChartCommunity = 32,
		TickerChart_Tablet_Release = 64,
		TrendPlus = 128
	}
}
