/*
 * Text orientation: Vertical is 0 and Horizontal is 1.
 */
namespace TickerChartLive.Services.ChartSignature
{
	public enum TextDirection
	{
		Vertical,
		Horizontal
	}
}
