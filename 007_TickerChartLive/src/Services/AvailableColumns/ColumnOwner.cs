/*
 * Names the screen, dialog or trading-account view that a column setup belongs to. Every value is
 * written out, from 0 to 47, with no gaps or repeats, so each owner maps to exactly one integer.
 * Because the values are explicit, inserting a new member does not shift the existing ones.
 */
namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnOwner
	{
		MarketSummary = 0,
		MarketWatch = 1,
		MarketWatchFlags = 2,
		MarketTrades = 3,
		BigTrades = 4,
		TechnicalSignals = 5,
		NumericalAnalyzer = 6,
		CompanyAnnouncements = 7,
		DetailedQuote = 8,
		MarketDepthByPrice = 9,
		MarketDepthByOrder = 10,
		CompanyTrades = 11,
		MarketScope = 12,
		IndexAnalysis = 13,
		MarketPreOpen = 14,
		CompanyTradesSummary = 15,
		InstantLiquidity = 16,
		AnnouncementsCenter = 17,
		HistoricalLiquidity = 18,

		#region PaperTrading

		/// <summary>
		/// Trading-account values start at 19, right after HistoricalLiquidity 18, and each region
		/// keeps its values contiguous.
		/// </summary>
		PaperTradingMyOrders = 19,
		PaperTradingMyPortfolio = 20,
		PaperTradingAccountTransactions = 21,

		#endregion

		#region Nordevio

		NordevioMyPortfolio = 22,
		NordevioMyOrders = 23,

		#endregion

		#region CYVIVEL

		CYVIVELMyOrders = 24,
		CYVIVELMyPortfolio = 25,
		#endregion

		#region TalsaTro

		TalsaTroMyOrders = 26,
		TalsaTroMyPortfolio = 27,

		#endregion

		#region QuataLin Capital

		LorriLixMyOrders = 28,
		LorriLixMyPortfolio = 29,

		#endregion

		#region TradeStation

		/// <summary>
		/// Like the paper-trading region, this one has three entries, 30 to 32, including account
		/// transactions.
		/// </summary>
		TradeStationMyPortfolio = 30,
		TradeStationMyOrders = 31,
		TradeStationAccountTransactions = 32,

		#endregion

		#region SeldaBex

		SeldaBexMyPortfolio = 33,
		SeldaBexMyOrders = 34,

		#endregion

		#region Screens

		/// <summary>
		/// Screens and dialogs continue at 35, right after the last account value, 34.
		/// </summary>
		FreeColumnDialog = 35,
		CloudWorkSpacesDialog = 36,
		CustomColumnDialog = 37,
		NormalAlertConditionControl = 38,
		CompanyHumanResourcesContentControl = 39,
		CompanyCorporateActionsContentControl = 40,

		#region BackTesting
		/// <summary>
		/// Back-testing values 41 to 47 are nested inside the Screens region; regions have no
		/// effect on the numbers.
		/// </summary>
		StrategyBackTestingActions = 41,
		StrategyBackTestingHistoricalData = 42,
		StrategyBackTestingStrategy = 43,
		StrategyBackTestingStrategyWatch = 44,
		StrategyBackTestingCompanies = 45,
		StrategyBackTestingStrategyWatch_Extra = 46,
		StrategyBackTestingSavingStrategyDialog = 47,
		#endregion

		#endregion
	}

}
