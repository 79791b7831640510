/*
 * Translates between the broker server's JSON response shapes and the app's own account, balance,
 * position and order models, and builds request bodies in the other direction. Inbound, each Parse
 * method walks a deserialized response, maps string and number codes to enums, and appends "."
 * plus the authorized market abbreviation to symbols. It drops entries whose symbol has no company
 * info or whose codes it does not recognize, and returns dictionaries keyed by account name and
 * then by symbol or order id. ParseOrders runs a second pass that folds waiting stop-loss and
 * take-profit child orders into their active parent. Outbound, the Get...ToServerForamt methods
 * build nested dictionaries for submit requests, and the Convert... methods serialize update
 * bodies to JSON strings.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Trading.TradeStation.Response;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive_Properties;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation
{
    /// <summary>
    /// Holds no fields of its own. Its results depend on the static singletons it reads: the
    /// authorized market abbreviation, the company-info lookup, the account service and the logger.
    /// Each call therefore reflects whatever those hold at the moment it runs, and two calls with
    /// the same response can differ if that shared state changes in between.
    /// </summary>
    public class TradeStationParser
    {
        /// <summary>
        /// Does a case-insensitive substring search for the marker "refresh_token_expired" anywhere
        /// in the raw body, so it matches whether the marker sits inside a JSON field or in plain
        /// text. The argument must not be null, because IndexOf is called on it as an instance
        /// method. For example, a body containing "Refresh_Token_Expired" returns true, and a body
        /// without the marker returns false.
        /// </summary>
        public bool IsRefreshTokenExpired(string invalidResponse)
        {
            // IndexOf returns -1 only when the marker is absent, so negating the comparison gives
            // true for any match position, including a match at index 0.
            return !(invalidResponse.IndexOf("refresh_token_expired", StringComparison.InvariantCultureIgnoreCase) == -1);

        }
        /// <summary>
        /// Turns an error body into a failed TradeStationResponse. When deserialization succeeds,
        /// the result carries the parsed payload and ErrorCode.CustomMessage. Any exception thrown
        /// while deserializing, such as one caused by malformed JSON, is logged and produces
        /// ErrorCode.ParsingCustomMessageFailed with a null payload instead. Parsing exceptions
        /// therefore do not reach the caller, and both paths report false as the first constructor
        /// argument.
        /// </summary>
        public TradeStationResponse ParseInvalidResponse(string invalidResponse, string callerMethod, string extraData = null)
        {
            try
            {
                return new TradeStationResponse(false, JsonConvert.DeserializeObject<TradeStationInvalidResponse>(invalidResponse), ErrorCode.CustomMessage);
            }
            catch (Exception ex)
            {
                // The log label is built as "<callerMethod>-> ParseInvalidResponse", with the raw
                // body attached as context. The fourth argument, "extraData:...", is passed only
                // when extraData is non-empty, so a call made without extra data logs no empty
                // extraData field.
                if (string.IsNullOrEmpty(extraData))
                {
                    ServerLogger.Instance.LogError(ex, string.Format("{0}-> ParseInvalidResponse", callerMethod), string.Format("response:{0}", invalidResponse));
                }
                else
                {
                    ServerLogger.Instance.LogError(ex, string.Format("{0}-> ParseInvalidResponse", callerMethod), string.Format("response:{0}", invalidResponse), string.Format("extraData:{0}", extraData));
                }
            }
            // Reached only after the catch block has run, because the try block returns directly
            // on success.
            return new TradeStationResponse(false, null, ErrorCode.ParsingCustomMessageFailed);

        }

        /// <summary>
        /// Builds a map of accounts keyed by Name. Only accounts whose Type is exactly "Cash"
        /// (mapped to Normal) or "Margin" are kept. Any other Type, including null or the same word
        /// in different casing, reaches the default case and is skipped. Because Add is used, two
        /// kept accounts that share a Name throw ArgumentException. An empty array yields an empty
        /// map. For example, types Cash, Futures and Margin produce two entries.
        /// </summary>
        public Dictionary<string, TradeStationAccountInfo> ParseAccounts(TradeStrationAccountResponse[] jsonAccount)
        {
            Dictionary<string, TradeStationAccountInfo> result = new Dictionary<string, TradeStationAccountInfo>();

            for (int i = 0; i < jsonAccount.Length; i++)
            {
                TradeStrationAccountResponse info = jsonAccount[i];

                TradeStationAccountInfo tradeStationAccountInfo = new TradeStationAccountInfo();
                // Key is converted through ConversionUtils.ToString, while Name is copied
                // unchanged. The map is keyed by Name, not by Key.
                tradeStationAccountInfo.Key = ConversionUtils.ToString(info.Key);
                tradeStationAccountInfo.Name = info.Name;

                switch(info.Type)
                {
                    case "Cash":
                        tradeStationAccountInfo.Type = TradeStationAccountType.Normal;
                        break;
                    case "Margin":
                        tradeStationAccountInfo.Type = TradeStationAccountType.Margin;
                        break;
                    default:
                        // In C#, continue inside a switch applies to the enclosing for loop. It
                        // therefore skips the Add below for this account, rather than only leaving
                        // the switch.
                        continue;
                }
                result.Add(tradeStationAccountInfo.Name, tradeStationAccountInfo);

            }
            return result;
        }


        /// <summary>
        /// Builds balance snapshots keyed by account Name. Accounts are filtered by Type exactly as
        /// in ParseAccounts, so only Cash and Margin accounts are kept. Unlike ParseAccounts, this
        /// method stores entries through the indexer, so a repeated Name replaces the earlier entry
        /// and the last one in the array wins. Each entry's ClosedPositions must be non-null,
        /// because its Length is read. An empty input array returns an empty map.
        /// </summary>
        public Dictionary<string, TradeStationAccountBalanceInfo> ParseBalances(TradeStationAccountBalanceResponse[] responseBalances)
        {
            Dictionary<string, TradeStationAccountBalanceInfo> result = new Dictionary<string, TradeStationAccountBalanceInfo>();

            foreach (TradeStationAccountBalanceResponse info in responseBalances)
            {
                TradeStationAccountBalanceInfo tradeStationAccountBalanceInfo = new TradeStationAccountBalanceInfo();
                tradeStationAccountBalanceInfo.Key = ConversionUtils.ToString(info.Key);
                tradeStationAccountBalanceInfo.Name = info.Name;
                tradeStationAccountBalanceInfo.Alias = info.Alias;

                switch (info.Type)
                {
                    case "Cash":
                        tradeStationAccountBalanceInfo.Type = TradeStationAccountType.Normal;
                        break;
                    case "Margin":
                        tradeStationAccountBalanceInfo.Type = TradeStationAccountType.Margin;
                        break;
                    default:
                        continue;
                }

                // The single-letter status codes are matched case-sensitively. A lowercase or
                // unlisted code leaves Status unassigned but does not skip the account, unlike an
                // unknown Type.
                switch (info.Status)
                {
                    case "A":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.Active;
                        break;
                    case "C":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.Closed;
                        break;
                    case "F":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.Frozen;
                        break;
                    case "I":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.Inactive;
                        break;
                    case "L":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.ILiquidating;
                        break;
                    case "R":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.Restricted;
                        break;
                    case "X":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.Disabled;
                        break;
                    case "D":
                        tradeStationAccountBalanceInfo.Status = TradeStationAccountStatus.Deleted;
                        break;
                }

                // Levels 0 through 5 map in order to the six enum values. Any other number leaves
                // OptionApprovalLevel unassigned and keeps the account.
                switch (info.OptionApprovalLevel)
                {
                    case 0:
                        tradeStationAccountBalanceInfo.OptionApprovalLevel = TradeStationAccountOptionApprovalLevel.Disabled;
                        break;
                    case 1:
                        tradeStationAccountBalanceInfo.OptionApprovalLevel = TradeStationAccountOptionApprovalLevel.OptionBuyingWithCollateral;
                        break;
                    case 2:
                        tradeStationAccountBalanceInfo.OptionApprovalLevel = TradeStationAccountOptionApprovalLevel.Covered;
                        break;
                    case 3:
                        tradeStationAccountBalanceInfo.OptionApprovalLevel = TradeStationAccountOptionApprovalLevel.OptionSpread;
                        break;
                    case 4:
                        tradeStationAccountBalanceInfo.OptionApprovalLevel = TradeStationAccountOptionApprovalLevel.Naked;
                        break;
                    case 5:
                        tradeStationAccountBalanceInfo.OptionApprovalLevel = TradeStationAccountOptionApprovalLevel.Unassigned;
                        break;
                }

                ///////open positions
                {
                    // These are plain one-to-one copies with no conversion. The bare braces around
                    // each group only open a scope and have no effect at runtime.
                    tradeStationAccountBalanceInfo.RealTimeAccountBalance = info.RealTimeAccountBalance;
                    tradeStationAccountBalanceInfo.RealTimeEquity = info.RealTimeEquity;
                    tradeStationAccountBalanceInfo.RealTimeCostOfPositions = info.RealTimeCostOfPositions;
                    tradeStationAccountBalanceInfo.RealTimeRealizedProfitLoss = info.RealTimeRealizedProfitLoss;
                    tradeStationAccountBalanceInfo.RealTimeUnrealizedProfitLoss = info.RealTimeUnrealizedProfitLoss;
                    tradeStationAccountBalanceInfo.RealTimeOvernightBuyingPower = info.RealTimeOvernightBuyingPower;
                    tradeStationAccountBalanceInfo.RealTimeDayTradingMarginableEquitiesBuyingPower = info.RealTimeDayTradingMarginableEquitiesBuyingPower;
                    tradeStationAccountBalanceInfo.RealTimeOptionValue = info.RealTimeOptionValue;
                    tradeStationAccountBalanceInfo.RealTimeOptionBuyingPower = info.RealTimeOptionBuyingPower;
                    tradeStationAccountBalanceInfo.PatternDayTrader = info.PatternDayTrader;
                    tradeStationAccountBalanceInfo.CanDayTrade = info.CanDayTrade;
                    tradeStationAccountBalanceInfo.DayTrades = info.DayTrades;
                }
                ////////beginning of the day
                {
                    // The beginning-of-day figures are copied unchanged. RealTimeBuyingPower and
                    // Commission are also copied inside this group, even though they are not
                    // beginning-of-day values.
                    tradeStationAccountBalanceInfo.BODAccountBalance = info.BODAccountBalance;
                    tradeStationAccountBalanceInfo.BODEquity = info.BODEquity;
                    tradeStationAccountBalanceInfo.BODOptionValue = info.BODOptionValue;
                    tradeStationAccountBalanceInfo.BODOptionBuyingPower = info.BODOptionBuyingPower;

                    tradeStationAccountBalanceInfo.UnsettledFund = info.UnsettledFund;
                    tradeStationAccountBalanceInfo.UnclearedDeposit = info.UnclearedDeposit;
                    tradeStationAccountBalanceInfo.BODOvernightBuyingPower = info.BODOvernightBuyingPower;
                    tradeStationAccountBalanceInfo.BODDayTradingMarginableEquitiesBuyingPower = info.BODDayTradingMarginableEquitiesBuyingPower;
                    tradeStationAccountBalanceInfo.RealTimeBuyingPower = info.RealTimeBuyingPower;
                    tradeStationAccountBalanceInfo.Commission = info.Commission;
                }
                /////////////////closed positions
                {
                    // Closed positions are filtered the same way as open positions in
                    // ParsePositions. Each symbol gets "." plus the authorized market
                    // abbreviation, and entries the company-info lookup does not recognize are
                    // logged and left out. The resulting array can therefore be shorter than the
                    // response array. For example, with an abbreviation of M, the symbol "XYZ" is
                    // looked up and stored as "XYZ.M".
                    List<TradeStationClosedPositionInfo> closedPositionArr = new List<TradeStationClosedPositionInfo>();
                    for (int j = 0; j < info.ClosedPositions.Length; j++)
                    {
                        string _symbol = info.ClosedPositions[j].Symbol + "." + BrokersController.TraderAuthorizedMarketAbrv;
                        if (MarketsInfoService.Instance.GetCompanyInfo(_symbol) == null)
                        {
                            ServerLogger.Instance.LogErrorMessage(string.Format("Postion Symbol ! {0}", _symbol));
                            continue;
                        }

                        TradeStationClosedPositionInfo temp = new TradeStationClosedPositionInfo();
                        temp.Symbol = _symbol;
                        temp.Currency = info.ClosedPositions[j].Currency;
                        temp.Profit = info.ClosedPositions[j].Profit;
                        closedPositionArr.Add(temp);
                    }
                    // Always assigned, so an account whose closed positions were all filtered out,
                    // or that had none, gets an empty array rather than no value.
                    tradeStationAccountBalanceInfo.ClosedPositions = closedPositionArr.ToArray();
                }
                // Storing through the indexer means a duplicate account Name overwrites the
                // earlier entry instead of throwing.
                result[tradeStationAccountBalanceInfo.Name] = tradeStationAccountBalanceInfo;
            }
                

            return result;
        }


        /// <summary>
        /// Groups open positions by account id, then by suffixed symbol. A position whose symbol is
        /// unknown to the company-info lookup is logged and skipped before any other field is read
        /// from it. The outer map gets an inner map the first time each account id appears. The
        /// inner map uses Add, so two positions with the same symbol in one account throw
        /// ArgumentException. LongShort must be non-null, because ToLower is called on it.
        /// </summary>
        public Dictionary<string, Dictionary<string, TradeStationPositionInfo>> ParsePositions(TradeStationPositionsResponse[] positionsResponse)
        {
            Dictionary<string, Dictionary<string, TradeStationPositionInfo>> result = new Dictionary<string, Dictionary<string, TradeStationPositionInfo>>();

            foreach (TradeStationPositionsResponse info in positionsResponse)
            {
                TradeStationPositionInfo positionInfo = new TradeStationPositionInfo();

                // The suffixed symbol is both the lookup key for company info and the key of the
                // inner map, so callers must use the same "symbol.abbreviation" form to find a
                // position.
                positionInfo.Symbol = info.Symbol + "." + BrokersController.TraderAuthorizedMarketAbrv;
                if (MarketsInfoService.Instance.GetCompanyInfo(positionInfo.Symbol) == null)
                {
                    ServerLogger.Instance.LogErrorMessage(string.Format("Postion Symbol ! {0}", positionInfo.Symbol));
                    continue;
                }
                    
                positionInfo.AccountName = info.AccountID;
                positionInfo.AveragePrice = info.AveragePrice;
                positionInfo.Key = ConversionUtils.ToString(info.Key);
                positionInfo.MarketValue = info.MarketValue;
                positionInfo.OpenProfitLoss = info.OpenProfitLoss;
                positionInfo.OpenProfitLossPercent = info.OpenProfitLossPercent;
                positionInfo.Quantity = info.Quantity;
                
                // Compared in lowercase, so "LONG" and "Long" both match. Any other value leaves
                // LongShort unassigned but still keeps the position.
                switch (info.LongShort.ToLower())
                {
                    case "long":
                        positionInfo.LongShort = TradeStationLongShort.Long;
                        break;
                    case "short":
                        positionInfo.LongShort = TradeStationLongShort.Short;
                        break;
                }
                positionInfo.TotalCost = info.TotalCost;
                positionInfo.MarkToMarketPrice = info.MarkToMarketPrice;
                positionInfo.LastPrice = info.LastPrice;
                positionInfo.AskPrice = info.AskPrice;
                positionInfo.BidPrice = info.BidPrice;
                positionInfo.OpenProfitLossQty = info.OpenProfitLossQty;
                positionInfo.TodaysProfitLoss = info.TodaysProfitLoss;
                positionInfo.TimeStamp = info.TimeStamp;
                positionInfo.InitialMargin = info.InitialMargin;
                positionInfo.MaintenanceMargin = info.MaintenanceMargin;

                // Creates the inner per-account map lazily, the first time a position for that
                // account id is seen.
                if (!result.ContainsKey(positionInfo.AccountName))
                {
                    result.Add(positionInfo.AccountName, new Dictionary<string, TradeStationPositionInfo>());
                }
                result[positionInfo.AccountName].Add(positionInfo.Symbol, positionInfo);
            }

            return result;
        }

        /// <summary>
        /// Parses orders in two passes and returns account id, then order id, then order. The first
        /// pass converts each entry and drops it when its symbol is unknown, its duration cannot be
        /// parsed, its Type is not one of the four action codes, or its first leg's order type is
        /// unrecognized. Entries that carry TriggeredBy and the waiting-trigger status are held
        /// back as stop-loss (StopMarket) or take-profit (Limit) children. Every other surviving
        /// entry goes straight into the result. The second pass needs all parents in the result,
        /// which is why it runs after the loop.
        /// </summary>
        public Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>> ParseOrders(TradeStationAccountOrdersResponse[] ordersResponse)
        {
            Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>> result = new Dictionary<string, Dictionary<string, TradeStationMyOrderInfo>>();

            //firstly parse the stop loss and the take profit orders, save them in list, and check whether the triggeredBy the main order exist, or made a dictionary to save their triggeredberId
            //either append to the main order their informations, or add them as a separate order.

            List<TradeStationMyOrderInfo> stopLossOrderList = new List<TradeStationMyOrderInfo>();
            // Deferring the children makes the response order irrelevant. A child listed before
            // its parent still finds that parent during the second pass.
            List<TradeStationMyOrderInfo> takeProfitOrderList = new List<TradeStationMyOrderInfo>();

            foreach (TradeStationAccountOrdersResponse info in ordersResponse)
            {
                TradeStationMyOrderInfo myOrderInfo = new TradeStationMyOrderInfo();

                // The symbol is suffixed before the lookup, so the company-info check and the
                // stored Symbol use the same "symbol.abbreviation" form that ParsePositions uses.
                myOrderInfo.Symbol = info.Symbol + "." + BrokersController.TraderAuthorizedMarketAbrv;
                if (MarketsInfoService.Instance.GetCompanyInfo(myOrderInfo.Symbol) == null)
                {
                    ServerLogger.Instance.LogErrorMessage(string.Format("Order Symbol ! {0}", myOrderInfo.Symbol));
                    continue;
                }

                myOrderInfo.AccountName = info.AccountID;
                myOrderInfo.CommissionFee = info.CommissionFee;

                // This initial value is discarded, because TryToParseDuration assigns both of its
                // out parameters on every return path.
                TradeStationAddOrderDuration durationType = TradeStationAddOrderDuration.GTC;
                DateTime gtdDate;
                // An unparseable duration is logged with the raw duration string as context, and
                // the whole order is dropped.
                if (TryToParseDuration(info.Duration, out durationType, out gtdDate) == false)
                {
                    ServerLogger.Instance.LogError(new Exception("error parse duration"), info.Duration);
                    continue;
                }

                // The raw duration string is kept alongside the parsed type and date. GoodTillDate
                // stays DateTime.MinValue for every duration other than the two good-till-date
                // forms.
                myOrderInfo.Duration = info.Duration;
                myOrderInfo.GoodTillDate = gtdDate;
                myOrderInfo.DurationType = durationType;

                myOrderInfo.ExecuteQuantity = info.ExecuteQuantity;
                myOrderInfo.FilledCanceled = info.FilledCanceled;

                myOrderInfo.FilledPrice = info.FilledPrice;
                myOrderInfo.LimitPrice = info.LimitPrice;
                myOrderInfo.OrderID = ConversionUtils.ToString(info.OrderID);

                myOrderInfo.Quantity = info.Quantity;
                myOrderInfo.QuantityLeft = info.QuantityLeft;
                myOrderInfo.RejectReason = info.RejectReason;
                myOrderInfo.Routing = info.Routing;
                myOrderInfo.UnbundledRouteFee = info.UnbundledRouteFee;
                myOrderInfo.GroupName = info.GroupName;

                // Status codes are compared in lowercase. Any code not listed maps to Unkown
                // instead of dropping the order, so unlike Type, Status never causes a skip.
                // Status must be non-null.
                switch (info.Status.ToLower())
                {
                    case "acf":
                        myOrderInfo.Status = TradeStationOrderStatus.AlreadyExerczicedOutofTheMoneyEndTheJourney;
                        break;
                    case "brc":
                        myOrderInfo.Status = TradeStationOrderStatus.BrokerRejectedCancelRequest;
                        break;
                    case "brf":
                        myOrderInfo.Status = TradeStationOrderStatus.BrokerRejectedFill;
                        break;
                    case "brj":
                        myOrderInfo.Status = TradeStationOrderStatus.BrokerRejectedOrder;
                        break;
                    case "brr":
                        myOrderInfo.Status = TradeStationOrderStatus.BrokerRejectedReplaceRequest;
                        break;
                    case "ccn":
                        myOrderInfo.Status = TradeStationOrderStatus.CanceledChangedToAfterHours;
                        break;
                    case "cnc":
                        myOrderInfo.Status = TradeStationOrderStatus.Canceled;
                        break;
                    case "ctd":
                        myOrderInfo.Status = TradeStationOrderStatus.ClosedTriggedByTrader;
                        break;
                    case "ctr":
                        myOrderInfo.Status = TradeStationOrderStatus.CancelRequestReceived;
                        break;
                    case "exp":
                        myOrderInfo.Status = TradeStationOrderStatus.Expired;
                        break;
                    case "fpr":
                        myOrderInfo.Status = TradeStationOrderStatus.ReceivedPartialExecution;
                        break;
                    case "fll":
                        myOrderInfo.Status = TradeStationOrderStatus.FilledCompleted;
                        break;
                    case "lat":
                        myOrderInfo.Status = TradeStationOrderStatus.TooLateToChange;
                        break;
                    case "mcn":
                        myOrderInfo.Status = TradeStationOrderStatus.ModuleRecalculatingAssignments;
                        break;
                    case "msc":
                        myOrderInfo.Status = TradeStationOrderStatus.RejectedByMarketAdvisorFeeSchedule;
                        break;
                    case "new":
                        myOrderInfo.Status = TradeStationOrderStatus.NewOrder;
                        break;
                    case "ost":
                        myOrderInfo.Status = TradeStationOrderStatus.Ordered;
                        break;
                    case "pip":
                        myOrderInfo.Status = TradeStationOrderStatus.PartialFillComplete;
                        break;
                    case "pnd":
                        myOrderInfo.Status = TradeStationOrderStatus.Pending;
                        break;
                    case "rec":
                        myOrderInfo.Status = TradeStationOrderStatus.ReceivedIsWorkingOnIt;
                        break;
                    case "rjc":
                        myOrderInfo.Status = TradeStationOrderStatus.RejectedCancelRequest;
                        break;
                    case "rjf":
                        myOrderInfo.Status = TradeStationOrderStatus.RejectedFillWithDrawn;
                        break;
                    case "rjr":
                        myOrderInfo.Status = TradeStationOrderStatus.RejectedReplaceRequest;
                        break;
                    case "sch":
                        myOrderInfo.Status = TradeStationOrderStatus.ChangeScheduled;
                        break;
                    case "stt":
                        myOrderInfo.Status = TradeStationOrderStatus.StatusChanging;
                        break;
                    case "sus":
                        myOrderInfo.Status = TradeStationOrderStatus.SuspendedWaitingForPlatformUpdare;
                        break;
                    case "tsc":
                        myOrderInfo.Status = TradeStationOrderStatus.MebeTodayPartlyFilled;
                        break;
                    case "two":
                        myOrderInfo.Status = TradeStationOrderStatus.WaitTriggerOrder;
                        break;
                    default:
                        myOrderInfo.Status = TradeStationOrderStatus.Unkown;
                        break;
                }

                myOrderInfo.StopPrice = info.StopPrice;
                myOrderInfo.TimeStamp = ConversionUtils.ParseToDateTime(info.TimeStamp);
                myOrderInfo.TriggeredBy = info.TriggeredBy;

                // Starts at None, so an order with no trailing stop object, or one whose Amount
                // and Percent are both empty, reports None and has no TrailingStop object set
                // here.
                myOrderInfo.TrailingStopType = TradeStationTrailingStop.None;

                //trailing stop is only available in Stop Market/Limit orders
                if (info.TrailingStop != null)
                {
                    if (!string.IsNullOrEmpty(info.TrailingStop.Amount))
                    {
                        myOrderInfo.TrailingStop = new TradingStationMyOrderTraillingStop();
                        myOrderInfo.TrailingStop.Amount = ConversionUtils.ToDouble(info.TrailingStop.Amount);
                        myOrderInfo.TrailingStopType = TradeStationTrailingStop.Amount;
                    }
                    else if (!string.IsNullOrEmpty(info.TrailingStop.Percent))
                    {
                        myOrderInfo.TrailingStop = new TradingStationMyOrderTraillingStop();
                        myOrderInfo.TrailingStop.Percent = ConversionUtils.ToDouble(info.TrailingStop.Percent);
                        myOrderInfo.TrailingStopType = TradeStationTrailingStop.Percent;
                    }
                }
                
                // Only the four listed action codes are kept, compared in lowercase. Any other
                // Type makes continue skip the order, so it ends up neither in the result nor in
                // the child lists. Type must be non-null.
                switch (info.Type.ToLower())
                {
                    case "buy":
                        myOrderInfo.Action = TradeStationOrderAction.Buy;
                        break;
                    case "bto":
                        myOrderInfo.Action = TradeStationOrderAction.BuyToOpen;
                        break;
                    case "ralmefen":
                        myOrderInfo.Action = TradeStationOrderAction.SellToClose;
                        break;
                    case "sto":
                        myOrderInfo.Action = TradeStationOrderAction.SellToOpen;
                        break;
                    default:
                        continue;
                }

                TradeStationOrderType orderType = TradeStationOrderType.Market;
                // The order type is taken from the first leg only. If that fails, the order is
                // dropped before its legs are copied.
                if (!TryParseOrderTypeFromOrderResponse(info, out orderType))
                {
                   continue;
                }

                myOrderInfo.Type = orderType;
                // The legs array is sized to match the response, so each index i holds the copy of
                // response leg i.
                myOrderInfo.Legs = new TradeStationMyOrderLegInfo[info.Legs.Length];

                for (int i = 0; i < info.Legs.Length; i++)
                {
                    myOrderInfo.Legs[i] = new TradeStationMyOrderLegInfo();
                    myOrderInfo.Legs[i].ExecPrice = info.Legs[i].ExecPrice;
                    myOrderInfo.Legs[i].ExecQuantity = info.Legs[i].ExecQuantity;
                    myOrderInfo.Legs[i].Leaves = info.Legs[i].Leaves;
                    myOrderInfo.Legs[i].LegNumber = info.Legs[i].LegNumber;
                    myOrderInfo.Legs[i].TimeExecuted = info.Legs[i].TimeExecuted;
                }
                

                // A child is recognized only when both conditions hold: a non-empty TriggeredBy
                // and the WaitTriggerOrder status. A waiting child whose type is neither
                // StopMarket nor Limit goes into neither list and is not returned. An order with
                // TriggeredBy set but a different status is treated as an ordinary order.
                if (!string.IsNullOrEmpty(myOrderInfo.TriggeredBy) && myOrderInfo.Status == TradeStationOrderStatus.WaitTriggerOrder)
                {
                    if (myOrderInfo.Type == TradeStationOrderType.StopMarket)
                    {
                        stopLossOrderList.Add(myOrderInfo);
                        
                    }
                    else if (myOrderInfo.Type == TradeStationOrderType.Limit)
                    {
                        takeProfitOrderList.Add(myOrderInfo);
                    }
                }
                else
                {
                    if (!result.ContainsKey(myOrderInfo.AccountName))
                    {
                        result.Add(myOrderInfo.AccountName, new Dictionary<string, TradeStationMyOrderInfo>());
                    }

                    // Add throws ArgumentException if the same order id appears twice for one
                    // account.
                    result[myOrderInfo.AccountName].Add(myOrderInfo.OrderID, myOrderInfo);
                }

            }

            //parse stop loss orders for active  parent order.
            foreach (TradeStationMyOrderInfo stopLossOrder in stopLossOrderList)
            {
                // The parent is looked up under the child's own account only. A child whose parent
                // is missing from the result, for example because the parent was dropped in the
                // first pass, is discarded without logging.
                string parentOrderId = stopLossOrder.TriggeredBy;

                if (result.ContainsKey(stopLossOrder.AccountName) && result[stopLossOrder.AccountName].ContainsKey(parentOrderId))
                {
                    TradeStationMyOrderInfo parentOrder = result[stopLossOrder.AccountName][parentOrderId];

                    // When IsActiveOrder rejects the parent's status, the child is returned as an
                    // independent order. When the parent is active, the child's stop price and
                    // order id are copied onto the parent, and the child itself is not returned.
                    // If one active parent has several stop-loss children, the last one processed
                    // overwrites the values of the earlier ones.
                    if (!TradeStationService.Instance.Accounts.IsActiveOrder(parentOrder.Status))
                    {
                        //its legit to have multi stop loss and take profit orders for not active
                        if (!result.ContainsKey(stopLossOrder.AccountName))
                        {
                            result.Add(stopLossOrder.AccountName, new Dictionary<string, TradeStationMyOrderInfo>());
                        }

                        result[stopLossOrder.AccountName].Add(stopLossOrder.OrderID, stopLossOrder);
                    }
                    else
                    {                
                        parentOrder.UseStopLoss = true;
                        parentOrder.StopLossPrice = stopLossOrder.StopPrice;
                        parentOrder.StopLossOrderId = stopLossOrder.OrderID;                       
                    }

                }

            }

            // Follows the same rules as the stop-loss pass, except that the take-profit price
            // comes from the child's LimitPrice. This pass runs after the stop-loss pass and sets
            // separate fields, so one active parent can carry both a stop loss and a take profit.
            foreach (TradeStationMyOrderInfo takeProfitOrder in takeProfitOrderList)
            {
                string parentOrderId = takeProfitOrder.TriggeredBy;

                if (result.ContainsKey(takeProfitOrder.AccountName) && result[takeProfitOrder.AccountName].ContainsKey(parentOrderId))
                {
                    TradeStationMyOrderInfo parentOrder = result[takeProfitOrder.AccountName][parentOrderId];

                    if (!TradeStationService.Instance.Accounts.IsActiveOrder(parentOrder.Status))
                    {
                        //its legit to have multi stop loss and take profit orders for not active
                        if (!result.ContainsKey(takeProfitOrder.AccountName))
                        {
                            result.Add(takeProfitOrder.AccountName, new Dictionary<string, TradeStationMyOrderInfo>());
                        }

                        // Add throws if this child's order id already exists under the account, as
                        // it does in the first pass.
                        result[takeProfitOrder.AccountName].Add(takeProfitOrder.OrderID, takeProfitOrder);
                    }
                    else
                    {
                        parentOrder.UseTakeProfit = true;
                        parentOrder.TakeProfitPrice = takeProfitOrder.LimitPrice;
                        parentOrder.TakeProfitOrderId = takeProfitOrder.OrderID;

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads only the first element and ignores any others. An empty array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public TradeStationConfirmOrderResultInfo ParseConfirmOrderResponse(TradeStationConfirmOrderResponse[] confirmOrderResponse)
        {
            TradeStationConfirmOrderResultInfo result = new TradeStationConfirmOrderResultInfo();

            result.EstimatedPrice = confirmOrderResponse[0].EstimatedPrice;
            result.EstimatedCommission = confirmOrderResponse[0].EstimatedCommission;
            result.EstimatedCost = confirmOrderResponse[0].EstimatedCost;
            result.OrderConfirmId = confirmOrderResponse[0].OrderConfirmId;

            return result;

        }

        /// <summary>
        /// Walks the array from last to first, so the returned list is in reverse order. For
        /// example, a response [A, B] becomes [B, A]. An empty array yields an empty list.
        /// </summary>
        public List<TradeStationConfirmOrderResultInfo> ParseConfirmReverseOrderResponse(TradeStationConfirmOrderResponse[] confirmOrderResponse)
        {
            List<TradeStationConfirmOrderResultInfo> result = new List<TradeStationConfirmOrderResultInfo>();


            for (int i = confirmOrderResponse.Length - 1; i >= 0; i--)
            {
                TradeStationConfirmOrderResultInfo temp = new TradeStationConfirmOrderResultInfo();

                temp.EstimatedPrice = confirmOrderResponse[i].EstimatedPrice;
                temp.EstimatedCommission = confirmOrderResponse[i].EstimatedCommission;
                temp.EstimatedCost = confirmOrderResponse[i].EstimatedCost;
                temp.OrderConfirmId = confirmOrderResponse[i].OrderConfirmId;

                result.Add(temp);
            }


            return result;

        }

        /// <summary>
        /// Uses the same reversed walk as ParseConfirmReverseOrderResponse, so a response [A, B] is
        /// returned as [B, A]. Each status string is mapped through
        /// TradeStationSubmitOrderStatusToClientFormat, so only ord001 becomes Success.
        /// </summary>
        public List<TradeStationSubmitOrderResultInfo> ParseSubmitReviseOrderResponse(TradeStationSubmitOrderResponse[] submitOrderResponse)
        {
            List<TradeStationSubmitOrderResultInfo> result = new List<TradeStationSubmitOrderResultInfo>();

            for (int i = submitOrderResponse.Length - 1; i >= 0; i--)
            {
                TradeStationSubmitOrderResultInfo temp = new TradeStationSubmitOrderResultInfo();
                temp.Message = submitOrderResponse[i].Message;
                temp.OrderID = submitOrderResponse[i].OrderID;
                temp.OrderResultStatus = TradeStationSubmitOrderStatusToClientFormat(submitOrderResponse[i].OrderStatus);

                result.Add(temp);
            }

            return result;

        }

        /// <summary>
        /// Reads only the first element. An empty array throws IndexOutOfRangeException, and each
        /// OrderStatus must be non-null for the status mapping.
        /// </summary>
        public TradeStationSubmitOrderResultInfo ParseSubmitOrderResponse(TradeStationSubmitOrderResponse[] submitOrderResponse)
        {
            TradeStationSubmitOrderResultInfo result = new TradeStationSubmitOrderResultInfo();
            result.Message = submitOrderResponse[0].Message;
            result.OrderID = submitOrderResponse[0].OrderID;
            result.OrderResultStatus = TradeStationSubmitOrderStatusToClientFormat(submitOrderResponse[0].OrderStatus);

            return result;
        }
        /// <summary>
        /// Scans every entry and keeps the last one whose status is not ord001, in any casing, so
        /// earlier failures are overwritten by later ones. If every entry is ord001, or the array
        /// is empty, the result is returned with none of its fields set. Each OrderStatus must be
        /// non-null.
        /// </summary>
        public TradeStationInvaildOrderResultInfo ParseInvalidSubmitOrderResponse(TradeStationSubmitOrderResponse[] submitOrderResponse)
        {
            TradeStationInvaildOrderResultInfo result = new TradeStationInvaildOrderResultInfo();

            foreach (TradeStationSubmitOrderResponse info in submitOrderResponse)
            {
                //ORD001 is normal Operation
                if (info.OrderStatus.ToLower() != "ord001")
                {
                    result.Message = info.Message;
                    result.OrderID = info.OrderID;
                    result.OrderStatus = TradeStationSubmitOrderStatusToClientFormat(info.OrderStatus);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies Message and OrderID from the single update response unchanged. The status is
        /// mapped so that only ord001 counts as Success.
        /// </summary>
        public TradeStationUpdateOrderResultInfo ParseUpdateOrderResponse(TradeStationUpdateOrderResponse updateOrderResponse)
        {
            TradeStationUpdateOrderResultInfo result = new TradeStationUpdateOrderResultInfo();
            result.Message = updateOrderResponse.Message;
            result.OrderID = updateOrderResponse.OrderID;
            result.OrderStatus = TradeStationSubmitOrderStatusToClientFormat(updateOrderResponse.OrderStatus);

            return result;
        }

        /// <summary>
        /// Uses the same field mapping as ParseUpdateOrderResponse. Only the returned type differs,
        /// so the caller chooses between the success model and the invalid-order model.
        /// </summary>
        public TradeStationInvaildOrderResultInfo ParseInvalidUpdateOrderResponse(TradeStationUpdateOrderResponse updateOrderResponse)
        {
            TradeStationInvaildOrderResultInfo result = new TradeStationInvaildOrderResultInfo();
            result.Message = updateOrderResponse.Message;
            result.OrderID = updateOrderResponse.OrderID;
            result.OrderStatus = TradeStationSubmitOrderStatusToClientFormat(updateOrderResponse.OrderStatus);

            return result;
        }

        /// <summary>
        /// Copies Message and OrderID from the single cancel response unchanged. The status goes
        /// through the same ord001-only Success mapping used for submit and update.
        /// </summary>
        public TradeStationCancelOrderResultInfo ParseCancelOrderResponse(TradeStationCancelOrderResponse cancelOrderResponse)
        {
            TradeStationCancelOrderResultInfo result = new TradeStationCancelOrderResultInfo();
            result.Message = cancelOrderResponse.Message;
            result.OrderID = cancelOrderResponse.OrderID;
            result.OrderStatus = TradeStationSubmitOrderStatusToClientFormat(cancelOrderResponse.OrderStatus);

            return result;
        }

        /// <summary>
        /// Uses the same mapping as ParseCancelOrderResponse, but fills the invalid-order model
        /// shared by the submit and update failure paths.
        /// </summary>
        public TradeStationInvaildOrderResultInfo ParseInvalidCancelOrderResponse(TradeStationCancelOrderResponse cancelOrderResponse)
        {
            TradeStationInvaildOrderResultInfo result = new TradeStationInvaildOrderResultInfo();
            result.Message = cancelOrderResponse.Message;
            result.OrderID = cancelOrderResponse.OrderID;
            result.OrderStatus = TradeStationSubmitOrderStatusToClientFormat(cancelOrderResponse.OrderStatus);

            return result;
        }

        /// <summary>
        /// Builds a map of exchanges keyed by Id. Add throws if the server lists the same Id twice,
        /// and Exchanges must be non-null.
        /// </summary>
        public Dictionary<string, TradeStationAvailableExchangeInfo> ParseTradeStationRequestAvailableExchangesResponse(TradeStationRequestAvailableExchangesResponse response)
        {
            Dictionary<string, TradeStationAvailableExchangeInfo> result = new Dictionary<string, TradeStationAvailableExchangeInfo>();

            foreach (TradeStationRequestAvailableExchangeResponse info in response.Exchanges)
            {
                TradeStationAvailableExchangeInfo temp = new TradeStationAvailableExchangeInfo();
                temp.Id = info.Id;
                temp.Name = info.Name;

                result.Add(temp.Id, temp);
            }

            //its not suppose to be in the response, add it
            if (!result.ContainsKey("A"))
            {
                // The fallback entry is added only when no exchange with Id "A" was listed. A real
                // "A" entry from the server therefore keeps its own name.
                TradeStationAvailableExchangeInfo temp = new TradeStationAvailableExchangeInfo();
                temp.Id = "A";
                temp.Name = "DEFAULT";
                result.Add(temp.Id, temp);
            }

            return result;
        }

        /// <summary>
        /// Decides the order type from the first leg alone. Every branch of the switch returns, so
        /// later legs are never examined. Both "limited" and "limit" map to Limit. An unknown type,
        /// or an empty Legs array, returns false with Market as the out value. Legs and the first
        /// leg's OrderType must be non-null.
        /// </summary>
        bool TryParseOrderTypeFromOrderResponse(TradeStationAccountOrdersResponse orderResponse, out TradeStationOrderType orderType)
        {
            foreach (TradeStationAccountOrdersLegsResponse info in orderResponse.Legs)
            {
                switch (info.OrderType.ToLower())
                {
                    case "market":
                        orderType = TradeStationOrderType.Market;
                        return true;
                    case "limited":
                    case "limit":
                        orderType = TradeStationOrderType.Limit;
                        return true;
                    case "stoplimit":
                        orderType = TradeStationOrderType.StopLimit;
                        return true;
                    case "stopmarket":
                        orderType = TradeStationOrderType.StopMarket;
                        return true;
                    default:
                        orderType = TradeStationOrderType.Market;
                        return false;
                }

            }

            orderType = TradeStationOrderType.Market;
            return false;
        }
        /// <summary>
        /// Case-insensitive. Only ord001 yields Success. The listed orderr981 and every unlisted
        /// code both yield Error, so any further success code would need its own case here.
        /// </summary>
        static TradeStationOrderResultStatus TradeStationSubmitOrderStatusToClientFormat(string orderStatus)
        {
            switch (orderStatus.ToLower())
            {
                case "ord001":
                    return TradeStationOrderResultStatus.Success;
                case "orderr981":
                    return TradeStationOrderResultStatus.Error;
                default:
                    break;
            }

            return TradeStationOrderResultStatus.Error;
        }




        /// <summary>
        /// Builds the request dictionary for one order. Which fields appear depends on the order:
        /// GTDDate only for the two good-till-date durations, formatted yyyy-MM-dd, and LimitPrice
        /// only for Limit and StopLimit. Prices are formatted with "0.00", and Quantity goes
        /// through ConversionUtils.ToString. This shared builder is used by both the single-order
        /// and reverse-order request paths.
        /// </summary>
        Dictionary<string, object> GetSingleOrderToServerForamt(TradeStationOrderInfo orderInfo, string orderConfrimId)
        {
            // The request carries the account Key, not the account name, so the account must be
            // known to the account service when this runs.
            string accountKey = TradeStationService.Instance.Accounts.GetAccountInfo(orderInfo.AccountName).Key;

            Dictionary<string, object> orderFormat = new Dictionary<string, object>();
            orderFormat.Add("AccountKey", accountKey);
            orderFormat.Add("AssetType", "STOCK");
            // The enum is translated by TradeStationAddOrderDurationToServerFormat. For example,
            // DAY is sent as "Day" and GoodTillDate_DAY as "GTD-DayExpiring".
            orderFormat.Add("Duration", TradeStationAddOrderDurationToServerFormat(orderInfo.Duration));

            if (orderInfo.Duration == TradeStationAddOrderDuration.GoodTillDate_DAY || orderInfo.Duration == TradeStationAddOrderDuration.GoodTillDate_GTC)
            {
                orderFormat.Add("GTDDate", ConversionUtils.ToString(orderInfo.GTDDate, "yyyy-MM-dd"));
            }

            if (orderInfo.OrderType == TradeStationOrderType.Limit || orderInfo.OrderType == TradeStationOrderType.StopLimit)
            {
                orderFormat.Add("LimitPrice", ConversionUtils.ToString(orderInfo.LimitPrice, "0.00"));
            }

            // A StopLimit order always sends StopPrice, even when it also has a trailing stop.
            if (orderInfo.OrderType == TradeStationOrderType.StopLimit)
            {
                orderFormat.Add("StopPrice", ConversionUtils.ToString(orderInfo.StopPrice, "0.00"));
            }

            // A StopMarket order with a trailing stop sends no StopPrice. The trailing-stop block
            // built below carries its stop instead.
            if (orderInfo.OrderType == TradeStationOrderType.StopMarket && orderInfo.TrailingStopType == TradeStationTrailingStop.None)
            {
                orderFormat.Add("StopPrice", ConversionUtils.ToString(orderInfo.StopPrice, "0.00"));
            }

            // The confirm id is optional. An empty or null value leaves the key out entirely.
            if (!string.IsNullOrEmpty(orderConfrimId))
            {
                orderFormat.Add("OrderConfirmId", orderConfrimId);
            }

            orderFormat.Add("OrderType", TradeStationAddOrderOrderTypeToServerFormat(orderInfo.OrderType));
            orderFormat.Add("Quantity", ConversionUtils.ToString(orderInfo.Quantity));
            orderFormat.Add("Route", orderInfo.Route);
            orderFormat.Add("Symbol", orderInfo.Symbol);
            orderFormat.Add("TradeAction", TradeStationAddOrderTradeActionToServerFormat(orderInfo.TradeAction));
            // Added unconditionally, so the key is present even when the order has no trigger and
            // the value is null.
            orderFormat.Add("TriggeredBy", orderInfo.TriggeredBy);

            if (orderInfo.OrderType == TradeStationOrderType.StopMarket ||
                orderInfo.OrderType == TradeStationOrderType.StopLimit)
            {
                // The trailing stop is nested as AdvancedOptions, then TrailingStop, then Amount
                // or Percent. Any trailing type other than Amount is sent as Percent. Callers that
                // later Add their own AdvancedOptions key would throw ArgumentException when this
                // block is present, because Dictionary.Add rejects an existing key.
                if (orderInfo.TrailingStopType != TradeStationTrailingStop.None)
                {
                    Dictionary<string, object> stopForamt = new Dictionary<string, object>();
                    Dictionary<string, object> trailingStopFormat = new Dictionary<string, object>();

                    if (orderInfo.TrailingStopType == TradeStationTrailingStop.Amount)
                    {
                        trailingStopFormat["Amount"] = orderInfo.TrailingStopAmount;
                    }
                    else
                    {
                        trailingStopFormat["Percent"] = orderInfo.TrailingStopPercent;
                    }

                    stopForamt["TrailingStop"] = trailingStopFormat;
                    orderFormat.Add("AdvancedOptions", stopForamt);
                    
                }
            }

            return orderFormat;

        }
        /// <summary>
        /// Builds the close order with the reverse order nested inside it as a one-element OCO
        /// group. The shape is close{..., AdvancedOptions: [{RouteOrder: "OCO", AdvancedOptions:
        /// [reverse]}]}. Each confirm id is passed to its own inner build, so each part can carry
        /// its own id. The close order must have no trailing stop, because its AdvancedOptions key
        /// is added with Add.
        /// </summary>
        public Dictionary<string, object> GetReverseOrderToServerForamt(TradeStationOrderInfo closeOrderInfo, TradeStationOrderInfo reverseOrderInfo, 
            string closeOrderInfoConfirmId = null, string reverseOrderInfoConfirmId = null)
        {
            Dictionary<string, object> closeOrderFormat = GetSingleOrderToServerForamt(closeOrderInfo, closeOrderInfoConfirmId);
            Dictionary<string, object> reverseOrderFormat = GetSingleOrderToServerForamt(reverseOrderInfo, reverseOrderInfoConfirmId);

            List<Dictionary<string,object>> reverseOrderFormatList = new List<Dictionary<string, object>>();
            reverseOrderFormatList.Add(reverseOrderFormat);

            List<Dictionary<string, object>> advancedOptions = new List<Dictionary<string, object>>();
            Dictionary<string, object> reverseAdvancedOptions = new Dictionary<string, object>();
            reverseAdvancedOptions.Add("RouteOrder", "OCO");
            reverseAdvancedOptions.Add("AdvancedOptions", reverseOrderFormatList);

            advancedOptions.Add(reverseAdvancedOptions);

            closeOrderFormat.Add("AdvancedOptions", advancedOptions);

            return closeOrderFormat;

        }
        /// <summary>
        /// Builds a single order and, when IsTakeProfitAndStopAreAllowed accepts it, attaches
        /// stop-loss and take-profit children as a BAO group. The children copy the account key,
        /// duration, GTD date, quantity, route and symbol from the parent. The stop loss is a
        /// StopMarket order at StopLossPrice, and the take profit is a Limit order at
        /// TakeProfitPrice. When both are used, the stop loss comes first in the list.
        /// </summary>
        public Dictionary<string, object> GetOrderToServerForamt(TradeStationOrderInfo orderInfo, string orderConfrimId = null)
        {
            Dictionary<string, object> orderFormat = GetSingleOrderToServerForamt(orderInfo, orderConfrimId);
            // The key is looked up a second time because GetSingleOrderToServerForamt does not
            // return it. Both lookups use the same account name.
            string accountKey = TradeStationService.Instance.Accounts.GetAccountInfo(orderInfo.AccountName).Key;

            List<Dictionary<string, object>> advancedOptions = new List<Dictionary<string, object>>();
            if (TradeStationService.Instance.IsTakeProfitAndStopAreAllowed(orderInfo))
            {
                if (orderInfo.UseStopLoss)
                {
                    Dictionary<string, object> stopLossFormat = new Dictionary<string, object>();
                    stopLossFormat.Add("AccountKey", accountKey);
                    stopLossFormat.Add("AssetType", "STOCK");
                    stopLossFormat.Add("Duration", TradeStationAddOrderDurationToServerFormat(orderInfo.Duration));

                    if (orderInfo.Duration == TradeStationAddOrderDuration.GoodTillDate_DAY || orderInfo.Duration == TradeStationAddOrderDuration.GoodTillDate_GTC)
                    {
                        stopLossFormat.Add("GTDDate", ConversionUtils.ToString(orderInfo.GTDDate, "yyyy-MM-dd"));
                    }

                    stopLossFormat.Add("OrderType", TradeStationAddOrderOrderTypeToServerFormat(TradeStationOrderType.StopMarket));
                    stopLossFormat.Add("Quantity", ConversionUtils.ToString(orderInfo.Quantity));
                    stopLossFormat.Add("Route", orderInfo.Route);
                    stopLossFormat.Add("Symbol", orderInfo.Symbol);
                    // Both children always use SELLTOCLOSE, whatever the parent's own trade action
                    // is.
                    stopLossFormat.Add("TradeAction", TradeStationAddOrderTradeActionToServerFormat(TradeStationOrderAction.SellToClose));
                    stopLossFormat.Add("StopPrice", ConversionUtils.ToString(orderInfo.StopLossPrice, "0.00"));
                    

                    advancedOptions.Add(stopLossFormat);
                }

                if (orderInfo.UseTakeProfit)
                {
                    // This dictionary holds the take-profit child, despite its variable name. It
                    // is a separate local from the stop-loss one, scoped to this block.
                    Dictionary<string, object> stopLossFormat = new Dictionary<string, object>();
                    stopLossFormat.Add("AccountKey", accountKey);
                    stopLossFormat.Add("AssetType", "STOCK");
                    stopLossFormat.Add("Duration", TradeStationAddOrderDurationToServerFormat(orderInfo.Duration));

                    if (orderInfo.Duration == TradeStationAddOrderDuration.GoodTillDate_DAY || orderInfo.Duration == TradeStationAddOrderDuration.GoodTillDate_GTC)
                    {
                        stopLossFormat.Add("GTDDate", ConversionUtils.ToString(orderInfo.GTDDate, "yyyy-MM-dd"));
                    }

                    stopLossFormat.Add("OrderType", TradeStationAddOrderOrderTypeToServerFormat(TradeStationOrderType.Limit));
                    stopLossFormat.Add("Quantity", ConversionUtils.ToString(orderInfo.Quantity));
                    stopLossFormat.Add("Route", orderInfo.Route);
                    stopLossFormat.Add("Symbol", orderInfo.Symbol);
                    stopLossFormat.Add("TradeAction", TradeStationAddOrderTradeActionToServerFormat(TradeStationOrderAction.SellToClose));
                    stopLossFormat.Add("LimitPrice", ConversionUtils.ToString(orderInfo.TakeProfitPrice, "0.00"));

                    advancedOptions.Add(stopLossFormat);
                }

            }

            // The group is added only when at least one child was built. Otherwise the order has
            // no AdvancedOptions key from this step. If the parent already holds a trailing-stop
            // AdvancedOptions key, this Add throws ArgumentException.
            if (advancedOptions.Count > 0)
            {
                List<Dictionary<string, object>> advanceOptionsFormatList = new List<Dictionary<string, object>>();
                Dictionary<string, object> advanceOptionsFormat = new Dictionary<string, object>();
                advanceOptionsFormat.Add("RouteOrder", "BAO");//brackets all or none
                advanceOptionsFormat.Add("AdvancedOptions", advancedOptions);

                advanceOptionsFormatList.Add(advanceOptionsFormat);

                orderFormat.Add("AdvancedOptions", advanceOptionsFormatList);
            }

            return orderFormat;
        }

        /// <summary>
        /// Maps a duration string to the enum by prefix, checking prefixes in a fixed order so the
        /// first match wins. StartsWith is case-sensitive, so "gtc" matches nothing. A null
        /// duration throws. An unrecognized prefix returns false with GTC and DateTime.MinValue in
        /// the out parameters. For example, "GTC" returns true with GTC, and "XYZ" returns false.
        /// </summary>
        public bool TryToParseDuration(string duration, out TradeStationAddOrderDuration durationType, out DateTime goodTillDate)
        {
            durationType = TradeStationAddOrderDuration.GTC;
            goodTillDate = DateTime.MinValue;
            //GTC, DAY, DYC, OPG, CLO, GCV, FOK, IOC, IOE, GTD, GDD, ATO, ATC
            if (duration.StartsWith("GTC"))
            {
                durationType = TradeStationAddOrderDuration.GTC;

                return true;
            }

            if (duration.StartsWith("DAY"))
            {
                durationType = TradeStationAddOrderDuration.DAY;

                return true;
            }

            if (duration.StartsWith("DYC"))
            {
                durationType = TradeStationAddOrderDuration.DayCanceled;

                return true;
            }

            if (duration.StartsWith("FOK"))
            {
                durationType = TradeStationAddOrderDuration.FOK;

                return true;
            }

            if (duration.StartsWith("GTD"))
            {
                durationType = TradeStationAddOrderDuration.GoodTillDate_GTC;

                // Drops the first six characters and parses the rest as the good-till date with
                // ConversionUtils.ParseToDateTime. A string shorter than six characters makes
                // Substring throw ArgumentOutOfRangeException.
                duration = duration.Substring(6);
                goodTillDate = ConversionUtils.ParseToDateTime(duration);

                return true;
            }

            if (duration.StartsWith("GDD"))
            {
                durationType = TradeStationAddOrderDuration.GoodTillDate_DAY;


                // Uses the same six-character strip and date parse as the GTD branch. The only
                // difference is that the result is tagged GoodTillDate_DAY.
                duration = duration.Substring(6);
                goodTillDate = ConversionUtils.ParseToDateTime(duration);

                return true;
            }

            if (duration.StartsWith("OPG"))
            {
                durationType = TradeStationAddOrderDuration.OPG;

                return true;
            }

            if (duration.StartsWith("CLO"))
            {
                durationType = TradeStationAddOrderDuration.CLO;

                return true;
            }

            if (duration.StartsWith("GCV"))
            {
                durationType = TradeStationAddOrderDuration.GCV;

                return true;
            }


            if (duration.StartsWith("IOC"))
            {
                durationType = TradeStationAddOrderDuration.IOC;

                return true;
            }

            if (duration.StartsWith("IOE"))
            {
                durationType = TradeStationAddOrderDuration.IOE;

                return true;
            }

            if (duration.StartsWith("ATO"))
            {
                durationType = TradeStationAddOrderDuration.ATO;

                return true;
            }

            if (duration.StartsWith("ATC"))
            {
                durationType = TradeStationAddOrderDuration.ATC;

                return true;
            }



            return false;
        }
        /// <summary>
        /// Translates the duration enum to the server's string. Values without a case, IOE, ATO and
        /// ATC among them, keep the initial "GTC". Casing differs between values: DAY is sent as
        /// "Day", while the other values are sent in the casing shown in each case.
        /// </summary>
        static string TradeStationAddOrderDurationToServerFormat(TradeStationAddOrderDuration addOrderDuration)
        {
            //Day, DayCanceled, Day+, DayCanceled+, GTC, FOK, IOC, GTD, GTD-DayExpiring, DYP, DYE, OPG, CLO, GCV
            string coverted = "GTC";

            switch (addOrderDuration)
            {
                case TradeStationAddOrderDuration.GTC:
                    coverted = "GTC";
                    break;

                case TradeStationAddOrderDuration.DAY:
                    coverted = "Day";
                    break;

                case TradeStationAddOrderDuration.DayCanceled:
                    coverted = "DayCanceled";
                    break;

                case TradeStationAddOrderDuration.FOK:
                    coverted = "FOK";
                    break;

                case TradeStationAddOrderDuration.GoodTillDate_GTC:
                    coverted = "GTD";//Good Til Date-Good Til Canceled Not All Exchanges Support GTD Orders And Restrictions May Apply Check With Your Exchanges
                    break;

                case TradeStationAddOrderDuration.GoodTillDate_DAY:
                    coverted = "GTD-DayExpiring";//Good Til Date DayExpiring Not All Exchanges Support GTD Orders And Restrictions May Apply Check With Your Exchanges
                    break;

                case TradeStationAddOrderDuration.OPG:
                    coverted = "OPG";
                    break;

                case TradeStationAddOrderDuration.CLO:
                    coverted = "CLO";
                    break;

                case TradeStationAddOrderDuration.GCV:
                    coverted = "GCV";
                    break;

                case TradeStationAddOrderDuration.IOC:
                    coverted = "IOC";
                    break;


            }

            return coverted;
        }
        /// <summary>
        /// Each of the four order types maps to its own name. The initial "Market" is returned for
        /// any value without a case.
        /// </summary>
        static string TradeStationAddOrderOrderTypeToServerFormat(TradeStationOrderType addOrderOrderType)
        {
            //Market - Market Order
            //Limit - Limit Order
            //StopMarket - Stop Market Order
            //StopLimit - Stop Limit Order
            string converted = "Market";
            switch (addOrderOrderType)
            {
                case TradeStationOrderType.Market:
                    converted = "Market";
                    break;

                case TradeStationOrderType.Limit:
                    converted = "Limit";
                    break;

                case TradeStationOrderType.StopMarket:
                    converted = "StopMarket";
                    break;

                case TradeStationOrderType.StopLimit:
                    converted = "StopLimit";
                    break;


            }

            return converted;
        }
        /// <summary>
        /// Only four actions have cases. Any other action keeps the initial "BUY". For example,
        /// SellToClose is sent as "SELLTOCLOSE".
        /// </summary>
        static string TradeStationAddOrderTradeActionToServerFormat(TradeStationOrderAction AddOrderTradeAction)
        {
            //Inserts the type of order transaction into a string BUY | COVER | SELL | SELLSHORT | BUYTOCOVER | BUYTOOPEN | SELLTOCLOSE | SELLTOOPEN
            string converted = "BUY";

            switch (AddOrderTradeAction)
            {
                case TradeStationOrderAction.Buy:
                    converted = "BUY";
                    break;

                case TradeStationOrderAction.BuyToOpen:
                    converted = "BUYTOOPEN";
                    break;

                case TradeStationOrderAction.SellToClose:
                    converted = "SELLTOCLOSE";
                    break;

                case TradeStationOrderAction.SellToOpen:
                    converted = "SELLTOOPEN";
                    break;


            }

            return converted;
        }

        public string ConvertUpdateOrderToServerForamt(TradeStationOrderInfo orderInfo)
        {
            Dictionary<string, object> orderFormat = new Dictionary<string, object>();

            if (orderInfo.OrderType == TradeStationOrderType.Limit || orderInfo.OrderType == TradeStationOrderType.StopLimit)
            {
                orderFormat.Add("LimitPrice", orderInfo.LimitPrice);
            }

            // StopPrice is sent for both stop types regardless of any trailing stop. This differs
            // from the submit path, which omits it for a trailing StopMarket order.
            if (orderInfo.OrderType == TradeStationOrderType.StopMarket || orderInfo.OrderType == TradeStationOrderType.StopLimit)
            {
                orderFormat.Add("StopPrice", orderInfo.StopPrice);
            }

            orderFormat.Add("OrderType", TradeStationAddOrderOrderTypeToServerFormat(orderInfo.OrderType));
            orderFormat.Add("Quantity", orderInfo.Quantity);
            orderFormat.Add("Symbol", orderInfo.Symbol);


            if (orderInfo.OrderType == TradeStationOrderType.StopMarket ||
                orderInfo.OrderType == TradeStationOrderType.StopLimit)
            {
                // Uses the same AdvancedOptions, TrailingStop, Amount-or-Percent nesting as the
                // submit builder. Here it is the only AdvancedOptions entry, so its Add cannot
                // clash.
                if (orderInfo.TrailingStopType != TradeStationTrailingStop.None)
                {
                    Dictionary<string, object> stopForamt = new Dictionary<string, object>();
                    Dictionary<string, object> trailingStopFormat = new Dictionary<string, object>();

                    if (orderInfo.TrailingStopType == TradeStationTrailingStop.Amount)
                    {
                        trailingStopFormat["Amount"] = orderInfo.TrailingStopAmount;
                    }
                    else
                    {
                        trailingStopFormat["Percent"] = orderInfo.TrailingStopPercent;
                    }

                    stopForamt["TrailingStop"] = trailingStopFormat;
                    orderFormat.Add("AdvancedOptions", stopForamt);

                }
            }

            return JsonConvert.SerializeObject(orderFormat, new JsonSerializerSettings()
            {
                StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
            });
        }
        /// <summary>
        /// Builds the update body for a take-profit order. LimitPrice comes from TakeProfitPrice,
        /// while OrderType comes from orderInfo.OrderType, so the info passed in must carry the
        /// take-profit order's own type. The result is serialized with non-ASCII characters
        /// escaped.
        /// </summary>
        public string ConvertUpdateTakeProfitOrderToServerForamt(TradeStationOrderInfo orderInfo)
        {

            Dictionary<string, object> orderFormat = new Dictionary<string, object>();

            orderFormat.Add("LimitPrice", orderInfo.TakeProfitPrice);
            orderFormat.Add("OrderType", TradeStationAddOrderOrderTypeToServerFormat(orderInfo.OrderType));
            orderFormat.Add("Quantity", orderInfo.Quantity);
            orderFormat.Add("Symbol", orderInfo.Symbol);

            return JsonConvert.SerializeObject(orderFormat, new JsonSerializerSettings()
            {
                StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
            });
        }
        /// <summary>
        /// Builds the update body for a stop-loss order. The order type is fixed to StopMarket and
        /// StopPrice comes from StopLossPrice, whatever orderInfo.OrderType holds. The result is
        /// serialized with non-ASCII characters escaped.
        /// </summary>
        public string ConvertUpdateStopLossOrderToServerForamt(TradeStationOrderInfo orderInfo)
        {

            Dictionary<string, object> orderFormat = new Dictionary<string, object>();

            orderFormat.Add("StopPrice", orderInfo.StopLossPrice);
            orderFormat.Add("OrderType", TradeStationAddOrderOrderTypeToServerFormat(TradeStationOrderType.StopMarket));
            orderFormat.Add("Quantity", orderInfo.Quantity);
            orderFormat.Add("Symbol", orderInfo.Symbol);

            return JsonConvert.SerializeObject(orderFormat, new JsonSerializerSettings()
            {
                StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
            });
        }


    }
}
