/*
 * Column font choice: always the number font, or the default.
 */
namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnFont
	{
		AlwaysNumberFont,
		Default
	}
}
