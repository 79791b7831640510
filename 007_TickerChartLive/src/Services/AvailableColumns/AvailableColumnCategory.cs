/*
 * Every value is a distinct power of two from 1 to 524288, so categories can be OR-combined; for
 * example, Financial | Market is 2048 + 8192 = 10240.
 */
namespace TickerChartLive.Services.AvailableColumns
{
	public enum AvailableColumnCategory
	{
		CustomColumns = 1,
		TechnicalStrategy = 2,
		FinancialColumns = 4,
		StringAndNumericFreeColumns = 8,
		NumericFreeColumns = 16,
		PredifinedFinancialColumns = 32,

		/// <summary>
		/// None is 64, not 0, so it takes its own bit; CustomColumn below is an alias for
		/// CustomColumns, 1.
		/// </summary>
		None = 64,
		Alerts = 128,
		AutoBase = 256,
		CUSTOM = 512,
		ETF_property = 1024,
		Financial = 2048,
		FreeColumns = 4096,
		Market = 8192,
		Shared = 16384,
		SmartOrder = 32768,
		Symbol = 65536,
		Technical = 131072,
		TechnicalField = 262144,
		Trading = 524288,
		CustomColumn = CustomColumns
	}
}
