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

		None = 64
	}
}
