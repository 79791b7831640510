/*
 * Nine anchor positions grouped by column: left 0 to 2, center 3 to 5, right 6 to 8.
 */
namespace TickerChartLive.Services.ChartSignature
{
	public enum TextRelativeLocation
	{
		TopLeft,
		CenterLeft,
		BottomLeft,
		TopCenter,
		CenterCenter,
		BottomCenter,
		TopRight,
		CenterRight,
		BottomRight
	}
}
