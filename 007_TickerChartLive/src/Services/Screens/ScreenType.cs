/*
 * Identifies each kind of screen by implicit values 0 to 75 in declaration order, so inserting a
 * member shifts every later value. Names shared with ColumnOwner do not share numbers: MarketWatch
 * is 24 here but 1 there.
 */
namespace TickerChartLive.Services.Screens
{
	public enum ScreenType
	{
		AlertsLog,
		AnalysisCenter,
		AnnouncementsCenter,
		BigTrades,
		Chart,
		ChartLive,
		CompanyAnalysis,
		CompanyAnnouncements,
		CompanyNumericalReport,
		CompanyTrades,
		CompanyTradesSummary,
		DetailedQuote,
		CompanyFinancialData,
		MarketFinancialData,
		FollowTickerChartCommunity,
		HistoricalLiquidity,
		IndexAnalysis,
		InstantLiquidity,
		MarketDepthByOrder,
		MarketDepthByPrice,
		MarketPreOpen,
		MarketMovers,
		MarketScope,
		MarketTrades,
		MarketWatch,
		MyAnalysis,
		MyScreen,
		ShareHolders,
		TechnicalSignals,
		NumericalAnalyzer,
		#region SeldaBex

		/// <summary>
		/// Account regions begin at 30, right after NumericalAnalyzer 29; each region is followed
		/// by its own chart-center buy-and-sell value, here 33.
		/// </summary>
		SeldaBexMyOrders,
		SeldaBexMyPortfolio,
		SeldaBexBuyAndSell,

		#endregion

		ChartCenterSeldaBexBuyAndSell,

		#region TradeStation

		/// <summary>
		/// Four values, 34 to 37; the chart-center buy-and-sell entry after this region is 38.
		/// </summary>
		TradeStationMyPortfolio,
		TradeStationMyOrders,
		TradeStationBuyAndSell,
		TradeStationAccountBalance,

		#endregion

		ChartCenterTradeStationBuyAndSell,

		#region Paper Trading

		/// <summary>
		/// Four values, 39 to 42; the chart-center entry after this region is 43.
		/// </summary>
		PaperTradingMyPortfolio,
		PaperTradingMyOrders,
		PaperTradingBuyAndSell,
		PaperTradingAccountBalance,

		#endregion

		ChartCenterPaperTradingBuyAndSell,

		#region CYVIVEL

		/// <summary>
		/// Four values, 44 to 47; the chart-center entry after this region is 48.
		/// </summary>
		CYVIVELMyPortfolio,
		CYVIVELMyOrders,
		CYVIVELBuyAndSell,
		CYVIVELAccountBalance,

		#endregion

		ChartCenterCYVIVELBuyAndSell,

		#region QuataLin Capital

		/// <summary>
		/// Four values, 49 to 52; the chart-center entry after this region is 53.
		/// </summary>
		LorriLixMyPortfolio,
		LorriLixMyOrders,
		LorriLixBuyAndSell,
		LorriLixAccountBalance,

		#endregion

		ChartCenterLorriLixBuyAndSell,

		#region TalsaTro

		/// <summary>
		/// Four values, 54 to 57; the chart-center entry after this region is 58.
		/// </summary>
		TalsaTroMyPortfolio,
		TalsaTroMyOrders,
		TalsaTroBuyAndSell,
		TalsaTroAccountBalance,

		#endregion

		ChartCenterTalsaTroBuyAndSell,

		#region Nordevio

		/// <summary>
		/// Only three values here, 59 to 61, with no account balance entry; the chart-center entry
		/// is 62.
		/// </summary>
		NordevioMyPortfolio,
		NordevioMyOrders,
		NordevioBuyAndSell,

		#endregion
		ChartCenterNordevioBuyAndSell,

		#region BrokerSmartOrdersCenter

		/// <summary>
		/// Sits at 63, between the account screens and the chart-center group.
		/// </summary>
		BrokerSmartOrdersCenter,

		#endregion

		#region ChartCenterScreens

		/// <summary>
		/// Chart-center screens take 64 to 70.
		/// </summary>
		ChartCenter,
		ChartCenterDockedScreen,
		ChartCenterCompanyAnnouncements,
		ChartCenterDetailedQuote,
		ChartCenterFollowTickerChartCommunity,
		ChartCenterAlerts,
		ChartCenterTechnicalDrawings,

		#endregion

		#region StrategyBackTesting

		/// <summary>
		/// Back-testing screens take 71 to 75, the last values in the enum.
		/// </summary>
		StrategyBackTesting,
		StrategyBackTestingWatchlist,
		StrategyBackTestingHistoricalData,
		StrategyBackTestingCompanies,
		StrategyBackTestingActions

		#endregion
	}
}
