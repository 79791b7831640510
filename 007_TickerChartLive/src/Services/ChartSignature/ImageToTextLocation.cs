/*
 * Where text sits relative to an image: right, left, above, below.
 */
namespace TickerChartLive.Services.ChartSignature
{
	public enum ImageToTextLocation
	{
		Right,
		Left,
		Above,
		Below
	}
}
