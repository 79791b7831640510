namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnCategory
	{
		NONE = 0,
		EssentialColumn = 1,
		LiquidityColumn = 2,
		LastValueColumn = 3,
		SupportAndResistanceColumn = 4,
		AverageColumn = 5,
		UsedByIndexColumn = 6,
		HistoricalHighAndLowColumn = 7,
		FinancialInformationColumn = 8,
		TechnicalColumn = 9,
		CustomColumn = 10,
		TechnicalStrategy = 11,
		FinancialColumn = 12,
		Nordevio = 13,
		CYVIVEL = 14,
		TalsaTro = 15,
		LorriLix = 16,
		PaperTrading = 17,
		SeldaBex = 18,
		CompanyTrade = 19,
		OpeningAndClosingAuction = 20,
		SignalsScope = 21,
		FreeColumn = 22,
		TradeStation = 23
	}
}
