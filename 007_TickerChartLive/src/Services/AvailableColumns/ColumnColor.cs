/*
 * Four colour roles a column can take, from default to price.
 */
namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnColor
	{
		DefaultColor,
		UpColor,
		DownColor,
		PriceColor
	}
}
