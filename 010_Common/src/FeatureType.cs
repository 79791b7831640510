namespace Common
{
	/// <summary>
	/// All App features, add all app features at the end of the enum with unique number.
	/// The order of the enum items must match it's position in the features table in DB.
	/// </summary>
	public enum FeatureType
	{
		/// <summary>
		/// None is zero, the default for an unassigned feature field.
		/// </summary>
		None,
		/// <summary>
		/// Load default workspace when the app starts
		/// </summary>
		LoadDefaultWorkSpace,
		WorkSpace,
		CloudWorkSpace,
		WorkSpaceNameInStatusBar,
		CloudWorkInStatusBar,
		ColumnsSummary,
		MarketWatch,
		/// <summary>
		/// Show market watch instant quote in tooltip
		/// </summary>
		MarketWatchInstantDetailedQuoteToolTip,
		MarketWatchFilter,
		Chart,
		ChartTemplate,
		OpeningICHRFile,
		MyScreen,
		CompanyTrades,
		MarketDepthByOrder,
		MarketDepthByPrice,
		CompanyNumericalReport,
		DetialedQuote,
		CompanyTradesSummary,
		/// <summary>
		/// Show Market Watch Instant liquidity
		/// </summary>
		InstantLiquidity,
		HistoricalLiquidity,
		CompanyFinancialData,
		/// <summary>
		/// Chart Center screen
		/// </summary>
		ChartCenter,
		/// <summary>
		/// Show ticker chart community in chart center screen
		/// </summary>
		TickerChartCommunity,
		/// <summary>
		/// Show following ticker chart community in chart center screen
		/// </summary>
		FollowingTickerChartCommunity,
		IndexAnalysis,
		MarketScope,
		MarketPreOpen,
		MarketTrades,
		BigTrades,
		MarketMovers,
		NumericalAnalyzer,
		TechnicalSignals,
		MarketFinancialData,
		AlertsLog,
		ShareHolders,
		Trading,
		AddEditPredefinedWatchlists,
		AddNewWatchlist,
		/// <summary>
		/// Show "Advanced" Watchlist Manager - Edit Watchlist tab
		/// </summary>
		EditWatchlist,
		/// <summary>
		/// Watchlist menu\Watchlists menu item
		/// </summary>
		WatchlistsDialog,
		CloudWatchlists,
		ReadWritePredefinedWatchlists,
		ReadWriteUserWatchlists,
		/// <summary>
		/// Gates adding a company to a watchlist by a path other than the autocomplete text box.
		/// </summary>
		AddCompanyToWatchlistWithoutUsingAutoCompleteTextBox,
		CustomColumn,
		TechnicalStrategy,
		FreeColumn,
		ConditionalFormatting,
		AlertsCenter,
		AccountUserPoints,
		AccountCurrentSubscriptions,
		RenewSubscriptions,
		AccountDetails,
		VideoLibrary,
		Profile,
		ProfileInTickerChartCommunity,
		ZenraNix,
		TechnicaStrategyTemplates,
		/// <summary>
		/// Members are numbered by position, so inserting or reordering here silently shifts every
		/// later value and breaks the mapping to stored ids.
		/// </summary>
		Alerts,
		Analysis,
		CompanyAnalysis,
		AnalysisCenter,
		AnnouncementsTape,
		Announcements,
		CompanyAnnouncements,
		AnnouncementsCenter,
		FinancialStrategy,
		InitAlertsControls,
		Recording,
		Notes,
		PublishChart,
		ReplayBars,
		ChartCompanySummary,
		MyDrawings,
		/// <summary>
		/// Distinct from the misspelled DetialedQuote member above; both exist and carry different
		/// values.
		/// </summary>
		DetailedQuote,
		UserNameInStatusBar,
		SubscriptionExpiryInStatusBar,
		CustomMDILayout,
		UploadFilters,
		AmiBroker,
		TickerTape,
		CustomIndicator,
		InitCustomIndicatorControls,
		UploadCustomIndicator,
		ChartMarketDepth,
		InitChartMarketDepthControls,
		ChartVolumeOverlay,
		MarketSummary,
		NDDEServer,
		BackTesting,
		FifteenMinuteInterval,
		NUMO_Market,
		EditTabColor,
		EditTabTitle,
		ChartCenterDockedBuyAndSellScreen,
		ChartCenterDockedAnnouncementsScreen,
		ChartCenterDockedDetailedQuoteScreen,
		ADLineGeneralIndicator,
		ADLineSectorIndicator,
		LiquidityIndicators,
		WebView2,
		/// <summary>
		/// To send user GUID over WebView2
		/// </summary>
		SendingGUID,
		/// <summary>
		/// Show connection status on home menu
		/// </summary>
		ConnectionStatusOnMainMenu,
		RealTimeData,
		/// <summary>
		/// The default is 6 screens: 3 horizontally and 2 vertically
		/// </summary>
		OpenMoreThanSixScreens,
		FinancialDataOverThreeYears,
		MarketMoversWithNonDailyInterval,
		AdvancedColumns,
		/// <summary>
		/// Copy screen data to clipboard as comma or tab seperated code
		/// </summary>
		CopyData,
		LinkDataToExcel,
		ChartCustomIntervals,
		ChartCustomPeriod,
		CompareWithGeneralIndexIndicator,
		CompareWithSectorIndexIndicator,
		CompareWithCompanyIndicator,
		UpdateLastSubscribedWorkSpace,
		ChartSignature,
		CloseScreen,
		/// <summary>
		/// Names are used as written; renaming a member changes any text that stores it by name.
		/// </summary>
		DeatchScreen,
		DragScreen,
		CloseAllScreens,
		OrderScreensHorizontally,
		OrderScreensVertically,
		OpenMoreThanOneMarketWatchScreen,
		OpenMoreThanOneChartScreen,
		OpenMoreThanOneDetailedQuoteScreen,
		OpenMoreThanOneCompanyAnalysisScreen,
		OpenMoreThanOneCompanyAnnouncementsScreen,
		OpenMoreThanOneCompanyFinancialScreen,
		OpenMoreThanOneMarketMoversScreen,
		OfflineMode,
		MyAnalysis,
		AddMoreThanUserWatchlist,
		ExportWatchlist,
		SaveChartImageOnCloud,
		ExtendedTradingSession,
		ShowAutoSave,
		FinancialDataCustomPeriod,
		IndicatorsStreamers,
		NumericalReportStreamers,
		TradingBuySellStock,
		TradingAccountBalanceScreen,
		TradingMyPortfolioScreen,
		TradingMyOrdersScreen,
		TradingBuyAndSellScreen,
		TradingEditOrders,
		TradingDeleteOrders,
		TradingSmartOrdersScreen,
		TradingEditSmartOrders,
		TradingDeleteSmartOrders,
		TradingAddSmartOrders,
		TradingReversePositions,
		TradingBuyToCover,
		TradingClosingPosition,
		TradingStop,
		RegionalAndInternationalMarkets,
		AddFinancialMarket,
		TradingCashTransferBetweenAccounts,
		TradingCashTransferBetweenPortfolios,
		/// <summary>
		/// New features go after this member so existing numeric values stay unchanged.
		/// </summary>
		TradingCashTransferFromPortfolio,
		/// <summary>
		/// Detaching a docked window into a floating one.
		/// </summary>
		DeattachingDockableWindow,
		ExportDataFromGrid,
		NewInAppBrowser,
		/// <summary>
		/// Named by the screens and menus of the application; appended so earlier values stay unchanged.
		/// </summary>
		AdministratorAllowViewingAnalysisGeneralData,
		Alert,
		AlertsOnChartManagment,
		AlertsSmartOrdersManagement,
		AllowOpenWorkspaces,
		AnnouncementsNews,
		AutoHideAll,
		BakTesting_Indicators,
		BigTradesScreen,
		BrokerAdvanceOrders,
		BrokerSmartOrderAlert,
		BrokerSupported,
		BrokerTrading,
		Buy,
		CASH_TRANSFER_BETWEEN_ACCOUNTS,
		ChangeScreenTabColor,
		ChangingScreenTitle,
		ChartAlerts,
		ChartCenterAccess,
		ClosingWindow,
		CommunityPortal,
		CompanyFinancialStatements,
		CompanySummary,
		CompanyTechnicalStrategyReport,
		CompanyTradeSummary,
		Compare364s,
		CompareIndexWithCompanyIndex,
		CompareIndexWithGeneralIndex,
		CompareIndexWithIndustryIndex,
		ConditionalFormat,
		CustomInterval,
		CustomPeriod,
		CustomSmartAlert,
		DELETE_ORDER_FROM_CHART,
		DRAG_AND_DROP_LORRILIX_ORDERS,
		DX_ORDER_ALERTS,
		DetailedQuoteScreen,
		DetailedQuoteScreenAccess,
		DisplayCompanyCustomFinancialReports,
		DisplayCompanyFinancialReports,
		DisplayFinancialReportMoreThanThreeYears,
		EditSymbolAlerts,
		FAVORITE,
		F_MyScreen,
		Feature_ViewOption_Window_CloseAllScreens,
		Feature_ViewOption_Window_OrderHorizontally,
		Feature_ViewOption_Window_OrderVertically,
		Feature_ZenraNixFiles,
		Financial,
		FinancialData,
		FinancialReportsAccess,
		Financials,
		FollowTickerChartCommunity,
		FreeColumns,
		FtTimeSales,
		HistoricalLiquidityAccess,
		IndividualCompanyAlertAccess,
		InstantDetailedQuote,
		InstantDetailedQuoteTooltip,
		InstantLiquidityAccess,
		Investor_Portfolio_View,
		ItemMarketDepth,
		ItemMarketDepthByOrder,
		LimitOrderBook,
		Liquidity,
		MARKETTRADE,
		MBO,
		Market,
		MarketDepth,
		MarketDepthByOrderAccess,
		MarketDepthByPriceAccess,
		MarketFinancialData_CustomYear,
		MarketFinancialData_ShowFinancialReportForYear_MoreThan3Years,
		MarketMovers_Intervals,
		MarketPage,
		MarketReportsScreen,
		MarketScope_TechnicalSignals,
		MarketStatisticsCustomFilter,
		MarketWatchCriteria,
		MarketWatchFilterLog,
		MarketWatchLog,
		NewCustomColumn,
		NormalAlert,
		NumericalAnalyzerReports,
		OPEN_LORRILIX_EDIT_SCREEN_FROM_CHART,
		OpenChartInChartCenter,
		OpenDetailedQuote,
		OpenMarketDepthByPrice,
		OrdersManagementModule,
		OverlayVolume,
		PreOpenAndPreClose,
		PublishIdea,
		Replay,
		START_ANNOUNCEMENTS_FOR_EGYPT_AND_DFM_MARKETS_FEATURE,
		START_ANNOUNCEMENTS_FOR_SUADI_CAIRO_MARKETS_FEATURE,
		START_COMPANY_ANNOUNCEMENTS_FEATURE,
		START_COMPANY_MARKET_ANALYSIS_FEATURE,
		SaveOpenChartTemplate,
		ScreenTrades,
		ServerAlerts,
		ShareHoldersInCompany,
		SmartOrders,
		StatoriReportUnlimitedData,
		TechnicalDrawing,
		TradesAccess,
		TradesSummaryAccess,
		TradingChartScreen,
		Watchlist,
		enumFT_MARKETREPORTS
	}
}
