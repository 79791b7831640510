/*
 * Columns that trades can be filtered by: price, volume, value, split.
 */
namespace TickerChartLive.Services.CompanyTrades
{
	public enum CompanyTradesFilterColumn
	{
		Price,
		Volume,
		Value,
		Split
	}
}
