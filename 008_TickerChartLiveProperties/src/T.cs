using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
	/// <summary>
	/// Numbering starts at 1, so default(TechnicalReportType) is 0 and matches no named report.
	/// </summary>
	public enum TechnicalReportType
	{
		MA_Report = 1,
		Ichemoko_Report = 2,
		TechnicalSignals_Report = 3,
		OverBought_OverSold_Report = 4,
		IndicatorStatus_Report = 5,
		MA_Support_Resistance_Report = 6
	}

	public enum TechnicalReport_MA_TYPE
	{
		Simple_MA = 1,
		Exponential_MA = 2
	}

	/// <summary>
	/// None is last, so its value is 6 rather than 0; a default-initialized Trader reads as
	/// VirtualTrader, not None.
	/// </summary>
	public enum Trader
	{
		VirtualTrader,
		NordevioTrader,
		TradeStationTrader,
		CYVIVELTrader,
		TalsaTroTrader,
		LorriLixTrader,
		None
	}

	public enum CYVIVELOrderSign
	{
		Buy,
		Sell
	}

	public enum CYVIVELTimeParameterType
	{
		TodayOrder,
		GoodTillDateOrder,
		AtTheOpening,
		GoodTillWeek,
		GoodTillMonth,
		GoodTillCancellation,
		FillAndKill,
		FillOrKill
	}

	public enum CYVIVELOrderStatus
	{
		ToBeSentToMarket,
		Annulled,
		SentToMarket,
		AcceptedOnMarket,
		RefusedByMarket,
		PartiallyExecuted,
		CancellationExecuted,
		Expired,
		TotallyExecuted,
		OrderChanged,
		Killed,
		Suspended,
		PartiallyKilled,
		All
	}

	public enum CYVIVELOrderPriceType
	{
		LimitPrice,
		MarketPrice
	}

	public enum CYVIVELSecurityAccountStatus
	{
		Active,
		Blocked,
		Disabled,
		Cancelled,
		Inserted
	}

	public enum CYVIVELHttpDataRequestValidationType
	{
		ErrorResponseScript,
		ResponseCodeEqualsZero,
		ContainsEnablePasswordEncryption,
		ResponseContainspagLoginOk
	}

	public enum CYVIVELErrorCode
	{
		NONE,
		NoInternet,
		ErrorResponse,
		InvalidResponse,
		ParsingNotSupported,
		TILAExpired,
		RegisteringALNORAUserFailed
	}

	public enum CYVIVELOrderCancellationModificationType
	{
		None,
		Cancellation,
		Modification
	}

	public enum CYVIVELGoodTillDateOrderType
	{
		ExpiryType,
		ExpiryDays
	}

	public enum TradeStationSelectAccountType
	{
		Live,
		Demo
	}

	public enum TradeStationAccountOptionApprovalLevel
	{
		Level0,
		Level1,
		Level2,
		Level3,
		Level4,
		Level5
	}

	/// <summary>
	/// Each value is the character code of a single letter, so the numbers must stay as they are if
	/// they are compared against single-character codes.
	/// </summary>
	public enum TradeStationAccountType
	{
		Cash = 67,
		Margin = 77
	}

	/// <summary>
	/// Values are character codes and not in ascending order; ClosingTransactionOnly shares 67 with
	/// TradeStationAccountType.Cash, so the two enums must not be cast into one another.
	/// </summary>
	public enum TradeStationAccountStatus
	{
		Active = 65,
		Closed = 88,
		ClosingTransactionOnly = 67,
		MarginCallClosingTransactionsOnly = 70,
		Inactive = 73,
		LiquidatingTransactionsOnly = 76,
		Restricted = 82,
		NintyDayRestrictionClosingTransactionOnly = 68
	}

	public enum TradeStationLongShort
	{
		Long,
		Short
	}

	public enum TradeStationOrderAction
	{
		Buy,
		Sell,
		BuyToCover,
		SellShort
	}

	public enum TradeStationOrderStatus
	{
		OPN,
		ACK,
		UCN,
		FLL,
		FLP,
		FPR,
		OUT,
		REJ,
		TSC,
		Exp,
		BRO,
		CAN,
		LAT,
		DON
	}

	public enum TradeStationOrderStatusFilter
	{
		Working,
		Inactive,
		Filled,
		Cancelled,
		Rejected,
		All
	}

	public enum TradeStationOrderType
	{
		Market,
		Limit,
		StopMarket,
		StopLimit
	}

	public enum TradeStationAddOrderDuration
	{
		DAY,
		DYP,
		GTC,
		GCP,
		GTD,
		GDP,
		OPG,
		CLO,
		IOC,
		FOK,
		OneOrOnrMin,
		ThreeOrThreeMin,
		FiveOrFiveMin
	}

	public enum TradeStationOrderResultStatus
	{
		Ok,
		Failed
	}

	public enum TradeStationCurrencyType
	{
		USD
	}

	public enum TradeStationOrderFromDate
	{
		/// <summary>
		/// The last member is named ThirteenDays but follows FourteenDays; only the name and
		/// position are defined here, no day count.
		/// </summary>
		Today,
		SevenDays,
		FourteenDays,
		ThirteenDays
	}

	public enum TradeStationTrailingStop
	{
		None,
		Amount,
		Percent
	}

	public enum SeldaBexOrderExecutionType
	{
		Limit,
		Market
	}

	/// <summary>
	/// GoodTillDate is pinned to 6, leaving 5 unused after FillOrKill at 4; converting an int of 5
	/// gives an undefined value.
	/// </summary>
	public enum SeldaBexOrderExpirationType
	{
		Day,
		GoodTillCancel,
		AtTheOpening,
		ImmediateOrCancel,
		FillOrKill,
		GoodTillDate = 6
	}

	public enum SeldaBexOrderFromDate
	{
		All,
		OneDay,
		TwoDays,
		Week,
		Month
	}

	public enum SeldaBexOrderStatusType
	{
		All,
		Active,
		Completed,
		Expired,
		Rejected,
		Cancelled,
		Suspended,
		Pending
	}

	/// <summary>
	/// Sell is -1, so the value can act as a sign multiplier, for example quantity 100 times Sell
	/// gives -100.
	/// </summary>
	public enum SeldaBexOrderType
	{
		Buy = 1,
		Sell = -1
	}

	public enum FunctionParamterType
	{
		Operand1,
		Operand2_Indicator,
		Operand2_Value_Double,
		Operand2_Value_Integer,
		ReadOnly
	}

	public enum AggregationFunctions
	{
		None,
		Count,
		Sum,
		Average,
		STD,
		MinValue,
		MaxValue
	}

	public enum AlertType
	{
		TECHNICAL,
		FILTER,
		TREND,
		NORMAL,
		ORDER
	}

	public enum AlertStatus
	{
		Active,
		Achieved,
		Suspended,
		Expired
	}

	public enum AlertMethodType
	{
		APP,
		EMAIL,
		SMS,
		MOBILE
	}

	/// <summary>
	/// BUY = 1 and SELL follows at 2, while All is 0, so default(LorriLixOrderSide) is All.
	/// </summary>
	public enum LorriLixOrderSide
	{
		BUY = 1,
		SELL,
		All = 0
	}

	public enum LorriLixOrderStatus
	{
		New,
		PartiallyFilled,
		Filled,
		Canceled,
		Replaced,
		PendingCancel,
		Rejected,
		Suspended,
		PendingNew,
		Expired,
		PendingReplace,
		All
	}

	public enum LorriLixOrderPriceType
	{
		MARKET = 1,
		LIMIT
	}

	/// <summary>
	/// GTC is declared last but set to 1, between DAY at 0 and CallOnly at 2; FAK and FOK follow as
	/// 3 and 4, and GTD is 6. Reordering the lines does not change any value.
	/// </summary>
	public enum LorriLixTimeParameterType
	{
		DAY,
		CallOnly = 2,
		FAK,
		FOK,
		GTD = 6,
		GTC = 1
	}

	public enum LorriLixSecurityAccountStatus
	{
		Active,
		Blocked,
		Disabled,
		Cancelled,
		Inserted
	}

	public enum LorriLixOrderFromDate
	{
		Today,
		SevenDays,
		FourteenDays,
		ThirteenDays
	}

	public enum LorriLixHttpDataRequestValidationType
	{
		ErrorResponseScript,
		ResponseCodeEqualsZero,
		ContainsEnablePasswordEncryption,
		ResponseContainspagLoginOk
	}

	/// <summary>
	/// Values are powers of two, 2, 4, 8 and 16, so they can be combined bitwise, though the enum
	/// has no Flags attribute.
	/// </summary>
	public enum LorriLixMyOrderStatus
	{
		Active = 2,
		Filled = 4,
		Cancelled = 8,
		All = 16
	}

	public enum CorporateActionType
	{
		Dividend,
		Split
	}

	public enum LorriLixErrorCode
	{
		NONE,
		NoInternet,
		ErrorResponse,
		SessionExpired,
		InvalidDataReceived
	}

	/// <summary>
	/// The numbering is reversed from LorriLixOrderSide: here BUY is 2 and SELL is 1, so sides must
	/// not be cast between the two links.
	/// </summary>
	public enum TalsaTroOrderSide
	{
		BUY = 2,
		SELL = 1,
		All = 0
	}

	public enum TalsaTroOrderStatus
	{
		Filled,
		Cancelled,
		PartiallyFilled,
		Suspended,
		Expired,
		Queued,
		InvalidReject,
		MarketReject,
		ChgInvalidReject,
		ChgMarketReject,
		NewCreated,
		NewApproved,
		Waiting,
		All
	}

	public enum TalsaTroOrderPriceType
	{
		MARKET = 1,
		LIMIT
	}

	/// <summary>
	/// The explicit values match LorriLixTimeParameterType: DAY 0, GTC 1, CallOnly 2, FAK 3, FOK 4,
	/// GTD 6.
	/// </summary>
	public enum TalsaTroTimeParameterType
	{
		DAY,
		CallOnly = 2,
		FAK,
		FOK,
		GTD = 6,
		GTC = 1
	}

	public enum TalsaTroSecurityAccountStatus
	{
		Active,
		Blocked,
		Disabled,
		Cancelled,
		Inserted
	}

	public enum TalsaTroOrderFromDate
	{
		Today,
		SevenDays,
		FourteenDays,
		ThirteenDays
	}

	public enum TalsaTroHttpDataRequestValidationType
	{
		ErrorResponseScript,
		ResponseCodeEqualsZero,
		ContainsEnablePasswordEncryption,
		ResponseContainspagLoginOk
	}

	public enum TalsaTroMyOrderStatus
	{
		Active,
		Filled,
		Cancelled,
		All
	}

	public enum MyOrderStatus
	{
		Active,
		Filled,
		Cancelled,
		All
	}

	public enum TalsaTroErrorCode
	{
		NONE,
		NoInternet,
		ErrorResponse,
		SessionExpired,
		InvalidDataReceived
	}

	public enum OperationType
	{
		BuyStocks,
		SellStocks,
		Credit,
		Debit
	}

	public enum SmartOrderTraderType
	{
		SeldaBex,
		Nordevio,
		PaperTrading,
		TradeStation,
		CYVIVEL
	}

	public enum SmartOrderSide
	{
		BUY,
		SELL
	}

	public enum SmartOrderType
	{
		LIMIT,
		MARKET
	}

	public enum SmartOrderStatus
	{
		PENDING,
		SUCCESS,
		FAILED,
		EXPIRED
	}

	public enum SmartOrderFailedReasonType
	{
		ApplicationIsNotConnected,
		AccountDoesNotExist,
		QuantityExceedsTheAvailable,
		ValueExceedsPurchasePower,
		SessionExpired,
		BrokerRejectedIt
	}

	/// <summary>
	/// MODIFY (3) and Modify (2) are separate members differing only by case, so Enum.Parse with
	/// ignoreCase cannot reliably tell them apart.
	/// </summary>
	public enum NordevioOrderDetailsActionTypeType
	{
		MODIFY = 3,
		New = 1,
		Modify = 2,
		Cancel = 4,
		Execution = 6
	}

	/// <summary>
	/// Only 5 and 7 are defined, so default(NordevioOrderExecutionType) is 0 and names no member.
	/// </summary>
	public enum NordevioOrderExecutionType
	{
		Limit = 5,
		Market = 7
	}

	public enum NordevioOrderExpirationType
	{
		Day = 1,
		FillOrKill,
		FillAndKill,
		CallOnly,
		GoodTillDate = 6
	}

	public enum NordevioOrderFillType
	{
		Normal = 1,
		MinimumFill,
		AllOrNone
	}

	/// <summary>
	/// EnumMember sets the one-letter text that data-contract serialization writes and reads;
	/// renaming a member leaves the wire value unchanged, while changing a Value string breaks
	/// matching.
	/// </summary>
	public enum NordevioOrderLastActionStatusType
	{
		[EnumMember(Value = "N")]
		NotSentToExchangeCode,
		[EnumMember(Value = "Y")]
		FetchedToBeSentToExchangeCode,
		[EnumMember(Value = "K")]
		AcknowledgeAfterFetch,
		[EnumMember(Value = "A")]
		SendToExchangeCode,
		[EnumMember(Value = "R")]
		Rejected,
		[EnumMember(Value = "V")]
		Void
	}

	public enum NordevioOrderStatusGroups
	{
		All,
		OutStanding,
		Executed,
		Closed
	}

	/// <summary>
	/// Gaps in the numbering are deliberate: 7 and 8 and also 14 and 15 are unused, New restarts at
	/// 9 and Rejected at 16, with each later member counting up from there.
	/// </summary>
	public enum NordevioOrderStatusType
	{
		OPEN = 1,
		StopOrCancelled,
		BackOfficeExecution,
		FrontEndExecution,
		OrderAlreadyPartiallyExecuted,
		CancelRemainingQuantityForPartialExecution,
		New = 9,
		Open,
		Cancelled,
		Executed,
		PartiallyExecuted,
		Rejected = 16,
		ActivePurchaseOrSaleEquityInternetOrder,
		CancelledPurchaseOrSaleEquityOrder,
		FullyExecutedInternetOrder,
		PartiallyExecutedInternetOrder,
		BackOfficeExecutedOrder,
		Expired,
		PartiallyFilledCancelled,
		PartiallyFilledExpired,
		ExecutedRejected,
		PartiallyFilledRejected
	}

	public enum NordevioOrderType
	{
		Buy = 1,
		Sell
	}

	public enum EnumStrategyBackTestingHistoricalChartPerformance
	{
		Relative,
		Capital
	}

	/// <summary>
	/// Implementers expose the active theme and apply its colours in SetThemeColors.
	/// </summary>
	public interface IThemeProperties
	{
		ObtaRia.ApplicationTheme ScreenTheme
		{
			get;
			set;
		}

		void SetThemeColors();
	}

	public enum MarketReport_Type
	{
		MarketGainers = 1,
		MarketLosers,
		MarketActiveByVolume,
		MarketActiveByValue,
		MarketActiveByTrades,
		MarketUnchanged
	}

	public enum SearchInquiryOrderSignType
	{
		Buy,
		Sell,
		All
	}

	public enum SearchInquiryOrderStatus
	{
		SentToMarket,
		PartiallyExecuted,
		TotallyExecuted,
		Cancelled,
		Modified,
		RefusedByMarket,
		Suspended,
		Expired,
		All
	}

	public enum ColumnsSummaryCellFormatting
	{
		None,
		UpDownFormatting,
		PercentageFormatting,
		CustomFormatting
	}

	public enum SingleExecutionStatusType
	{
		NotExecuted,
		PartiallyExecuted,
		TotallyExecuted
	}

	public enum PaperTradingOrderType
	{
		MANUAL,
		LIMIT,
		MARKET,
		STOP
	}

	public enum PaperTradingActionType
	{
		NEW,
		EXECUTE,
		DELETE,
		UPDATE,
		EXPIRE,
		REJECT
	}

	public enum PaperTradingOrderSide
	{
		BUY,
		SELL
	}

	public enum PaperTradingOrderStatus
	{
		ALL,
		ACTIVE,
		EXECUTED,
		DELETED,
		EXPIRED,
		REJECTED
	}

	public enum PaperTradingCurrencyType
	{
		AED,
		JOD,
		KWD,
		QAR,
		SAR,
		USD,
		EGP
	}

	public enum PaperTradingAccountTransactionType
	{
		CREDIT,
		DEBIT
	}

	public enum StrategyChartLayoutType
	{
		Layout1,
		Layout2,
		Layout3,
		Layout4,
		Layout5,
		Layout6
	}

	public enum ColumnDoubleClickWindow
	{
		DetailedQuote = 1,
		Chart,
		MarketDepthByPrice,
		MarketDepthByOrder,
		CompanyTrades,
		CompanyTradesSummaryByTrades,
		CompanyTradesSummaryByVolume,
		CompanyTradesSummaryByValue,
		InstantLiquidityByTime,
		InstantLiquidityByPrice,
		HistoricalLiquidity,
		CompanyAnnouncements,
		MyScreen,
		TradingBuy,
		TradingSell,
		CompanyFinancialReport
	}

	public enum CompanyFinancialStatementType
	{
		Overview,
		IncomeStatement,
		BalanceSheet,
		Cashflow,
		Ratios,
		People,
		CorporateActions
	}

	/// <summary>
	/// The EnumMember strings are the values used in data-contract serialization, not the member
	/// names.
	/// </summary>
	public enum CompanyFinancialStatementRange
	{
		[EnumMember(Value = "af")]
		Annual,
		[EnumMember(Value = "qf")]
		Quarter,
		[EnumMember(Value = "ltm")]
		LastTwelveMonths
	}

	public enum CompanyFinancialDataErrorCode
	{
		NONE,
		InvalidResponse
	}

	public enum CreateAccountErrorCode
	{
		NONE,
		NoInternet,
		InvalidResponse,
		SessionExpired
	}

	public enum CompanyFinancialStatementPeriod
	{
		One = 1,
		Two,
		Three,
		Four,
		Five,
		Six,
		Seven,
		Eight,
		Nine,
		Ten,
		Eleven,
		Twelve,
		Thirteen,
		Fourteen,
		Fifteen,
		Sixteen,
		Seventeen,
		Eightteen,
		Nineteen,
		Twenty,
		/// <summary>
		/// All jumps to 25, so 21 to 24 are undefined and Custom is 26.
		/// </summary>
		All = 25,
		Custom
	}

	public enum InternationalMarketsTypes
	{
		RegionalMarket,
		InternationalMarket,
		Commodity,
		Currency
	}

	public enum AnnouncementsCategory
	{
		General,
		Market
	}

	public enum AnnouncementSource
	{
		Market,
		Torrotra
	}

	public enum FinancialIndicatorsCategory
	{
		Overview,
		All
	}

	public enum FinancialIndicatorsGroupedCategory
	{
		ByPriceToEarnings,
		ByDividendsYields,
		ByPriceToBookValue,
		ByMarketValue,
		ByReturnOnAsset,
		ByTotalShareholdersEquity,
		ByReturnOnTotalCapital,
		ByMarketCapOnSalesAndRevenue,
		ByReturnOnMarketCap
	}

	public enum FollowCommunityOption
	{
		Feed,
		Notifications,
		MyAnalysis
	}

	public enum CompanyHumanResourcesType
	{
		Management,
		Board
	}

	/// <summary>
	/// Higher value means faster here, the opposite of NewsTapeSpeed, where Slow is 5 and Fast is
	/// 2.
	/// </summary>
	public enum TickerTapeSpeed
	{
		Slow = 2,
		Normal = 3,
		Fast = 5
	}

	/// <summary>
	/// Lower value means faster, the reverse of TickerTapeSpeed; the two must not be swapped or
	/// converted by casting.
	/// </summary>
	public enum NewsTapeSpeed
	{
		Slow = 5,
		Normal = 3,
		Fast = 2
	}

	public enum EnumFontType
	{
		Regular,
		Bold,
		Custom
	}

	/// <summary>
	/// Declaration order is Thick, Thin, Medium, so the numeric value does not rise with thickness.
	/// </summary>
	public enum VolumeBarsThickness
	{
		Thick,
		Thin,
		Medium
	}

	public enum LineThickness
	{
		VeryThin,
		Thin,
		Solid,
		Thick,
		VeryThick
	}

	public enum LineStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}

	/// <summary>
	/// All has no EnumMember attribute, so it is not given a serialized value string like the
	/// others.
	/// </summary>
	public enum FinancialStatementReportType
	{
		[EnumMember(Value = "ratios")]
		Ratios,
		[EnumMember(Value = "balance_sheet")]
		BalanceSheet,
		[EnumMember(Value = "income_statement")]
		IncomeStatement,
		[EnumMember(Value = "cash_flow")]
		CashFlow,
		All
	}

	public enum FinancialReportCategory
	{
		FinancialIndicators,
		LatestFinancialReports
	}

	/// <summary>
	/// XmlEnum sets the XML-serializer text and EnumMember the data-contract text; they agree
	/// except for FromTo, which is ft in XML and fvtv in data contracts.
	/// </summary>
	public enum CompanyTradesFilterOperation
	{
		[EnumMember(Value = "gt")]
		[XmlEnum(Name = "gt")]
		GreaterThan,
		[XmlEnum(Name = "lt")]
		[EnumMember(Value = "lt")]
		LessThan,
		[XmlEnum(Name = "eq")]
		[EnumMember(Value = "eq")]
		Equal,
		[EnumMember(Value = "ge")]
		[XmlEnum(Name = "ge")]
		GreaterThanEqual,
		[XmlEnum(Name = "le")]
		[EnumMember(Value = "le")]
		LessThanEqual,
		[EnumMember(Value = "fvtv")]
		[XmlEnum(Name = "ft")]
		FromTo,
		[XmlEnum(Name = "none")]
		[EnumMember(Value = "none")]
		None
	}

	public enum CompanyTradeSummary_Type
	{
		Trades = 1,
		Volume = 2,
		Value = 3
	}

	public enum HistoricalLiquidity_Interval
	{
		Daily = 1,
		Weekly = 2,
		Monthly = 3,
		FourHours = 4,
		SixtyMinutes = 5,
		ThirtyMinutes = 6,
		FifteenMinutes = 7,
		FiveMinutes = 8,
		OneMinute = 9
	}

	public enum ApplyPropertiesTo
	{
		ThisScreenOnly,
		CurrentScreenAndAllNext
	}

	public enum ChartOrderType
	{
		None,
		Position,
		Order,
		TakeProfit,
		StopLoss,
		Stop
	}

	public enum HistoricalLiquidity_Period
	{
		OneDay = 1,
		TwoDays,
		ThreeDays,
		OneWeek,
		TwoWeeks,
		OneMonth,
		TwoMonths,
		ThreeMonths,
		SixMonths,
		YTD,
		OneYear,
		TwoYears,
		ThreeYears,
		Custom
	}

	public enum EnumShareHolderOrCompany
	{
		ShareHolder,
		Company
	}

	public enum HistoricalLiquidityIndicatorDataType
	{
		InValue = 1,
		OutValue,
		InVolume,
		OutVolume,
		NetValue,
		NetVolume
	}

	public enum HistoricalLiquidity_ChartSeriesSource
	{
		Volume = 1,
		BuyVolume,
		SellVolume,
		Value,
		BuyValue,
		SellValue,
		NetVolume,
		NetValue,
		InflowPct
	}

	/// <summary>
	/// Starting at 1 leaves 0 undefined, so an unset field is easy to detect.
	/// </summary>
	public enum EnumIntervals
	{
		OneMinute = 1,
		Daily,
		Weekly,
		Monthly,
		Quarterly,
		Yearly
	}

	public enum EnumIntradayDataToUpdate
	{
		FifteenMinutesOnly,
		AllIntradayData
	}

	public enum InstantLiquidity_Type
	{
		Time = 1,
		Price,
		Historical
	}

	public enum InstantLiquidity_Interval
	{
		OneMinute = 1,
		FiveMinutes,
		TenMinutes,
		FifteenMinutes,
		TwentyMinutes,
		ThirtyMinutes,
		OneHour
	}

	public enum X_AxisValueType
	{
		ByTime = 1,
		ByDate,
		ByPrice,
		ByString
	}

	public enum EnumPeriods
	{
		OneDay = 1,
		TwoDays,
		ThreeDays,
		OneWeek,
		TwoWeeks,
		OneMonth,
		TwoMonths,
		ThreeMonths,
		SixMonths,
		YTD,
		OneYear,
		TwoYears,
		ThreeYears,
		FiveYears,
		TenYears,
		TwentyYears,
		All,
		Custom
	}

	public enum VideoUploadingSpeed
	{
		LowSpeed,
		Normal,
		HighSpeed
	}

	public enum VideoRecordingQuailty
	{
		Low,
		Medium,
		High
	}

	public enum AnalysisOrderBy
	{
		Date,
		Popularity
	}

	/// <summary>
	/// Values 1 to 12 match the same-named members of ColumnDoubleClickWindow, so casting between
	/// the two holds only within that range.
	/// </summary>
	public enum MyScreen_AvailableWindows
	{
		DetailedQuote = 1,
		Chart,
		MarketDepthByPrice,
		MarketDepthByOrder,
		CompanyTrades,
		CompanyTradesSummaryByTrades,
		CompanyTradesSummaryByVolume,
		CompanyTradesSummaryByValue,
		InstantLiquidityByTime,
		InstantLiquidityByPrice,
		HistoricalLiquidity,
		CompanyAnnouncements
	}

	public enum MyScreen_Layout
	{
		Layout1 = 1,
		Layout2,
		Layout3,
		Layout4,
		Layout5,
		Layout6
	}

	public enum enumBackTestingSignalType
	{
		enter,
		exit
	}

	public enum enumBackTestingSignalStatus
	{
		PENDING,
		CONFIRMED,
		CANCELLED
	}
}
