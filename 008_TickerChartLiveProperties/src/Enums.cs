/*
 * Declares the enumerations the program uses for trading, order, report, chart and display
 * choices, plus IThemeProperties, an interface for types that hold a theme and set theme colors.
 * Every enum follows C# numbering: the first member is 0, a member without an initializer takes
 * the previous member's value plus one, and a member set to another member is an alias that
 * compares equal to it and adds no value. Many types reuse the same member names with different
 * numbers, so a value has meaning only in its own type, and a cast between two enums keeps the
 * number but not the meaning. A few enums tag members with EnumMember or XmlEnum, which set the
 * text a serializer writes instead of the member name. The file holds no state and needs no order
 * of calls.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
	/// <summary>
	/// Members without an initializer count on from the last explicit value, so All is 7 and the
	/// run ends with Technical at 28. The aliases at the end add no values. No member is 0, so
	/// default(TechnicalReportType) names no member.
	/// </summary>
	public enum TechnicalReportType
	{
		MA_Report = 1,
		Ichemoko_Report = 2,
		TechnicalSignals_Report = 3,
		OverBought_OverSold_Report = 4,
		IndicatorStatus_Report = 5,
		MA_Support_Resistance_Report = 6,
		All,
		AnalysisCenterRSIOver50CrossOver,
		Classic,
		Correlation,
		Favorite,
		Float,
		Full,
		HigherHigh,
		Instant,
		LowerLow,
		Mafter_Rsi35_65,
		MaxOutside,
		MinOutside,
		One_counter,
		/// <summary>
		/// OverBought_OverSell is a member of its own at 21. It does not equal
		/// OverBought_OverSold_Report (4) or that member's alias Over_Bought_And_Over_Sold_Report.
		/// </summary>
		OverBought_OverSell,
		ST,
		Sig_multi,
		Sig_simple,
		Signals,
		SmartPick,
		Special,
		Technical,
		/// <summary>
		/// An alias compares equal to its target, so Ichemoko, Ichemoko_Report and
		/// Ichimoku_90_Report are all 2, and a switch may use only one of them as a case label.
		/// Enum.ToString on 2 returns one of these names, and which one is not fixed.
		/// </summary>
		Ichemoko = Ichemoko_Report,
		IndicatorStatus = IndicatorStatus_Report,
		MA = MA_Report,
		TechnicalSignals = TechnicalSignals_Report,
		Ichimoku_90_Report = Ichemoko_Report,
		Moving_Average_90_Report = MA_Report,
		Over_Bought_And_Over_Sold_Report = OverBought_OverSold_Report,
		Technical_Signals_For_User_Added_Indicators = IndicatorStatus_Report
	}

	/// <summary>
	/// Simple_MA is 1 and Exponential_MA is 2, and the short names are their aliases. No member is
	/// 0, so the default names neither kind.
	/// </summary>
	public enum TechnicalReport_MA_TYPE
	{
		Simple_MA = 1,
		Exponential_MA = 2,
		Exponential = Exponential_MA,
		Simple = Simple_MA
	}

	/// <summary>
	/// VirtualTrader is 0, so an unset Trader field holds VirtualTrader and not None, which is 6.
	/// After LorriLixTrader (5) the values run on to TORTALIX at 18.
	/// </summary>
	public enum Trader
	{
		VirtualTrader,
		NordevioTrader,
		TradeStationTrader,
		CYVIVELTrader,
		TalsaTroTrader,
		LorriLixTrader,
		None,
		Cybenix,
		Default,
		IB,
		Invalid,
		NETVISION,
		NillTrading,
		QuataLin,
		RData,
		SeldaBex,
		TD,
		TICKER_SIGNAL,
		TORTALIX,
		/// <summary>
		/// Every alias from here on points back into the first six members. Paper, PaperTrader and
		/// PaperTrading all equal VirtualTrader (0), and parsing "TalsaTro" or "TALSATRO" gives 4
		/// either way.
		/// </summary>
		CYVIVEL = CYVIVELTrader,
		// The name CYVIVEL's account balance screen gives its broker.
		CYVIVELDirect = CYVIVELTrader,
		LorriLix = LorriLixTrader,
		Nordevio = NordevioTrader,
		Paper = VirtualTrader,
		PaperTrader = VirtualTrader,
		PaperTrading = VirtualTrader,
		TALSATRO = TalsaTroTrader,
		TalsaTro = TalsaTroTrader,
		TradeStation = TradeStationTrader
	}

	/// <summary>
	/// Buy is 0, so default(CYVIVELOrderSign) is Buy. The prefixed names are aliases of the same
	/// two values.
	/// </summary>
	public enum CYVIVELOrderSign
	{
		Buy,
		Sell,
		CYVIVEL_Buy = Buy,
		CYVIVEL_Sell = Sell
	}

	/// <summary>
	/// TodayOrder is 0 and the default, and the run counts on to PovOrder at 18.
	/// </summary>
	public enum CYVIVELTimeParameterType
	{
		TodayOrder,
		GoodTillDateOrder,
		AtTheOpening,
		GoodTillWeek,
		GoodTillMonth,
		GoodTillCancellation,
		FillAndKill,
		FillOrKill,
		AUCTION,
		AllOrNone,
		AutomaticMatch,
		AxessOpeningAuction1,
		AxessOpeningAuction2,
		BB,
		CLOSE,
		CloseOrder,
		ClosingAuction,
		ClosingSession,
		PovOrder,
		/// <summary>
		/// FillAndKill (6) gets three more names here: FAK, ExecuteAndCancel and
		/// IMMDIATE_OR_CANCEL. GoodTillDateOrder (1) gets four: GOODTILLDATE, GoodTillDate, GTD and
		/// ExpirationOrder.
		/// </summary>
		GOODTILLDATE = GoodTillDateOrder,
		GoodTillDate = GoodTillDateOrder,
		Day = TodayOrder,
		DAY = TodayOrder,
		DayOrder = TodayOrder,
		GTD = GoodTillDateOrder,
		FOK = FillOrKill,
		FAK = FillAndKill,
		ExecuteAndCancel = FillAndKill,
		IMMDIATE_OR_CANCEL = FillAndKill,
		GTC = GoodTillCancellation,
		GoodTillCancel = GoodTillCancellation,
		GOODTILLCANCELED = GoodTillCancellation,
		GoodThroughMonth = GoodTillMonth,
		OPEN = AtTheOpening,
		ExpirationOrder = GoodTillDateOrder
	}

	/// <summary>
	/// ToBeSentToMarket is 0 and the default. Cancelled (16) and CancellationExecuted (6) are
	/// separate members, and so are Filled (24) and TotallyExecuted (8), so a test for a finished
	/// order has to name each value it means.
	/// </summary>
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
		All,
		Accepted,
		CancelPending,
		Cancelled,
		ChangePending,
		Completed,
		EMIGInProgress,
		Error,
		Executed,
		FailedPriceCalculation,
		FailureBecauseOfLackOfFunds,
		Filled,
		FilledPendingTranscationConfirmation,
		NotFound,
		Open,
		Pending,
		Queued,
		Received,
		Rejected,
		Canceled = Cancelled,
		/// <summary>
		/// PartiallyFilled refers to PartialExecution, which is declared on the next line. C#
		/// resolves this forward reference, so both names come to PartiallyExecuted, 5.
		/// PartialCancellation equals PartiallyKilled, 12.
		/// </summary>
		PartiallyFilled = PartialExecution,
		PartialExecution = PartiallyExecuted,
		PartialCancellation = PartiallyKilled
	}

	/// <summary>
	/// CYVIVEL_Limit (2) and CYVIVEL_Market (3) are members of their own, not aliases. Only Limit,
	/// LimitedPrice, Market, MARKET and AtMarketPrice share LimitPrice's 0 or MarketPrice's 1.
	/// </summary>
	public enum CYVIVELOrderPriceType
	{
		LimitPrice,
		MarketPrice,
		CYVIVEL_Limit,
		CYVIVEL_Market,
		OpenningPrice,
		Specific,
		Limit = LimitPrice,
		MARKET = MarketPrice,
		Market = MarketPrice,
		AtMarketPrice = MarketPrice,
		LimitedPrice = LimitPrice
	}

	/// <summary>
	/// Active is 0 and the default. The first five members have the same order and numbers as the
	/// LorriLix and TalsaTro account statuses; Closed (5) and Suspended (6) are added after them.
	/// </summary>
	public enum CYVIVELSecurityAccountStatus
	{
		Active,
		Blocked,
		Disabled,
		Cancelled,
		Inserted,
		Closed,
		Suspended
	}

	/// <summary>
	/// The four checks are 0 to 3, in the same order as the LorriLix and TalsaTro validation enums,
	/// which have no aliases. The default is ErrorResponseScript.
	/// </summary>
	public enum CYVIVELHttpDataRequestValidationType
	{
		ErrorResponseScript,
		ResponseCodeEqualsZero,
		ContainsEnablePasswordEncryption,
		ResponseContainspagLoginOk,
		// The names the loader and VerifyResponse give these four checks: the error field of every
		// other reply, the login's return code, the logout's return to the login page's encryption
		// settings, the verification's pagLoginOK.
		ErrorFieldValidation = ErrorResponseScript,
		LoginOnly = ResponseCodeEqualsZero,
		LastRequestTimeStamp = ContainsEnablePasswordEncryption,
		Full = ResponseContainspagLoginOk,
		ResponseContainsEnablePasswordEncryptionValidation = ContainsEnablePasswordEncryption,
		ResponseCodeEqualsZeroValidation = ResponseCodeEqualsZero,
		ResponseContainspagLoginOkValidation = ResponseContainspagLoginOk
	}

	/// <summary>
	/// NONE is 0 and the default, and the plain run ends with Unknown at 12.
	/// </summary>
	public enum CYVIVELErrorCode
	{
		NONE,
		NoInternet,
		ErrorResponse,
		InvalidResponse,
		ParsingNotSupported,
		TILAExpired,
		RegisteringALNORAUserFailed,
		AuthenticationError,
		EmptyResult,
		FailToParse,
		GeneralError,
		RequestError,
		Unknown,
		// The loader's names for the codes the service tells apart (ShowErrorMessage, the session
		// checks): a refused login with the server's description, a refused request with its
		// error data (the session's end among them), and a refused registration with its message.
		InvalidLogin = InvalidResponse,
		InvalidRequest = ErrorResponse,
		/// <summary>
		/// GenericError aliases ErrorResponse (2). It is not GeneralError, which is a member of its
		/// own at 10. RegisteringALNORAUserFailed (6) carries both of the last two names.
		/// </summary>
		GenericError = ErrorResponse,
		RegisterALNORAUserError = RegisteringALNORAUserFailed,
		UsernameRegisteredInAnotherService = RegisteringALNORAUserFailed
	}

	/// <summary>
	/// None is 0, so an unset value means neither a cancellation nor a modification.
	/// </summary>
	public enum CYVIVELOrderCancellationModificationType
	{
		None,
		Cancellation,
		Modification
	}

	public enum CYVIVELGoodTillDateOrderType
	{
		ExpiryType,
		ExpiryDays,
		Day,
		GTX,
		GTY
	}

	/// <summary>
	/// Live is 0, so an unset account type selects Live.
	/// </summary>
	public enum TradeStationSelectAccountType
	{
		Live,
		Demo,
		Cash,
		Margin,
		Production
	}

	public enum TradeStationAccountOptionApprovalLevel
	{
		Level0,
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Covered,
		Disabled,
		Naked,
		OptionBuyingWithCollateral,
		OptionSpread,
		Unassigned
	}

	/// <summary>
	/// Cash (67) and Margin (77) have explicit values, and Normal counts on to 78. No member is 0,
	/// so the default, or any other int cast to this type, names no member; Enum.IsDefined tells
	/// such values apart.
	/// </summary>
	public enum TradeStationAccountType
	{
		Cash = 67,
		Margin = 77,
		Normal
	}

	/// <summary>
	/// Every member has an explicit value, and they are not declared in numeric order:
	/// ClosingTransactionOnly (67) comes after Closed (88). No two members share a value and none
	/// is 0. Cancelled through Suspended run from 89 to 97.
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
		NintyDayRestrictionClosingTransactionOnly = 68,
		Cancelled = 89,
		CloseOnly = 90,
		Deleted = 91,
		Disabled = 92,
		Frozen = 93,
		ILiquidating = 94,
		MustSell = 95,
		PendingClose = 96,
		Suspended = 97
	}

	public enum TradeStationLongShort
	{
		Long,
		Short
	}

	/// <summary>
	/// The actions are Buy 0 through SellToOpen 6, with Buy as the default.
	/// </summary>
	public enum TradeStationOrderAction
	{
		Buy,
		Sell,
		BuyToCover,
		SellShort,
		BuyToOpen,
		SellToClose,
		SellToOpen
	}

	/// <summary>
	/// The three-letter codes take 0 (OPN) to 13 (DON) in declaration order. The long names go on
	/// from 14 to WaitTriggerOrder at 36. Exp is 9, and Expired below is its alias.
	/// </summary>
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
		DON,
		AlreadyExerczicedOutofTheMoneyEndTheJourney,
		BrokerRejectedCancelRequest,
		BrokerRejectedFill,
		BrokerRejectedReplaceRequest,
		CancelRequestReceived,
		CanceledChangedToAfterHours,
		ChangeScheduled,
		ClosedTriggedByTrader,
		Conditional,
		MebeTodayPartlyFilled,
		ModuleRecalculatingAssignments,
		Ordered,
		PartialFillComplete,
		Pending,
		ReceivedIsWorkingOnIt,
		RejectedCancelRequest,
		RejectedFillWithDrawn,
		RejectedReplaceRequest,
		Replaced,
		StatusChanging,
		SuspendedWaitingForPlatformUpdare,
		Unkown,
		WaitTriggerOrder,
		Accepted = ACK,
		CanceledByBroker = TSC,
		Cancelled = CAN,
		// The parser's name for a cancelled order ("cnc"), which the service reads as Cancelled.
		Canceled = CAN,
		Expired = Exp,
		Filled = FLL,
		FilledCompleted = FLL,
		/// <summary>
		/// FilledPartially aliases FLP (4), while PartiallyFilled and ReceivedPartialExecution
		/// alias FPR (5). The two part-filled spellings therefore hold different values.
		/// </summary>
		FilledPartially = FLP,
		PartiallyFilled = FPR,
		PendingCancel = UCN,
		Placed = OPN,
		// The parser's name for a new working order ("new"), which the service reads as Placed.
		NewOrder = OPN,
		Queued = DON,
		ReceivedPartialExecution = FPR,
		Rejected = REJ,
		// The parser's names for a rejected order ("brj", "msc"), which the service reads as Rejected.
		BrokerRejectedOrder = REJ,
		RejectedByMarketAdvisorFeeSchedule = REJ,
		TooLateToChange = LAT,
		UROUT = OUT
	}

	/// <summary>
	/// Working is 0 and the default filter.
	/// </summary>
	public enum TradeStationOrderStatusFilter
	{
		Working,
		Inactive,
		Filled,
		Cancelled,
		Rejected,
		All,
		Active,
		Closed,
		Received
	}

	/// <summary>
	/// Stop, StopMarketOrder and Order_Stop alias StopMarket (2). StopLoss (8) is a member of its
	/// own.
	/// </summary>
	public enum TradeStationOrderType
	{
		Market,
		Limit,
		StopMarket,
		StopLimit,
		BRK,
		MarketOnClose,
		OCO,
		OTO,
		StopLoss,
		MarketOrder = Market,
		Order_Limit = Limit,
		Order_Market = Market,
		Order_StopLimit = StopLimit,
		StopMarketOrder = StopMarket,
		Stop = StopMarket,
		Order_Stop = StopMarket
	}

	/// <summary>
	/// The values run from DAY 0 to StandardOrder 34 with no gaps. GoodTillDate_GTC aliases GTD
	/// (4), while GoodTillDate_DAY (31) and GD (21) are separate members.
	/// </summary>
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
		FiveOrFiveMin,
		ATC,
		ATO,
		Bracket,
		DTE,
		DYE,
		DayCanceled,
		GCV,
		GCX,
		GD,
		GDX,
		GNR,
		GTCPostMarket,
		GTCPreMarket,
		GTC_EXT,
		GoodAfterTime_PostMarket,
		GoodAfterTime_PreMarket,
		GoodThroughClose,
		GoodThroughTime,
		GoodTillDate_DAY,
		IOE,
		OneCancelsTheOther,
		StandardOrder,
		DayOrder = DAY,
		CloseTheMarket = CLO,
		GTDWithDate = GTD,
		GoodTillDate_GTC = GTD,
		ThroughGTC = GTC
	}

	/// <summary>
	/// Ok is 0, so default(TradeStationOrderResultStatus) equals Ok and Success. A result left
	/// unset compares equal to a success.
	/// </summary>
	public enum TradeStationOrderResultStatus
	{
		Ok,
		Failed,
		Success = Ok,
		Error = Failed
	}

	/// <summary>
	/// USD is the only member, so it is also the default.
	/// </summary>
	public enum TradeStationCurrencyType
	{
		USD
	}

	/// <summary>
	/// ThirteenDays is 3 and comes after FourteenDays at 2, so the numbers do not grow with the day
	/// counts. A test such as value &gt; FourteenDays does not mean a longer range. The LorriLix
	/// and TalsaTro date enums start the same way.
	/// </summary>
	public enum TradeStationOrderFromDate
	{
		Today,
		SevenDays,
		FourteenDays,
		ThirteenDays
	}

	/// <summary>
	/// None is 0 and the default. TrailingPercent and Percentage share Percent's 2, and
	/// TrailingAmount shares Amount's 1.
	/// </summary>
	public enum TradeStationTrailingStop
	{
		None,
		Amount,
		Percent,
		AmountHigh,
		ConstantValuewithNoTrailing,
		Price,
		TrailingAmount = Amount,
		TrailingPercent = Percent,
		Percentage = Percent
	}

	public enum SeldaBexOrderExecutionType
	{
		Limit,
		Market
	}

	/// <summary>
	/// GoodTillDate is set to 6, so 5 has no member, and the rest count on from it: Calendar 7 to
	/// SpecificDate 13. Date (8) and SpecificDate (13) are members of their own, not aliases of
	/// GoodTillDate.
	/// </summary>
	public enum SeldaBexOrderExpirationType
	{
		Day,
		GoodTillCancel,
		AtTheOpening,
		ImmediateOrCancel,
		FillOrKill,
		GoodTillDate = 6,
		Calendar,
		Date,
		EndOfHalfYear,
		EndOfMonth,
		EndOfQuarter,
		EndOfYear,
		SpecificDate
	}

	/// <summary>
	/// All is 0 and the default. Today, LastWeek and LastMonth alias OneDay (1), Week (3) and Month
	/// (4).
	/// </summary>
	public enum SeldaBexOrderFromDate
	{
		All,
		OneDay,
		TwoDays,
		Week,
		Month,
		CurrentYear,
		Last3Months,
		Today = OneDay,
		LastWeek = Week,
		LastMonth = Month
	}

	/// <summary>
	/// EXECUTED (10) and Executed (11) are separate values, and so are PARTIALLY_EXECUTED (13) and
	/// PartiallyExecuted (14). A parse or comparison has to pick the exact member.
	/// </summary>
	public enum SeldaBexOrderStatusType
	{
		All,
		Active,
		Completed,
		Expired,
		Rejected,
		Cancelled,
		Suspended,
		Pending,
		DELETED,
		DONE,
		EXECUTED,
		Executed,
		Open,
		PARTIALLY_EXECUTED,
		PartiallyExecuted
	}

	/// <summary>
	/// Buy is 1 and Sell is -1, which the int base type allows, and BuyNew is 2. No member is 0, so
	/// the default names none of them.
	/// </summary>
	public enum SeldaBexOrderType
	{
		Buy = 1,
		Sell = -1,
		BuyNew = 2
	}

	/// <summary>
	/// The values run from Operand1 0 to StringEnum 14 in declaration order.
	/// </summary>
	public enum FunctionParamterType
	{
		Operand1,
		Operand2_Indicator,
		Operand2_Value_Double,
		Operand2_Value_Integer,
		ReadOnly,
		Constant,
		IndSerEnum,
		IndSerNumEnum,
		IndicatorName,
		IndicatorNameOrValue,
		IntEnum,
		NumEnum,
		NumberDouble,
		NumberInt,
		StringEnum
	}

	/// <summary>
	/// AVG3 (7) is a member of its own in the plain run, not an alias like AVG and AVG2. The run
	/// goes from None 0 to UsedCounterForColumn 15.
	/// </summary>
	public enum AggregationFunctions
	{
		None,
		Count,
		Sum,
		Average,
		STD,
		MinValue,
		MaxValue,
		AVG3,
		CellAverage,
		CellMax,
		CellMin,
		CellMode,
		CellSum,
		Delete_Analysis,
		RowsCount,
		UsedCounterForColumn,
		// The names the summaries' calculation decides by (AVG counts the cells, AVG2 averages
		// them) and the summary menu's minimum and maximum.
		AVG = Count,
		AVG2 = Average,
		MAX = MaxValue,
		MIN = MinValue,
		Max = MaxValue,
		Min = MinValue
	}

	/// <summary>
	/// Several spellings are separate values: EQUATION 8 and Equation 9, SymbolAlert 27 and
	/// Symbol_Alert 28, and WATCHLIST 33, Watch_List 35 and Watchlist 36. The only aliases are
	/// FilterAlert and TrendAlert, for FILTER 1 and TREND 2. Filtering (12) is not FILTER.
	/// </summary>
	public enum AlertType
	{
		TECHNICAL,
		FILTER,
		TREND,
		NORMAL,
		ORDER,
		CORE,
		Chart,
		Chart_Ralated,
		EQUATION,
		Equation,
		Exception,
		ExchangeTradeAlert,
		Filtering,
		FollowUpDeep,
		Future,
		Manual,
		Market,
		MarketAlert,
		MarketTrendAlert,
		NEWSLINE,
		P_SIMPLE,
		Portfolio,
		Price,
		PriceAlert,
		SmartOrder,
		SmartOrderAlert,
		StockPriceAlert,
		SymbolAlert,
		Symbol_Alert,
		TechnicalChart,
		TimerAlert,
		TrendLine,
		ValueInYourHands,
		WATCHLIST,
		WATCHLISTTICKER,
		Watch_List,
		Watchlist,
		FilterAlert = FILTER,
		TrendAlert = TREND
	}

	/// <summary>
	/// Active is 0, so an unset alert status reads as Active.
	/// </summary>
	public enum AlertStatus
	{
		Active,
		Achieved,
		Suspended,
		Expired,
		Paused
	}

	/// <summary>
	/// APP (0) and Application (4) are separate members.
	/// </summary>
	public enum AlertMethodType
	{
		APP,
		EMAIL,
		SMS,
		MOBILE,
		Application
	}

	/// <summary>
	/// BUY = 1 and SELL follows at 2, while All is 0, so default(LorriLixOrderSide) is All.
	/// </summary>
	public enum LorriLixOrderSide
	{
		BUY = 1,
		SELL,
		All = 0,
		None = 3
	}

	/// <summary>
	/// New is 0, so an unset status reads as New, and the run reaches ReplaceRejected at 23. The
	/// aliases map onto Canceled 3, Filled 2, PartiallyFilled 1 and Suspended 7.
	/// </summary>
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
		All,
		Active,
		CanceledOrModified,
		Failed,
		GetConfirm,
		Hidden,
		INVALID,
		MMQReceived,
		QUOTE_NOT_AVAILABLE,
		Quote,
		RE_REJECTED,
		ReplaceExecuted,
		ReplaceRejected,
		CANCELLED = Canceled,
		Cancelled = Canceled,
		EXECUTED = Filled,
		Executed = Filled,
		PartialExecuted = PartiallyFilled,
		PartiallyExecuted = PartiallyFilled,
		TraderSuspended = Suspended
	}

	/// <summary>
	/// MARKET is 1 and LIMIT counts on to 2. Nothing is 0, so the default names no price type.
	/// </summary>
	public enum LorriLixOrderPriceType
	{
		MARKET = 1,
		LIMIT,
		LimitOrder = LIMIT,
		MarketPrice = MARKET
	}

	/// <summary>
	/// The explicit values are not declared in order. DAY is 0, GTC is 1 though set after GTD,
	/// CallOnly is 2, FAK and FOK count on to 3 and 4, GTD is 6, AtClose 7, AtOpen 8, and
	/// FLOOR_OR_CANCEL to ValidateAtOpening run 10 to 14. Values 5 and 9 have no member.
	/// </summary>
	public enum LorriLixTimeParameterType
	{
		DAY,
		CallOnly = 2,
		FAK,
		FOK,
		GTD = 6,
		GTC = 1,
		AtClose = 7,
		AtOpen = 8,
		Date = GTD,
		FLOOR_OR_CANCEL = 10,
		GoodTillCrossing = 11,
		MINIMUM_EXECUTE_OR_CANCEL = 12,
		RETAIL = 13,
		ValidateAtOpening = 14,
		/// <summary>
		/// The aliases give FAK three more names and FOK one; GTC gets three and GTD four, counting
		/// Date above.
		/// </summary>
		FillAndKill = FAK,
		FillOrKill = FOK,
		GOOD_TILL_CANCEL = GTC,
		GoodTillCancel = GTC,
		TillCancel = GTC,
		GOOD_TILL_DATE = GTD,
		GoodTillDate = GTD,
		TillDate = GTD,
		IMMEDIATE_EXECUTE_OR_CANCEL = FAK,
		ImmediateOrCancel = FAK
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
	/// Active 2, Filled 4, Cancelled 8 and All 16 are powers of two, but the enum has no Flags
	/// attribute. (LorriLixMyOrderStatus)(2 | 4) is 6, which prints as "6" because no member names
	/// it. NEW counts on at 17, Unknown is 20, and 0 names nothing.
	/// </summary>
	public enum LorriLixMyOrderStatus
	{
		Active = 2,
		Filled = 4,
		Cancelled = 8,
		All = 16,
		NEW,
		REJECTED,
		Suspended,
		Unknown
	}

	/// <summary>
	/// Dividend is 0 and the default, and the plural names are aliases.
	/// </summary>
	public enum CorporateActionType
	{
		Dividend,
		Split,
		FinancialStatement,
		SpecialCorporateActions,
		Dividends = Dividend,
		Splits = Split
	}

	/// <summary>
	/// Sucessful aliases NONE (0), the default. INVALID_SESSION (8) is separate from SessionExpired
	/// (3), which ServerSessionExpired aliases.
	/// </summary>
	public enum LorriLixErrorCode
	{
		NONE,
		NoInternet,
		ErrorResponse,
		SessionExpired,
		InvalidDataReceived,
		AccountIsLocked,
		Default,
		Error,
		INVALID_SESSION,
		NoErrorCode,
		TRADING_SERVICE_UNAVAILABLE,
		InvalidXMLContent = InvalidDataReceived,
		ServerError = ErrorResponse,
		// The server's own error (LorriLixErrorInfo), which the loader returns as ServerError.
		LorriLix_ERROR = ErrorResponse,
		ServerSessionExpired = SessionExpired,
		Sucessful = NONE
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

	/// <summary>
	/// Filled is 0, so default(TalsaTroOrderStatus) is Filled, and a status that was never set
	/// compares equal to a filled order. The run ends at WaitingForRoutingStatus, 25.
	/// </summary>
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
		All,
		Deleted,
		ON_HOLD,
		PartialExecutionWaitingForCancelation,
		Pending,
		REPLACED,
		Rejected,
		STOPPED,
		Unknown,
		VALIDATED_WAITING_FOR_APPROVAL,
		WaitingForCancelation,
		WaitingForPreTrade,
		WaitingForRoutingStatus,
		/// <summary>
		/// PENDING_CANCELED aliases WaitingForCancelation (23).
		/// PartialExecutionWaitingForCancelation (16) stays a member of its own.
		/// </summary>
		CANCELED = Cancelled,
		FullExecution = Filled,
		IN_QUEU = Queued,
		PartialExecution = PartiallyFilled,
		PENDING_CANCELED = WaitingForCancelation
	}

	/// <summary>
	/// MARKET is 1 and LIMIT is 2, the same numbers as the LorriLix price type. LimitOrder and
	/// Limited alias 2, and 0 names nothing.
	/// </summary>
	public enum TalsaTroOrderPriceType
	{
		MARKET = 1,
		LIMIT,
		LimitOrder = LIMIT,
		Limited = LIMIT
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
		GTC = 1,
		/// <summary>
		/// Above 6 the two time enums part ways. Here AtOpening is 7, AtTheClose 8, AtTheOpening 9,
		/// GTT 10, Month 11, OPENING 12, then 14 to 17 and Week 19, so 5, 13 and 18 have no member.
		/// LorriLix's 8 is AtOpen, so a cast turns AtOpen into AtTheClose.
		/// </summary>
		AtOpening = 7,
		AtTheClose = 8,
		AtTheOpening = 9,
		GTT = 10,
		Month = 11,
		OPENING = 12,
		Specific = GTD,
		UNTIL_FULL_FILLED = 14,
		UNTIL_NEXT_AUCTION = 15,
		UntilMarketClose = 16,
		UntilMarketOpen = 17,
		UntilToDate = GTD,
		Week = 19,
		GOOD_TIL_CANCELLED = GTC,
		GoodTillCancel = GTC,
		GOOD_TIL_DATE = GTD,
		IOC = FAK
	}

	public enum TalsaTroSecurityAccountStatus
	{
		Active,
		Blocked,
		Disabled,
		Cancelled,
		Inserted
	}

	/// <summary>
	/// The first four members match the other two date enums (0 to 3), then All is 4, ThisMonth 5
	/// and ThisWeek 6.
	/// </summary>
	public enum TalsaTroOrderFromDate
	{
		Today,
		SevenDays,
		FourteenDays,
		ThirteenDays,
		All,
		ThisMonth,
		ThisWeek
	}

	public enum TalsaTroHttpDataRequestValidationType
	{
		ErrorResponseScript,
		ResponseCodeEqualsZero,
		ContainsEnablePasswordEncryption,
		ResponseContainspagLoginOk
	}

	/// <summary>
	/// The values run from Active 0 to Unknown 5. The first four match MyOrderStatus, but 4 is
	/// History here and Unknown there, and LorriLixMyOrderStatus numbers Active as 2.
	/// </summary>
	public enum TalsaTroMyOrderStatus
	{
		Active,
		Filled,
		Cancelled,
		All,
		History,
		Unknown
	}

	/// <summary>
	/// Open, Executed and Canceled alias Active 0, Filled 1 and Cancelled 2, so an unset value
	/// reads as Active.
	/// </summary>
	public enum MyOrderStatus
	{
		Active,
		Filled,
		Cancelled,
		All,
		Unknown,
		Canceled = Cancelled,
		Executed = Filled,
		Open = Active
	}

	/// <summary>
	/// APIFailure (5) is separate from APIError, the alias of ErrorResponse (2). The VideoTrading
	/// aliases map onto 0, 2, 4 and 3, while VideoTradingUnexpectedError (8) is a member of its
	/// own.
	/// </summary>
	public enum TalsaTroErrorCode
	{
		NONE,
		NoInternet,
		ErrorResponse,
		SessionExpired,
		InvalidDataReceived,
		APIFailure,
		MobileNumberIsBlocked,
		Undefined,
		VideoTradingUnexpectedError,
		// The service's names (TalsaTroService.GetErrorMessage) for the loader's: the trading
		// server's refusal, whose message it shows, and the ended session.
		APIError = ErrorResponse,
		Unauthorized = SessionExpired,
		VideoTradingErrorCodeNone = NONE,
		VideoTradingErrorTradingServer = ErrorResponse,
		VideoTradingParsingError = InvalidDataReceived,
		VideoTradingSandSessionExpired = SessionExpired
	}

	/// <summary>
	/// Buy and Sell alias BuyStocks 0 and SellStocks 1, and Deposit and Paybank alias Credit 2 and
	/// Debit 3. PaperTradingAccountTransactionType numbers CREDIT as 0 instead.
	/// </summary>
	public enum OperationType
	{
		BuyStocks,
		SellStocks,
		Credit,
		Debit,
		Buy = BuyStocks,
		Sell = SellStocks,
		Deposit = Credit,
		Paybank = Debit
	}

	/// <summary>
	/// The numbering differs from Trader. 0 is SeldaBex here but VirtualTrader there, SeldaBex is
	/// 15 in Trader, and PaperTrading is 2 here. A conversion between the two has to go by name,
	/// not by cast.
	/// </summary>
	public enum SmartOrderTraderType
	{
		SeldaBex,
		Nordevio,
		PaperTrading,
		TradeStation,
		CYVIVEL,
		BOSA_SMART_ORDERS,
		ChartVolumeProBrokerage,
		DEMO,
		DTR,
		FulkTradeOnline,
		IB,
		NETVISION,
		NORDEVIO_ACCOUNT,
		RalbevanOnline,
		SaudiRalmefenOnline,
		TD,
		TradeArabyOnline,
		TradingRobot
	}

	/// <summary>
	/// BUY is 0 and the default. SoSideBuy and Bid alias it, and SELL has no alias.
	/// </summary>
	public enum SmartOrderSide
	{
		BUY,
		SELL,
		SoSideBuy = BUY,
		Bid = BUY
	}

	/// <summary>
	/// LIMIT is 0 and the default. Buy (3) and Sell (9) are order-type members here, with no tie to
	/// SmartOrderSide.
	/// </summary>
	public enum SmartOrderType
	{
		LIMIT,
		MARKET,
		All_Market,
		Buy,
		Conditional,
		Fixed,
		FixedPrice,
		Local,
		Price,
		Sell,
		SpecificPrice,
		StockBroker,
		StopLoss,
		TrailingStop,
		MarketPrice = MARKET,
		Limited = LIMIT
	}

	/// <summary>
	/// PENDING is 0, so an unset smart order status reads as pending.
	/// </summary>
	public enum SmartOrderStatus
	{
		PENDING,
		SUCCESS,
		FAILED,
		EXPIRED,
		ACQUIRED,
		Achieved,
		Monitoring,
		OnWaiting,
		OrderCreatedSuccessfully,
		REJECTED,
		TERMINATED
	}

	/// <summary>
	/// ApplicationIsNotConnected is 0 and so the default, while NONE is 21. A reason left unset
	/// compares equal to ApplicationIsNotConnected, not to NONE.
	/// </summary>
	public enum SmartOrderFailedReasonType
	{
		ApplicationIsNotConnected,
		AccountDoesNotExist,
		QuantityExceedsTheAvailable,
		ValueExceedsPurchasePower,
		SessionExpired,
		BrokerRejectedIt,
		AddSmartOrderFailed,
		ApplyingOrderFailesBrokerSessionExpired,
		ApplyingOrderFailesGeneralError,
		ApplyingOrderFailesNotEnouphCash,
		ApplyingOrderFailesNotEnouphPositions,
		ApplyingOrderFailesPortfoloioNotFound,
		Custom,
		FailedCreatingAnOrder,
		FailedDueToAnExpiredSession,
		FailedDueToInvalidPriceAmount,
		FailedDueToInvalidQuantityAmount,
		FailedDueToInvalidSymbol,
		FailedDueToLessBuyingPower,
		InsufficientPurchasingPower,
		InvalidAcount,
		NONE,
		NotEnoughMoney,
		NotEnoughStockQuantity,
		PriceConditionNotMeet,
		QuantityNotAvailable,
		SpecificMessage,
		ThirdPartyAccountDoesnotExist,
		Timeout
	}

	/// <summary>
	/// The explicit values are out of order: New 1, Modify 2, MODIFY 3, Cancel 4 and Execution 6,
	/// then Cancelled 7 to Reject 12 count on from Execution. MODIFY and Modify differ only in case
	/// but hold 3 and 2. Values 0 and 5 name nothing.
	/// </summary>
	public enum NordevioOrderDetailsActionTypeType
	{
		MODIFY = 3,
		New = 1,
		Modify = 2,
		Cancel = 4,
		Execution = 6,
		Cancelled,
		Executed,
		Modified,
		PartiallyExecuted,
		Queued,
		Reject
	}

	/// <summary>
	/// Only 5 and 7 are defined, so default(NordevioOrderExecutionType) is 0 and names no member.
	/// </summary>
	public enum NordevioOrderExecutionType
	{
		Limit = 5,
		Market = 7,
		/// <summary>
		/// FullfillOrKill counts on from Market (7) to 8, and the run ends at NormalOrderBuy, 12.
		/// Value 6 has no member.
		/// </summary>
		FullfillOrKill,
		MarketAtBestPrice,
		MarketOrderBuy,
		MarketToLimit,
		NormalOrderBuy
	}

	/// <summary>
	/// Day is 1 (Today aliases it), then FillOrKill 2, FillAndKill 3 and CallOnly 4. GoodTillDate
	/// is 6, and three aliases share it. Date 7 to tillCanceled 13 count on from there. Values 0
	/// and 5 name nothing, and Date is not an alias of GoodTillDate.
	/// </summary>
	public enum NordevioOrderExpirationType
	{
		Day = 1,
		FillOrKill,
		FillAndKill,
		CallOnly,
		GoodTillDate = 6,
		Date,
		Immediate,
		Month,
		ValidUntilFilled,
		Week,
		Year,
		tillCanceled,
		Today = Day,
		TillDate = GoodTillDate,
		Specific = GoodTillDate,
		ValidUntilSpecificDate = GoodTillDate
	}

	/// <summary>
	/// Normal is 1 and Partial is 5. Nothing is 0, so the default names no fill type.
	/// </summary>
	public enum NordevioOrderFillType
	{
		Normal = 1,
		MinimumFill,
		AllOrNone,
		Full,
		Partial
	}

	public enum NordevioOrderLastActionStatusType
	{
		/// <summary>
		/// A serializer that honours EnumMember writes and reads the first six members (0 to 5) as
		/// these single letters. Accepted (6) through Waiting (10) carry no EnumMember value.
		/// </summary>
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
		Void,
		Accepted,
		Executed,
		SentError,
		SentSuccessfully,
		Waiting
	}

	/// <summary>
	/// All is 0 and the default group.
	/// </summary>
	public enum NordevioOrderStatusGroups
	{
		All,
		OutStanding,
		Executed,
		Closed,
		Active,
		Fulfilled,
		NonFulfilled
	}

	/// <summary>
	/// OPEN (1) and Open (10) are different values. OPEN counts on to 6, New restarts at 9 and runs
	/// to PartiallyExecuted 13, and Rejected restarts at 16 and runs to Working 52. Values 0, 7, 8,
	/// 14 and 15 name nothing.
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
		PartiallyFilledRejected,
		Active,
		CancelError,
		CanceledPendingCancel,
		CanceledPendingModify,
		CanceledPendingNewOrder,
		ExpiredPendingModify,
		Filled,
		FilledPendingCancel,
		FilledPendingModify,
		FilledPendingNewOrder,
		Hold,
		HoldPending,
		InformationRequested,
		NotFilled,
		NotFilledPendingModify,
		NotFilledPendingNewOrder,
		PartiallyFilled,
		PartiallyFilledPendingCancel,
		PartiallyFilledPendingModify,
		PartiallyFilledPendingNewOrder,
		Pending,
		PendingModifyWorking,
		PendingNewWorking,
		SendingToTORROTRA,
		WaitingForSendingToTORROTRA,
		Working,
		Canceled = Cancelled,
		PartilalExecuted = PartiallyExecuted
	}

	/// <summary>
	/// Buy is 1 and Sell is 2, and 0 names nothing. SeldaBexOrderType numbers Sell as -1 instead.
	/// </summary>
	public enum NordevioOrderType
	{
		Buy = 1,
		Sell
	}

	/// <summary>
	/// Relative is 0 and the default. CapitalPerformance aliases Capital, 1.
	/// </summary>
	public enum EnumStrategyBackTestingHistoricalChartPerformance
	{
		Relative,
		Capital,
		StrategyPerformance,
		CapitalPerformance = Capital
	}

	/// <summary>
	/// An implementer exposes a read-write ScreenTheme and a parameterless SetThemeColors. Nothing
	/// in the interface links the two, so whether setting ScreenTheme also calls SetThemeColors is
	/// up to each implementer.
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

	/// <summary>
	/// The values run from MarketGainers 1 to Sector 13, and 0 names nothing. MarketGainers gets
	/// six aliases and MarketLosers four, so every one of those names compares equal to 1 or 2.
	/// </summary>
	public enum MarketReport_Type
	{
		MarketGainers = 1,
		MarketLosers,
		MarketActiveByVolume,
		MarketActiveByValue,
		MarketActiveByTrades,
		MarketUnchanged,
		Company,
		Index,
		Industry,
		Market,
		Most_Active_In_Morejeb,
		PriceIndex,
		Sector,
		// The same reports under the names that the movers screen, its toolbar button, its menu
		// items and its visible columns use (the other versions' names).
		AnalysisCenterGainers = MarketGainers,
		HaveBestTrades = MarketActiveByTrades,
		HaveBestValue = MarketActiveByValue,
		HaveBestVolume = MarketActiveByVolume,
		HaveMostDecreasingPercent = MarketLosers,
		HaveMostIncreasingPercent = MarketGainers,
		Most_Active_By_Trades = MarketActiveByTrades,
		Most_Active_By_Value = MarketActiveByValue,
		NoTrade = MarketUnchanged,
		TOP_GAINERS = MarketGainers,
		TopLosers = MarketLosers,
		TopMovers = MarketGainers,
		TopTrades = MarketActiveByTrades,
		TopValue = MarketActiveByValue,
		TopVolume = MarketActiveByVolume,
		Top_Gainers_By_Change = MarketGainers,
		Top_Losers_By_Change = MarketLosers,
		active_trades = MarketActiveByTrades,
		active_value = MarketActiveByValue,
		active_volume = MarketActiveByVolume,
		gainers = MarketGainers,
		losers = MarketLosers
	}

	/// <summary>
	/// Buy is 0 and the default, and All is 2.
	/// </summary>
	public enum SearchInquiryOrderSignType
	{
		Buy,
		Sell,
		All
	}

	/// <summary>
	/// SentToMarket is 0 and the default. TotallyExecuted 2, Completed 9, Executed 10 and Filled 11
	/// are separate members, and so are RefusedByMarket 5 and Rejected 17.
	/// </summary>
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
		All,
		Completed,
		Executed,
		Filled,
		InActive,
		New,
		Open,
		Pending,
		ReInActive,
		Rejected
	}

	/// <summary>
	/// None is 0, so an unset summary cell has no formatting.
	/// </summary>
	public enum ColumnsSummaryCellFormatting
	{
		None,
		UpDownFormatting,
		PercentageFormatting,
		CustomFormatting,
		Conditional,
		DefaultColor,
		ForeAndBackColor,
		OnlyBackColor,
		OnlyFrontColor
	}

	/// <summary>
	/// NotExecuted is 0 and the default. FullExecution 4 and TotallyExecuted 2 are separate
	/// members, as are PartialExecution 6 and PartiallyExecuted 1, and NoExecution 5 and
	/// NotExecuted 0.
	/// </summary>
	public enum SingleExecutionStatusType
	{
		NotExecuted,
		PartiallyExecuted,
		TotallyExecuted,
		Cancelled,
		FullExecution,
		NoExecution,
		PartialExecution,
		Rejected,
		Valid
	}

	/// <summary>
	/// MANUAL is 0, so an unset paper order type reads as MANUAL.
	/// </summary>
	public enum PaperTradingOrderType
	{
		MANUAL,
		LIMIT,
		MARKET,
		STOP,
		Oco,
		StopHidden,
		StopLimit,
		TakeProfit,
		TriggerPrice,
		LimitPrice = LIMIT,
		MarketOrder = MARKET,
		MarketPrice = MARKET,
		StopPrice = STOP,
		// My Portfolio's Add Stop order, as the paper trading service's own (StopPrice).
		Stop_Loss = STOP
	}

	/// <summary>
	/// Deleted and Updated alias DELETE 2 and UPDATE 3. Created (6) is separate from NEW (0).
	/// </summary>
	public enum PaperTradingActionType
	{
		NEW,
		EXECUTE,
		DELETE,
		UPDATE,
		EXPIRE,
		REJECT,
		Created,
		InQueue,
		Matched,
		Partial,
		Deleted = DELETE,
		Updated = UPDATE
	}

	public enum PaperTradingOrderSide
	{
		BUY,
		SELL
	}

	/// <summary>
	/// ALL is 0, so an unset status filter selects ALL.
	/// </summary>
	public enum PaperTradingOrderStatus
	{
		ALL,
		ACTIVE,
		EXECUTED,
		DELETED,
		EXPIRED,
		REJECTED,
		InQueue,
		New,
		OrderAchieved,
		PartlyFilled
	}

	/// <summary>
	/// There are no aliases here. USD (5) and USDollar (13) are separate values, and so are EGP (6)
	/// and EgyptianPound (8).
	/// </summary>
	public enum PaperTradingCurrencyType
	{
		AED,
		JOD,
		KWD,
		QAR,
		SAR,
		USD,
		EGP,
		ArabiaRiyal,
		EgyptianPound,
		Euro,
		Pound,
		QatarRial,
		UAEDirham,
		USDollar
	}

	/// <summary>
	/// CREDIT is 0 and DEBIT is 1, unlike OperationType's Credit 2 and Debit 3. Deposit (3) here is
	/// its own member, not CREDIT.
	/// </summary>
	public enum PaperTradingAccountTransactionType
	{
		CREDIT,
		DEBIT,
		Buy,
		Deposit,
		Sell,
		Withdraw
	}

	/// <summary>
	/// Layout1 is 0 here but 1 in MyScreen_Layout, so a cast between them shifts by one:
	/// MyScreen_Layout.Layout1 (1) becomes Layout2.
	/// </summary>
	public enum StrategyChartLayoutType
	{
		Layout1,
		Layout2,
		Layout3,
		Layout4,
		Layout5,
		Layout6,
		BottomLeft,
		BottomMiddle,
		BottomRight,
		FourChartVertical2,
		HorizontalTop_1_Bottom_2,
		Horizontal_2,
		Single,
		SingleChart,
		ThreeChartHorizontal,
		ThreeChartVertical1,
		TopLeft,
		TopMiddle,
		TopRight,
		TwoChartHorizontal,
		TwoChartVertical1,
		VerticalLeft_1_Right_2,
		VerticalLeft_2_Right_1,
		Vertical_2
	}

	/// <summary>
	/// DetailedQuote 1 to CompanyAnnouncements 12 have the same values as in
	/// MyScreen_AvailableWindows. At 13 they part: MyScreen here, CompanyTradeSummaryAbove1750
	/// there. None is 48 and NotSelected 49, so the default 0 is neither.
	/// </summary>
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
		CompanyFinancialReport,
		ActiveTrading,
		AdvChart,
		Alerts,
		AllWatchlists,
		AnalysisCenter,
		Announcements,
		BackOffice,
		Bloomberg,
		BrokerPrediction,
		ChartScreen,
		CompanyReports,
		CustumColumnWindow,
		Data,
		DisplayColumnProducer,
		ExternalWindow,
		FairValue,
		Filter,
		FinancialAnalysis,
		FinancialData,
		FinancialInfoWindow,
		FundamentalData,
		InstantLiquidty_Historical,
		InstantLiquidty_Instant,
		Instrument,
		LimitDepth,
		Liquidity,
		Liquidity_AllDayLiquidity,
		Liquidity_History,
		Main,
		Moody,
		NewsScreen,
		None,
		NotSelected,
		OpenChart,
		OpenCompanyTradeSummary_Daily,
		OpenCompanyTradeSummary_Monthly,
		OpenCompanyTradeSummary_Yearly,
		Order,
		OrderMarket,
		Overview,
		RegUnRegStockChart,
		RegUnRegStockDetails,
		RelatedTicker,
		RiskAlert,
		SeasonalityAnalysis,
		SendeOrderBuy,
		SendeOrderSell,
		Sentiment,
		TechnicalStrategyWindow,
		TickerDetails,
		TickerDetailsWindow,
		TimeAndSale,
		TradeTicket,
		Trades,
		Trades_Summary,
		Trades_Summary_TopDown,
		Trades_Summary_TopUp,
		settings,
		/// <summary>
		/// The aliases map onto 1 to 13. ChartScreen (26) and OpenChart (50) are members of their
		/// own, not aliases of Chart (2).
		/// </summary>
		OpenDetailedQuote = DetailedQuote,
		Quote = DetailedQuote,
		OpenChartScreen = Chart,
		OpenMarketDepthByPriceScreen = MarketDepthByPrice,
		OpenMarketDepthByOrderScreen = MarketDepthByOrder,
		OpenCompanyTradesScreen = CompanyTrades,
		HistoricalLiquidty = HistoricalLiquidity,
		OpenCompanyAnnouncements = CompanyAnnouncements,
		OpenMyScreens = MyScreen
	}

	/// <summary>
	/// Overview is 0 and the default statement type.
	/// </summary>
	public enum CompanyFinancialStatementType
	{
		Overview,
		IncomeStatement,
		BalanceSheet,
		Cashflow,
		Ratios,
		People,
		CorporateActions,
		AllReport,
		AnnualReport,
		ChangeInEquity,
		CompanyFinancialAndMarketDataFinance,
		Dividends,
		FinancialPositionPoints,
		HumanResources,
		OtherData,
		SummaryReport,
		VisualOverview
	}

	public enum CompanyFinancialStatementRange
	{
		/// <summary>
		/// Only the first three members carry EnumMember strings. LastTwelveMonths (2) is separate
		/// from TrailingTwelveMonths (13) and Ttm (14). AnnualRange aliases Annual (0) but has no
		/// EnumMember of its own.
		/// </summary>
		[EnumMember(Value = "af")]
		Annual,
		[EnumMember(Value = "qf")]
		Quarter,
		[EnumMember(Value = "ltm")]
		LastTwelveMonths,
		INTERIM,
		Int,
		Interim,
		Interm,
		LQ,
		OneYear,
		Quarterly,
		QuarterlyRange,
		Semi,
		Semi_Annual,
		TrailingTwelveMonths,
		Ttm,
		WholeYear,
		YearByYear,
		AnnualRange = Annual
	}

	/// <summary>
	/// NONE (0) and NO_ERROR (3) are separate members, and NONE is the default.
	/// </summary>
	public enum CompanyFinancialDataErrorCode
	{
		NONE,
		InvalidResponse,
		FETCHING_COMAPNY_FINANCIAL_DATA_ERROR,
		NO_ERROR
	}

	/// <summary>
	/// ERROR_InvalidResponse and ERROR_SessionExpired alias 2 and 3. ERROR_Success (5) is a member
	/// of its own and does not equal NONE (0).
	/// </summary>
	public enum CreateAccountErrorCode
	{
		NONE,
		NoInternet,
		InvalidResponse,
		SessionExpired,
		ERROR_FailureResponse,
		ERROR_Success,
		ServerError,
		Timeout,
		ERROR_InvalidResponse = InvalidResponse,
		ERROR_SessionExpired = SessionExpired
	}

	/// <summary>
	/// One through Twenty carry the numbers their names say, so (int)Five is 5, and 21 to 24 name
	/// nothing. All is 25, and counting on gives Custom 26 through Year5 33, so Year10 is 29, not
	/// 10.
	/// </summary>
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
		All = 25,
		Custom,
		AllRange,
		LastTwelveMonths,
		Year10,
		Year20,
		Year25,
		Year3,
		Year5
	}

	public enum InternationalMarketsTypes
	{
		RegionalMarket,
		InternationalMarket,
		Commodity,
		Currency
	}

	/// <summary>
	/// General is 0 and the default. Markets aliases Market, 1.
	/// </summary>
	public enum AnnouncementsCategory
	{
		General,
		Market,
		All,
		Company,
		Index,
		None,
		Released,
		StockMarket,
		Markets = Market
	}

	/// <summary>
	/// Every alias maps to Market 0 or Torrotra 1, and TC (2) has none. An unset source reads as
	/// Market.
	/// </summary>
	public enum AnnouncementSource
	{
		Market,
		Torrotra,
		TC,
		StockEX = Market,
		TradingView = Torrotra,
		Announcements = Market,
		Official = Market,
		Local = Torrotra,
		News = Torrotra
	}

	public enum FinancialIndicatorsCategory
	{
		Overview,
		All,
		CategorizedByGroupBy,
		Valuation,
		Primary = CategorizedByGroupBy
	}

	/// <summary>
	/// ValuationRatios aliases ByPriceToEarnings (0), not Valuation, which is a member of its own
	/// at 37. CashFlow (10) and Cashflow (11) are also separate.
	/// </summary>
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
		ByReturnOnMarketCap,
		BonusIssue,
		CashFlow,
		Cashflow,
		DeprecationAmortization,
		DividendData,
		Dividends,
		Earnings,
		EarningsPerShare,
		Efficiency,
		EfficiencyRatios,
		FinancialHealth,
		FinancialHealthRatios,
		Financial_Dividends,
		Financial_Results,
		Financials,
		GrowthRate,
		IncomeStatement,
		Liquidity,
		LiquidityRatios,
		Overview,
		PerShareData,
		Profitability,
		ProfitabilityRatios,
		Ratios,
		Revenues,
		SnapshotOfKeyRatios,
		Solvency,
		TurnoverRatios,
		Valuation,
		WorkingCapital,
		Zakat,
		ValuationRatios = ByPriceToEarnings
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
	/// Slow is 2, Normal 3 and Fast 5, then Medium 6 and VerySlow 7 count on. NewsTapeSpeed turns
	/// Slow and Fast round (Fast 2, Slow 5), so a cast swaps them: TickerTapeSpeed.Fast (5) becomes
	/// NewsTapeSpeed.Slow. Neither type has a 0.
	/// </summary>
	public enum TickerTapeSpeed
	{
		Slow = 2,
		Normal = 3,
		Fast = 5,
		Medium,
		VerySlow
	}

	public enum NewsTapeSpeed
	{
		Slow = 5,
		Normal = 3,
		Fast = 2,
		Medium = 6
	}

	public enum EnumFontType
	{
		Regular,
		Bold,
		Custom
	}

	/// <summary>
	/// Thick is 0, Thin 1 and Medium 2, so the numbers do not rank thickness. The default is Thick.
	/// </summary>
	public enum VolumeBarsThickness
	{
		Thick,
		Thin,
		Medium
	}

	/// <summary>
	/// VeryThin 0 to VeryThick 4 rise with thickness. The word-named members then follow at Five 5,
	/// Four 6, One 7, Three 8 and Two 9, so only Five's value matches its word.
	/// </summary>
	public enum LineThickness
	{
		VeryThin,
		Thin,
		Solid,
		Thick,
		VeryThick,
		Five,
		Four,
		One,
		Three,
		Two
	}

	/// <summary>
	/// Solid is 0 and the default style.
	/// </summary>
	public enum LineStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}

	public enum FinancialStatementReportType
	{
		/// <summary>
		/// Only the first four members carry EnumMember strings, and the aliases below share those
		/// four values. None is 12, so the default is Ratios (0), not None.
		/// </summary>
		[EnumMember(Value = "ratios")]
		Ratios,
		[EnumMember(Value = "balance_sheet")]
		BalanceSheet,
		[EnumMember(Value = "income_statement")]
		IncomeStatement,
		[EnumMember(Value = "cash_flow")]
		CashFlow,
		All,
		Balance,
		Cash,
		Dividends,
		DividendsReport,
		FullReport,
		MarketRatio,
		MostRecentQuarter,
		None,
		Valuation,
		VisualOverview,
		CashFlowStatement = CashFlow,
		FinancialRatios = Ratios,
		Income = IncomeStatement,
		ProfitAndLoss = IncomeStatement,
		RatioStatement = Ratios
	}

	/// <summary>
	/// BalanceSheet aliases LatestFinancialReports (1), and FinancialRatios aliases
	/// FinancialIndicators (0).
	/// </summary>
	public enum FinancialReportCategory
	{
		FinancialIndicators,
		LatestFinancialReports,
		Annual,
		Quarterly,
		BalanceSheet = LatestFinancialReports,
		FinancialRatios = FinancialIndicators
	}

	public enum CompanyTradesFilterOperation
	{
		/// <summary>
		/// Each of the first seven members carries both XmlEnum, which XmlSerializer reads, and
		/// EnumMember. They agree except on FromTo, which XmlSerializer writes as "ft" and an
		/// EnumMember-based serializer as "fvtv". The values run from GreaterThan 0 to None 6.
		/// </summary>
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
		None,
		/// <summary>
		/// The aliases carry only EnumMember, each with its target's string. Between and
		/// BetweenExclusive are both FromTo, 5, so code that receives the value cannot tell which
		/// name was used.
		/// </summary>
		[EnumMember(Value = "fvtv")]
		Between = FromTo,
		[EnumMember(Value = "fvtv")]
		BetweenExclusive = FromTo,
		[EnumMember(Value = "eq")]
		EqualTo = Equal,
		[EnumMember(Value = "ge")]
		EqualsGreater = GreaterThanEqual,
		[EnumMember(Value = "le")]
		EqualsLess = LessThanEqual,
		[EnumMember(Value = "gt")]
		Greater = GreaterThan,
		[EnumMember(Value = "ge")]
		GreaterOrEqual = GreaterThanEqual,
		[EnumMember(Value = "ge")]
		GreaterThanOrEqual = GreaterThanEqual,
		[EnumMember(Value = "lt")]
		Less = LessThan,
		[EnumMember(Value = "le")]
		LessThanOrEqual = LessThanEqual,
		[EnumMember(Value = "lt")]
		Smaller = LessThan,
		[EnumMember(Value = "le")]
		SmallerOrEqual = LessThanEqual,
		[EnumMember(Value = "eq")]
		Equals = Equal
	}

	/// <summary>
	/// Trades, Volume and Value are set to 1, 2 and 3, and the rest count on to Yearly at 17.
	/// Trades has five aliases, and TotalVolumes and TotalValues alias 2 and 3.
	/// </summary>
	public enum CompanyTradeSummary_Type
	{
		Trades = 1,
		Volume = 2,
		Value = 3,
		Above1750,
		Below1750,
		Daily,
		FIVE_DAYS,
		Market,
		Monthly,
		NINETY_DAY_SUMMARY,
		ONE_DAY,
		Sector,
		TS_TOP_DOWN,
		TS_TOP_UP,
		Unknown,
		Watchlist,
		Yearly,
		TRADE_SUMMARY = Trades,
		MarketTradeSummary = Trades,
		TS = Trades,
		TRADES_NO = Trades,
		TotalTrades = Trades,
		TotalVolumes = Volume,
		TotalValues = Value
	}

	/// <summary>
	/// Daily 1 to OneMinute 9 run from the longest interval to the shortest, then LastTrade 10 to
	/// Tick 13, and 0 names nothing. In EnumIntervals, by contrast, Daily is 2 and OneMinute is 1.
	/// </summary>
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
		OneMinute = 9,
		LastTrade,
		LastUpdate,
		RealTime,
		Tick,
		// The same intervals under the names that the screen's menu, the indicator service and the
		// other versions use.
		Day = Daily,
		Days = Daily,
		OneDay = Daily,
		Week = Weekly,
		Weeks = Weekly,
		month = Monthly,
		Months = Monthly,
		HOUR4 = FourHours,
		HOUR1 = SixtyMinutes,
		Hours = SixtyMinutes,
		OneHour = SixtyMinutes,
		MINUTE30 = ThirtyMinutes,
		MINUTE15 = FifteenMinutes,
		MINUTE5 = FiveMinutes,
		MINUTE1 = OneMinute,
		Minutes = OneMinute
	}

	/// <summary>
	/// No member is an alias, so every name is its own value; ALL_Symbols (2) and AllSymbols (21),
	/// for example, differ. ThisScreenOnly is 0 and the default.
	/// </summary>
	public enum ApplyPropertiesTo
	{
		ThisScreenOnly,
		CurrentScreenAndAllNext,
		ALL_Symbols,
		ActiveMarketWatch,
		ActiveTab,
		Actives,
		ActivesAndNew,
		All,
		AllCurrentAndNewWindows,
		AllDefaultScreens,
		AllDetailedQuote,
		AllExistingChartWindows,
		AllFloatingWindows,
		AllIntraDayChartsForThisStock,
		AllMarketWatches,
		AllModules,
		AllMyOrders,
		AllPages,
		AllProfiles,
		AllScreens,
		AllStocks,
		AllSymbols,
		AllTabs,
		AllTheTimeOnScreens,
		AllThemes,
		AllUnlinkedScreensAndDefault,
		AllWindows,
		AllWindowsViaMarketWatch,
		ApplyPropertiesToAllScreens,
		ApplyPropertiesTo_Default,
		ApplyToAllLayouts,
		ApplyToNewLayouts,
		ApplytoAllScreens,
		AssignedToWindow,
		CopyToAllWindows,
		Current,
		CurrentControl,
		CurrentMarketWatch,
		CurrentModule,
		CurrentScreenOnly,
		CurrentSymbol,
		CurrentTab,
		CurrentTheme,
		CurrentView,
		CurrentWindow,
		Default,
		DefaultProperties,
		DefaultScreenProperties,
		Defaults,
		FutureWindowsOnly,
		ManualColumns,
		ONLY_THIS_PAGE,
		OnAllMarkets,
		OnlyCurrent,
		OnlyCurrentStock,
		OnlyCurrentTab,
		OnlyCurrentTheme,
		OnlyMe,
		OnlyThisWindow,
		OnlyToSymbolTrading,
		PageOnly,
		PropertiesDialog,
		ResetToDefaultValues,
		SC1,
		Screen,
		ScreenOnly,
		TO_ALL_PAGES,
		Tab,
		TheseOrdersStockOnlyAndFutureOnes,
		ThisScreen,
		ThisSymbolOnly,
		ThisWindow,
		ThisWindowOnly,
		ToolBarDetailedQuote,
		Window,
		_AllOpenedScreens,
		_CurrentScreenOnly,
		RestoreToDefault
	}

	/// <summary>
	/// None is 0 and the default. Limit aliases Order (2) and StopLimit aliases Stop (5), so
	/// neither equals LimitOrder (12) or StopPriceOrder (26).
	/// </summary>
	public enum ChartOrderType
	{
		None,
		Position,
		Order,
		TakeProfit,
		StopLoss,
		Stop,
		Buy,
		BuySellLimitOrder,
		BuySellPriceOrder,
		BuySellSopTrailingOrder,
		BuySellStopOrder,
		Closed,
		LimitOrder,
		Market,
		Opened,
		OrderTypeNotFound,
		PROFIT_AND_LOSS,
		PendingBuy,
		PendingOCO,
		PositionSet_StopLoss,
		PositionSet_TakeProfit,
		PushEntry,
		PushExit,
		Sell,
		SmartOrder_Buy,
		SmartOrder_Sell,
		StopPriceOrder,
		TakeOrder,
		Undefined,
		StopLossOrder = StopLoss,
		StopOrder = Stop,
		TakeProfitOrder = TakeProfit,
		OpenedPosition = Position,
		PendingOrder = Order,
		Limit = Order,
		StopLimit = Stop
	}

	/// <summary>
	/// OneDay 1 to ThreeYears 13 match EnumPeriods 1 to 13, and at 14 they part: Custom here,
	/// FiveYears there. Days2 (17) is its own member, not TwoDays (2).
	/// </summary>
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
		Custom,
		CustomDays,
		Days14,
		Days2,
		Days5,
		Months1,
		Months2,
		Months3,
		Months6,
		Today,
		YearToDate,
		Years1,
		Years2,
		Years3,
		Yesterday
	}

	/// <summary>
	/// Share and ShareHolders alias ShareHolder (0). Companies (2) is separate from Company (1).
	/// </summary>
	public enum EnumShareHolderOrCompany
	{
		ShareHolder,
		Company,
		Companies,
		Share = ShareHolder,
		ShareHolders = ShareHolder
	}

	/// <summary>
	/// InValue is 1 and NetVolume is 6. NetValue is 5 here but 8 in
	/// HistoricalLiquidity_ChartSeriesSource, so values do not carry across.
	/// </summary>
	public enum HistoricalLiquidityIndicatorDataType
	{
		InValue = 1,
		OutValue,
		InVolume,
		OutVolume,
		NetValue,
		NetVolume
	}

	/// <summary>
	/// Volume is 1, and the run counts on to TotalVolume at 16. InflowPct (9) and InflowPercent
	/// (10) are separate members.
	/// </summary>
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
		InflowPct,
		InflowPercent,
		InflowValue,
		InflowVolume,
		OutflowValue,
		OutflowVolume,
		TotalValue,
		TotalVolume
	}

	/// <summary>
	/// OneMinute 1 to Yearly 6 are set first, then the run counts on to tmtTick 42. Every alias
	/// points back into 1 to 6, so Minute1 (18), Hour (13), OneMonth (20), OneWeek (21) and OneYear
	/// (22) are separate values.
	/// </summary>
	public enum EnumIntervals
	{
		OneMinute = 1,
		Daily,
		Weekly,
		Monthly,
		Quarterly,
		Yearly,
		CustomIncreasingVolumeIntervals,
		FULLMINUTE,
		Favourite,
		FourHourly,
		HOURS,
		HalfADay,
		Hour,
		Hourly,
		Hours,
		Interval1440,
		Kagi,
		Minute1,
		OneForAllIntervals,
		OneMonth,
		OneWeek,
		OneYear,
		Renko,
		SECS,
		Secondary,
		Seconds,
		Tick,
		TimeTicks,
		VolumeTicks,
		YearHalf,
		/// <summary>
		/// Case matters here: day is a member at 31, while Day aliases Daily (2). A case-sensitive
		/// Enum.Parse of "day" and of "Day" gives different values.
		/// </summary>
		day,
		eFifteenMinutes,
		ePeriods1Minute,
		ePeriods30Minute,
		ePeriods5Minute,
		kKagi,
		kMinutes,
		kPeriodic,
		kRenko,
		kSeconds,
		kTicks,
		tmtTick,
		Interval_Daily = Daily,
		Interval_Monthly = Monthly,
		Interval_Weekly = Weekly,
		Interval_Yearly = Yearly,
		eDaily = Daily,
		eWeekly = Weekly,
		Minute = OneMinute,
		// The other version's names of the same intervals (the chart intervals, the server's bars and their grouping).
		Intraday = OneMinute,
		IntraDay = OneMinute,
		intraday = OneMinute,
		eiIntraday = OneMinute,
		Minutes = OneMinute,
		MINUTE = OneMinute,
		Min = OneMinute,
		EnumInterval_Minutes = OneMinute,
		Day = Daily,
		eiDaily = Daily,
		Week = Weekly,
		Month = Monthly,
		Quarter = Quarterly,
		Year = Yearly,
		Interval_Min1 = OneMinute,
		IntrayIntervals = OneMinute,
		MINS = OneMinute,
		Days = Daily,
		DAYS = Daily,
		DayIntervals = Daily,
		WEEKS = Weekly,
		WeekIntervals = Weekly,
		MONTHS = Monthly,
		MonthIntervals = Monthly,
		Interval_Seasonal = Quarterly
	}

	/// <summary>
	/// FifteenMinutesOnly is 0 and the default.
	/// </summary>
	public enum EnumIntradayDataToUpdate
	{
		FifteenMinutesOnly,
		AllIntradayData
	}

	/// <summary>
	/// Every alias maps onto Time 1, Price 2 or Historical 3. Table aliases Price, and 0 names
	/// nothing.
	/// </summary>
	public enum InstantLiquidity_Type
	{
		Time = 1,
		Price,
		Historical,
		Above1750,
		Activity,
		AllExchanges,
		BUY_INSTANT_LIQUIDITY,
		Below1750,
		ByOrders,
		Instant_Liquidity,
		Liquidity,
		Market,
		OverView,
		SELL_INSTANT_LIQUIDITY,
		HistoricalLiquidity = Historical,
		ByTime = Time,
		InstantLiquidity_InTrades = Time,
		Instant = Time,
		MarketInstantLiquidity = Time,
		ByPrice = Price,
		InstantLiquidity_OutTrades = Price,
		Table = Price
	}

	/// <summary>
	/// The values count members, not minutes: FiveMinutes is 2 and OneHour 7. ThreeMinutes is 8,
	/// after OneHour, so sorting by value does not sort by length.
	/// </summary>
	public enum InstantLiquidity_Interval
	{
		OneMinute = 1,
		FiveMinutes,
		TenMinutes,
		FifteenMinutes,
		TwentyMinutes,
		ThirtyMinutes,
		OneHour,
		ThreeMinutes
	}

	/// <summary>
	/// ByTime (1) and Time (11) are separate members, and so are ByDate (2) and Date (6). Undefined
	/// is 12, and nothing is 0.
	/// </summary>
	public enum X_AxisValueType
	{
		ByTime = 1,
		ByDate,
		ByPrice,
		ByString,
		D_HM,
		Date,
		DecimalTypeButShownAsText,
		MultipleBarsSet,
		Number,
		Text,
		Time,
		Undefined,
		X_AxisValueType_Number = Number,
		X_AxisValueType_Time = Time
	}

	/// <summary>
	/// OneDay 1 to TwentyYears 16 come first, then All 17 and Custom 18, and the rest count on.
	/// Each Pn alias equals n (P10 is YTD at 10, P17 is All at 17). Days_1 aliases OneDay, but
	/// Days_2 is a member at 43 and DAY_1 at 26.
	/// </summary>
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
		Custom,
		ALL_DAYS_AND_ABOVE,
		ANNUALLY,
		AllData,
		Ann_Sem,
		Annual,
		BestFit,
		D,
		DAY_1,
		DAY_10,
		DAY_3,
		DAY_5,
		DAY_FIFTEEN,
		DAY_FIVE,
		DAY_NINE,
		DAY_THREE,
		Daily,
		Daily_Period_1M,
		Daily_Period_1W,
		Daily_Period_1Y,
		Daily_Period_3M,
		Daily_Period_6M,
		Day1,
		DayToDay,
		Days,
		Days_2,
		Days_5,
		Days_7,
		FiveDays,
		FourDays,
		FromTo,
		Hour1,
		Hour2,
		Hour4,
		Intraday,
		Intraday_Period_1D,
		Intraday_Period_1W,
		Intraday_Period_2W,
		Intraday_Period_3h,
		Intraday_Period_4H,
		Intraday_Period_5S,
		Intraday_Period_AllDay,
		MAXP,
		MONTHLY,
		Manual,
		Max,
		MaxPeriod,
		Minute01,
		Minute02,
		Minute03,
		Minute05,
		Minute15,
		Minute30,
		Minute45,
		Month,
		Monthly,
		Months_1,
		Months_3,
		Months_4,
		Months_6,
		Months_9,
		ONE_HUNDRED_20_DAYS,
		OneHundredYears,
		OneWeekAndFourDays,
		OneWeekAndOneDay,
		OneWeekAndThreeDays,
		OneWeekAndTwoDays,
		Period1,
		Period1Year,
		Period2,
		Period20years,
		Period2Years,
		Period3,
		Period5,
		Period6,
		PeriodYear,
		Period_Default,
		Period_Eight,
		Period_Eleven,
		Period_Five,
		Period_Five_Thousand,
		Period_Four,
		Period_Four_Thousand,
		Period_Nine,
		Period_One,
		Period_One_Thousand,
		Period_Seven,
		Period_Six,
		Period_Ten,
		Period_Three,
		Period_Three_Thousand,
		Period_Twelve,
		Period_Two,
		Period_Two_Thousand,
		QUARTERLY,
		Quarterly,
		Semi,
		SemiAnnual,
		SixDays,
		Tenjoon,
		TheCurrent_Week,
		TwoWeeksAndThreeDays,
		TwoYear,
		W,
		Week,
		Week1,
		Week2,
		Week4,
		Weekly,
		Weekly_Period_10Y,
		Weekly_Period_1M,
		Weekly_Period_1Y,
		Weekly_Period_20Y,
		Weekly_Period_2Y,
		Weekly_Period_3M,
		Weekly_Period_5Y,
		Weekly_Period_6M,
		Weekly_Period_Max,
		Weeks,
		Weeks_1,
		Weeks_2,
		Year,
		YearToDate,
		Year_1,
		Years1,
		Years10,
		Years2,
		Years20,
		Years3,
		Years5,
		Years_1,
		Years_10,
		Years_15,
		Years_2,
		Years_20,
		Years_25,
		Years_3,
		Years_5,
		_1_Month,
		_3_Month,
		_5Years,
		_5_Day,
		_6_Month,
		_9_Month,
		eipFiftyTradingDays,
		eipOneDay,
		eipOneWeekTradingDays,
		CustomPeriod = Custom,
		PERIOD_CUSTOM = Custom,
		Period_YTD = YTD,
		ThreeDay = ThreeDays,
		ThreeMonth = ThreeMonths,
		Days_1 = OneDay,
		P1 = OneDay,
		P2 = TwoDays,
		P3 = ThreeDays,
		P4 = OneWeek,
		P5 = TwoWeeks,
		P6 = OneMonth,
		P7 = TwoMonths,
		P8 = ThreeMonths,
		P9 = SixMonths,
		P10 = YTD,
		P11 = OneYear,
		P12 = TwoYears,
		P13 = ThreeYears,
		P14 = FiveYears,
		P15 = TenYears,
		P17 = All,
		Period_1D = OneDay,
		Period_2D = TwoDays,
		Period_3D = ThreeDays,
		Period_1W = OneWeek,
		Period_2W = TwoWeeks,
		Period_1M = OneMonth,
		Period_2M = TwoMonths,
		Period_3M = ThreeMonths,
		Period_6M = SixMonths,
		Period_1Y = OneYear,
		Period_2Y = TwoYears,
		Period_3Y = ThreeYears,
		Period_5Y = FiveYears,
		Period_10Y = TenYears,
		Period_20Y = TwentyYears,
		Period_Max = All,
		Period_CustomDate = Custom
	}

	/// <summary>
	/// LowSpeed is 0, Normal 1, HighSpeed 2, Fast 3, Medium 4 and Slow 5, so the numbers do not
	/// rank speed.
	/// </summary>
	public enum VideoUploadingSpeed
	{
		LowSpeed,
		Normal,
		HighSpeed,
		Fast,
		Medium,
		Slow
	}

	/// <summary>
	/// Normal (3) comes after High (2), so the values do not rank quality.
	/// </summary>
	public enum VideoRecordingQuailty
	{
		Low,
		Medium,
		High,
		Normal
	}

	/// <summary>
	/// Date is 0 and the default. ByDate, LatestToOld and Newest all alias it.
	/// </summary>
	public enum AnalysisOrderBy
	{
		Date,
		Popularity,
		ByDate = Date,
		ByPopularity = Popularity,
		LatestToOld = Date,
		Newest = Date
	}

	/// <summary>
	/// DetailedQuote starts at 1. The MSW_ aliases map onto 2, 4, 3 and 5, while
	/// CompanyTradeSummaryAbove1750 to MSW_Watchlist hold their own values, 13 to 25.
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
		CompanyAnnouncements,
		CompanyTradeSummaryAbove1750,
		CompanyTradeSummaryBelow1750,
		CompanyTradeSummaryUnknown,
		InstantLiquidityAbove1750,
		InstantLiquidityBelow1750,
		MSW_DMHistory,
		MSW_ExchangeTradeNotifier,
		MSW_MarketDepth_Active,
		MSW_MarketDepth_Board,
		MSW_MarketDepth_Direct,
		MSW_MarketDepth_MarketMaker,
		MSW_MarketDepth_Settled,
		MSW_Watchlist,
		MSW_Chart = Chart,
		MSW_DepthByOrder = MarketDepthByOrder,
		MSW_DepthByPrice = MarketDepthByPrice,
		MSW_TimeAndSales = CompanyTrades
	}

	/// <summary>
	/// Layout1 is 1, so 0 names no layout.
	/// </summary>
	public enum MyScreen_Layout
	{
		Layout1 = 1,
		Layout2,
		Layout3,
		Layout4,
		Layout5,
		Layout6,
		// The six designs by their order in LoadDesign's and the Design dialog's cases: two, three, then four windows.
		FourWindows = Layout6,
		MSL_Design1 = Layout1,
		MSL_Design2 = Layout2,
		MSL_Design3 = Layout3,
		MSL_Design4 = Layout4,
		MSL_Design5 = Layout5,
		MSL_Design6 = Layout6,
		ThreeWindows_BottomBiggest = Layout5,
		ThreeWindows_RightBiggest = Layout3,
		ThreeWindows_TopBiggest = Layout4,
		TowWindows_Horizontal = Layout2,
		TowWindows_Vertical = Layout1
	}

	/// <summary>
	/// enter is 0 and the default. BUY (2) and Buy (3) are separate values.
	/// </summary>
	public enum enumBackTestingSignalType
	{
		enter,
		exit,
		BUY,
		Buy,
		None,
		Sell
	}

	/// <summary>
	/// PENDING is 0 and the default, and the run ends with Open at 5.
	/// </summary>
	public enum enumBackTestingSignalStatus
	{
		PENDING,
		CONFIRMED,
		CANCELLED,
		Closed,
		NotConfirmed,
		Open
	}
}
