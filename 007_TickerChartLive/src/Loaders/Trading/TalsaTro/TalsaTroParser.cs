/*
 * Turns TalsaTro broker responses into the app's purchase power, portfolio, position, order,
 * cancel, order request and error records. Orders and holdings are tied to market data by building
 * the key "<symbol>.<market abbreviation>" from BrokersController.TraderAuthorizedMarketAbrv and
 * looking it up in MarketsInfoService. Purchase power entries are kept only for portfolios that
 * TalsaTroService already returns, so portfolios have to be loaded before purchase power yields
 * anything. Single-letter and two-letter broker codes are mapped to enums by small private
 * helpers, and order status also has a reverse mapping back to its code.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Loaders.Trading.TalsaTro.Responses;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Trading.TalsaTro
{
    /// <summary>
    /// Converts TalsaTro response objects into the app's trading records. Public parse methods log
    /// any exception and return null, so callers must treat null as a failed parse.
    /// </summary>
    public class TalsaTroParser
    {
        /// <summary>
        /// Builds a map from portfolio number to purchase power info. If AccountDetails is null,
        /// the foreach throws, the error is logged and the caller gets null rather than an empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, TalsaTroPurchasePowerInfo> ParsePurchasePowerResponse(TalsaTroPurchasePowerResponse response)
        {
            try
            {
                Dictionary<string, TalsaTroPurchasePowerInfo> result = new Dictionary<string, TalsaTroPurchasePowerInfo>();

                foreach (TalsaTroAccountDetailsResponse accountDetailResponse in response.AccountDetails)
                {
                    // Accounts for portfolios the service does not know are dropped. If this runs
                    // before the portfolio list is loaded, the result is an empty dictionary, not
                    // null.
                    if (TalsaTroService.Instance.GetPortfolio(accountDetailResponse.PortfolioNumber) != null)
                    {
                        TalsaTroPurchasePowerInfo purchasePowerInfo = new TalsaTroPurchasePowerInfo();

                        purchasePowerInfo.AccountNetworth = accountDetailResponse.AccountNetworth;
                        purchasePowerInfo.BlockedAmount = ConversionUtils.ToDouble(accountDetailResponse.BlockedAmount);
                        purchasePowerInfo.BuyingPower = ConversionUtils.ToDouble(accountDetailResponse.BuyingPower);
                        purchasePowerInfo.CashBalance = ConversionUtils.ToDouble(accountDetailResponse.CashBalance);
                        purchasePowerInfo.CashForWithdrawal = ConversionUtils.ToDouble(accountDetailResponse.CashForWithdrawal);
                        purchasePowerInfo.MarginLimit = accountDetailResponse.MarginLimit;
                        purchasePowerInfo.NetSecurityValue = accountDetailResponse.NetSecurityValue;
                        purchasePowerInfo.OverDraftLimit = accountDetailResponse.OverDraftLimit;
                        purchasePowerInfo.PendingWIthdrawal = accountDetailResponse.PendingWIthdrawal;
                        purchasePowerInfo.PortfolidNumber = accountDetailResponse.PortfolioNumber;
                        // The currency does not come from the response. Every account is labelled
                        // with the Saudi market currency constants, whatever the portfolio itself
                        // reports.
                        purchasePowerInfo.AccountCurrency = Constants.SAUDI_MARKET_CURRENCY_SHORT_NAME;
                        purchasePowerInfo.AccountCurrencyDescription = Constants.SAUDI_MARKET_CURRENCY_LONG_NAME;
                        purchasePowerInfo.UnSettledSales = ConversionUtils.ToDouble(accountDetailResponse.UnSettledSales);

                        // Dictionary.Add throws on a repeated portfolio number. The catch below
                        // then discards every account, and the method returns null for the whole
                        // response.
                        result.Add(purchasePowerInfo.PortfolidNumber, purchasePowerInfo);
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            // Reached only through the catch, so null here always means the parse failed.
            return null;
        }

        /// <summary>
        /// Every portfolio entry goes into Portfolios, with or without holdings. Holdings from all
        /// portfolios are flattened into one Positions list, and each position carries its own
        /// portfolio number so it can be grouped again.
        /// </summary>
        public TalsaTroPortfoliosResult ParsePortfoliosResponse(TalsaTroPortfoliosResponse response)
        {
            try
            {
                TalsaTroPortfoliosResult result = new TalsaTroPortfoliosResult();

                foreach (TalsaTroPortfolioPositionsDetailsResponse portfolioResponse in response.PortfolioDetails)
                {
                    TalsaTroPortfolioInfo portfolioInfo = new TalsaTroPortfolioInfo();
                    portfolioInfo.CustomerNumber = portfolioResponse.CustomerNumber;
                    portfolioInfo.PortfolioNumber = portfolioResponse.PortfolioNumber;
                    portfolioInfo.PortfolioName = portfolioResponse.PortfolioName;
                    portfolioInfo.AccountCurrency = portfolioResponse.PortfolioCurrency;
                    portfolioInfo.AccountCurrencyDiscription = portfolioResponse.PortfolioCurrencyDescription;
                    portfolioInfo.AccountType = portfolioResponse.PortfolioAccountType;
                    portfolioInfo.AccountStatus = portfolioResponse.PortfolioStatus;
                    portfolioInfo.AccountStatusDescription = portfolioResponse.PortfolioStatusDescription;

                    result.Portfolios.Add(portfolioInfo);

                    foreach (TalsaTroPortfolioPositionsHoldingsResponse portfolioPositionsResponse in portfolioResponse.HoldingDetails)
                    {
                        // The lookup key is "<broker symbol>.<authorised market abbreviation>", the
                        // form the market service keys companies by. Holdings whose key is not found
                        // in the market info are silently left out of Positions.
                        string symbol = string.Format("{0}.{1}", portfolioPositionsResponse.Symbol, BrokersController.TraderAuthorizedMarketAbrv);

                        // A holding whose key has no company record is skipped. Its portfolio is
                        // still listed, but its cost and quantity are absent from Positions.
                        CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                        if (company != null)
                        {
                            TalsaTroPositionInfo positionInfo = new TalsaTroPositionInfo();

                            // The symbol comes from the company record rather than the raw
                            // response, so positions use the same key form as the market data.
                            positionInfo.Symbol = company.Symbol;
                            positionInfo.AverageCostPrice = ConversionUtils.ToDouble(portfolioPositionsResponse.BuyAveragePrice);
                            positionInfo.PortfolioNumber = portfolioResponse.PortfolioNumber;
                            positionInfo.Quantity = ConversionUtils.ToInt(portfolioPositionsResponse.Quantity);
                            // Cost value is the quantity times the average buy price. For example,
                            // 150 shares at 32.40 gives 4860. The quantity is first converted to
                            // an int, so a fractional quantity is cut before the multiplication.
                            positionInfo.CostValue = positionInfo.Quantity * ConversionUtils.ToDouble(portfolioPositionsResponse.BuyAveragePrice);
                            // Unsettled buy and sell quantities are copied separately. They are
                            // not netted against Quantity.
                            positionInfo.UnSettledBuyQuantity = ConversionUtils.ToInt(portfolioPositionsResponse.UnSettledBuy);
                            positionInfo.UnSettledSellQuantity = ConversionUtils.ToInt(portfolioPositionsResponse.UnSettledSell);

                            result.Positions.Add(positionInfo);
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return null;
        }

        /// <summary>
        /// Keeps the orders that ParseOrderResponse accepts, in response order. ParseOrderResponse
        /// has no catch of its own, so a single malformed field in one order throws out to the
        /// catch here and discards the whole search result.
        /// </summary>
        public TalsaTroOrdersSearchResultInfo ParseSearchOrdersResponse(TalsaTroOrdersResponse response)
        {
            try
            {
                TalsaTroOrdersSearchResultInfo result = new TalsaTroOrdersSearchResultInfo();

                foreach (TalsaTroOrderResponse orderResponse in response.Orders)
                {
                    TalsaTroOrderInfo orderInfo = ParseOrderResponse(orderResponse);
                    if (orderInfo != null)
                    {
                        result.Orders.Add(orderInfo);
                    }
                }

                // LastItem is copied unchanged from the response after the loop, whether or not
                // any orders were skipped.
                result.LastItem = response.LastItem;

                return result;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return null;
        }

        /// <summary>
        /// Returns null in two cases: the symbol has no company record, or the time parameter code
        /// is not recognised (that failure is logged in TryParseOrderTimeParameterType). Any other
        /// bad input throws to the caller.
        /// </summary>
        private TalsaTroOrderInfo ParseOrderResponse(TalsaTroOrderResponse orderResponse)
        {
            // Same key format as the portfolio holdings: "<broker symbol>.<authorised market
            // abbreviation>". A null return here means the order is skipped by the caller.
            string symbol = string.Format("{0}.{1}", orderResponse.Symbol, BrokersController.TraderAuthorizedMarketAbrv);

            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (company == null)
            {
                return null;
            }

            TalsaTroOrderInfo orderInfo = new TalsaTroOrderInfo();

            orderInfo.PortfolioNumber = orderResponse.PortfolioNumber;
            orderInfo.ExchangeReferenceNumber = orderResponse.ExchangeOrderReferenceNumber;
            // Every date in this class is parsed with the exact pattern yyyy-MM-dd through
            // ConversionUtils.ParseExactToDateTime.
            orderInfo.OrderDate = ConversionUtils.ParseExactToDateTime(orderResponse.OrderDate, "yyyy-MM-dd");
            // "I" maps to BUY. Any other value, including null or an unexpected code, falls
            // through to SELL.
            orderInfo.Side = ParseOrderSideResponse(orderResponse.OrderSide);
            orderInfo.Symbol = company.Symbol;
            // "L" maps to LIMIT. Anything else, null included, is treated as MARKET.
            orderInfo.PriceType = ParseOrderPriceTypeResponse(orderResponse.OrderType);

            TalsaTroTimeParameterType timeParameterType;
            // The company lookup has already succeeded at this point, but an unknown time code
            // still drops the order from the search results.
            if (!TryParseOrderTimeParameterType(orderResponse.OrderTimeParameterType, out timeParameterType))
            {
                return null;
            }

            orderInfo.TimeParameterType = timeParameterType;

            // The expiry is optional. A null or empty string leaves ExpiredDate at whatever
            // default TalsaTroOrderInfo gives it.
            if (!string.IsNullOrEmpty(orderResponse.OrderExpiryDate))
            {
                orderInfo.ExpiredDate = ConversionUtils.ParseExactToDateTime(orderResponse.OrderExpiryDate, "yyyy-MM-dd");
            }

            orderInfo.ExecutionInst = orderResponse.ExecutionInst;
            orderInfo.OrderOption = orderResponse.OrderOption;
            // The raw status code is kept next to the mapped enum, so a code that ParseOrderStatus
            // turns into Unknown can still be shown or compared.
            orderInfo.OriginalStatus = orderResponse.OrderStatus;
            orderInfo.Status = ParseOrderStatus(orderResponse.OrderStatus);

            orderInfo.OrderRefrenceNumber = orderResponse.OrderReferenceNumber;
            orderInfo.CustomerNumber = orderResponse.CustomerNumber;
            // ExchangeOrderNumber and ExchangeReferenceNumber both receive the same response
            // field.
            orderInfo.ExchangeOrderNumber = orderResponse.ExchangeOrderReferenceNumber;
            orderInfo.Quantity = orderResponse.Quantity;
            orderInfo.Price = orderResponse.Price;
            orderInfo.MinimumQuantity = orderResponse.MinimumQuantity;
            orderInfo.DisclosedQuantity = orderResponse.DisclosedQuantity;
            orderInfo.TotalValue = orderResponse.TotalValue;
            orderInfo.Commission = orderResponse.Commission;
            orderInfo.NetOrderValue = orderResponse.NetOrderValue;
            orderInfo.FillQuantity = orderResponse.FillQuantity;
            orderInfo.PendingQuantity = orderResponse.PendingQuantity;
            orderInfo.AveragePrice = orderResponse.AveragePrice;
            orderInfo.OrderStatusDescription = orderResponse.OrderStatusDescription;
            // Each permission flag is true only for an exact "Y". Lowercase "y", "N", an empty
            // string or null all give false.
            orderInfo.IsChangeAllowed = orderResponse.IsChangeAllowed == "Y";
            orderInfo.IsCancelAllowed = orderResponse.IsCancelAllowed == "Y";
            orderInfo.IsDeleteAllowed = orderResponse.IsDeleteAllowed == "Y";
            orderInfo.OrderChannel = orderResponse.OrderChannel;
            orderInfo.OrderSubChannel = orderResponse.OrderSubChannel;
            orderInfo.Exchange = orderResponse.Exchange;
            orderInfo.ExchangeDescription = orderResponse.ExchangeDescription;
            orderInfo.Broker = orderResponse.Broker;
            orderInfo.LastUpdate = ConversionUtils.ParseExactToDateTime(orderResponse.LastUpdate, "yyyy-MM-dd");
            orderInfo.ExchangeRate = orderResponse.ExchangeRate;
            orderInfo.TransationCurrency = orderResponse.TransationCurrency;
            orderInfo.SettlementCurrency = orderResponse.SettlementCurrency;
            orderInfo.SubMarket = orderResponse.SubMarket;
            orderInfo.RejectedReason = orderResponse.RejectedReason;
            orderInfo.VATSourceAmount = orderResponse.VATSourceAmount;
            orderInfo.VATAmount = orderResponse.VATAmount;
            orderInfo.VATPercentage = orderResponse.VATPercentage;
            orderInfo.VATText = orderResponse.VATText;
            // A null ExecutionDetails list makes the helper's foreach throw, which ends up in
            // ParseSearchOrdersResponse's catch.
            orderInfo.ExecutionDetails = ParseTalsaTroOrderExecutionDetailsResponses(orderResponse.ExecutionDetails);

            return orderInfo;
        }

        /// <summary>
        /// Only the first element of OrdersDetails is read, and any further entries are ignored. An
        /// empty or null list throws, is logged, and gives null.
        /// </summary>
        public TalsaTroOrderDetailsInfo ParseOrderDetailsResponse(TalsaTroFullOrderDetailsResponse response)
        {
            try
            {
                TalsaTroOrderDetailsResponse orderResponse = response.OrdersDetails[0];

                TalsaTroOrderDetailsInfo orderInfo = new TalsaTroOrderDetailsInfo();

                orderInfo.OrderRefrenceNumber = orderResponse.OrderRefrenceNumber;
                orderInfo.CustomerNumber = orderResponse.CustomerNumber;
                orderInfo.PortfolioNumber = orderResponse.PortfolioNumber;
                orderInfo.ExchangeOrderNumber = orderResponse.ExchangeOrderNumber;
                orderInfo.OrderDate = ConversionUtils.ParseExactToDateTime(orderResponse.OrderDate, "yyyy-MM-dd");
                orderInfo.Side = ParseOrderSideResponse(orderResponse.Side);
                // Unlike the search path, this symbol gets no company lookup, so an order for an
                // unknown symbol is still returned with the suffixed symbol (the key form of the
                // search path, which the details dialog looks the company up by).
                orderInfo.Symbol = orderResponse.Symbol + "." + BrokersController.TraderAuthorizedMarketAbrv;
                orderInfo.Quantity = orderResponse.Quantity;
                orderInfo.PriceType = ParseOrderPriceTypeResponse(orderResponse.PriceType);
                orderInfo.Price = orderResponse.Price;

                TalsaTroTimeParameterType timeParameterType;
                // Unlike the search path, an unknown time code here makes the whole details call
                // return null rather than skipping one order.
                if (!TryParseOrderTimeParameterType(orderResponse.TimeParameterType, out timeParameterType))
                {
                    return null;
                }

                orderInfo.TimeParameterType = timeParameterType;

                if (!string.IsNullOrEmpty(orderResponse.ExpiredDate))
                {
                    orderInfo.ExpiredDate = ConversionUtils.ParseExactToDateTime(orderResponse.ExpiredDate, "yyyy-MM-dd");
                }

                orderInfo.ExecutionInst = orderResponse.ExecutionInst;
                orderInfo.MinimumQuantity = orderResponse.MinimumQuantity;
                orderInfo.DisclosedQuantity = orderResponse.DisclosedQuantity;
                orderInfo.OrderOption = orderResponse.OrderOption;
                orderInfo.TotalValue = orderResponse.TotalValue;
                orderInfo.Commission = orderResponse.Commission;
                orderInfo.NetOrderValue = orderResponse.NetOrderValue;
                orderInfo.FillQuantity = orderResponse.FillQuantity;
                orderInfo.PendingQuantity = orderResponse.PendingQuantity;
                orderInfo.AveragePrice = orderResponse.AveragePrice;
                // This path stores only the mapped status. No raw code is kept, so an unrecognised
                // status reaches the caller as Unknown.
                orderInfo.Status = ParseOrderStatus(orderResponse.Status);
                orderInfo.OrderStatusDescription = orderResponse.OrderStatusDescription;
                orderInfo.IsChangeAllowed = orderResponse.IsChangeAllowed == "Y";
                orderInfo.IsCancelAllowed = orderResponse.IsCancelAllowed == "Y";
                orderInfo.IsDeleteAllowed = orderResponse.IsDeleteAllowed == "Y";
                orderInfo.OrderChannel = orderResponse.OrderChannel;
                orderInfo.OrderSubChannel = orderResponse.OrderSubChannel;
                orderInfo.Exchange = orderResponse.Exchange;
                orderInfo.ExchangeDescription = orderResponse.ExchangeDescription;
                orderInfo.Broker = orderResponse.Broker;
                orderInfo.LastUpdate = ConversionUtils.ParseExactToDateTime(orderResponse.LastUpdate, "yyyy-MM-dd");
                orderInfo.ExchangeRate = orderResponse.ExchangeRate;
                orderInfo.TransationCurrency = orderResponse.TransationCurrency;
                orderInfo.SettlementCurrency = orderResponse.SettlementCurrency;
                orderInfo.SubMarket = orderResponse.SubMarket;
                orderInfo.RejectedReason = orderResponse.RejectedReason;
                orderInfo.VATSourceAmount = orderResponse.VATSourceAmount;
                orderInfo.VATAmount = orderResponse.VATAmount;
                orderInfo.VATPercentage = orderResponse.VATPercentage;
                orderInfo.VATText = orderResponse.VATText;
                // Execution rows are parsed by the same helper as the search path, so a null list
                // throws here and is caught below.
                orderInfo.ExecutionDetails = ParseTalsaTroOrderExecutionDetailsResponses(orderResponse.ExecutionDetails);

                return orderInfo;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return null;
        }

        /// <summary>
        /// Copies the three identifiers from the cancel reply. The catch can only be reached if the
        /// response itself is null.
        /// </summary>
        public TalsaTroCancelOrderResponseInfo PraseCancelOrderResponse(TalsaTroCancelOrderResponse response)
        {
            try
            {
                TalsaTroCancelOrderResponseInfo cancelResponseInfo = new TalsaTroCancelOrderResponseInfo();

                cancelResponseInfo.CustomNumber = response.CustomNumber;
                cancelResponseInfo.OrderRefrenceNumber = response.OrderRefrenceNumber;
                cancelResponseInfo.PortfolioNumber = response.PortfolioNumber;

                return cancelResponseInfo;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return null;
        }

        /// <summary>
        /// Checks only for the buy code "I", so any other string is a sell.
        /// </summary>
        private TalsaTroOrderSide ParseOrderSideResponse(string orderSide)
        {
            if (orderSide == "I")
            {
                return TalsaTroOrderSide.BUY;
            }

            return TalsaTroOrderSide.SELL;
        }

        /// <summary>
        /// Checks only for the limit code "L", so any other string is a market order.
        /// </summary>
        private TalsaTroOrderPriceType ParseOrderPriceTypeResponse(string priceType)
        {
            if (priceType == "L")
            {
                return TalsaTroOrderPriceType.LIMIT;
            }

            return TalsaTroOrderPriceType.MARKET;
        }

        /// <summary>
        /// The out value is set to DAY before the switch so that it is assigned on every path. A
        /// caller that ignores the false return therefore sees DAY.
        /// </summary>
        private bool TryParseOrderTimeParameterType(string timeParameterType, out TalsaTroTimeParameterType timeParameter)
        {
            timeParameter = TalsaTroTimeParameterType.DAY;

            try
            {
                // Matching is case-sensitive and exact. "d", " D" or null all take the default
                // branch.
                switch (timeParameterType)
                {
                    case "D":
                        timeParameter = TalsaTroTimeParameterType.DAY;
                        return true;
                    case "O":
                        timeParameter = TalsaTroTimeParameterType.OPENING;
                        return true;
                    case "G":
                        timeParameter = TalsaTroTimeParameterType.GOOD_TIL_DATE;
                        return true;
                    case "C":
                        timeParameter = TalsaTroTimeParameterType.GOOD_TIL_CANCELLED;
                        return true;
                    case "N":
                        timeParameter = TalsaTroTimeParameterType.UNTIL_NEXT_AUCTION;
                        return true;
                    case "F":
                        timeParameter = TalsaTroTimeParameterType.UNTIL_FULL_FILLED;
                        return true;
                    default:
                        // The exception is thrown only to be logged by the catch below, which
                        // turns it into a false return with the code included in the log message.
                        throw new Exception($"Error parsing TalsaTro order time parameter, invalid Time parameter type [{timeParameterType}]");
                }
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return false;
        }

        /// <summary>
        /// Maps the broker status codes to the enum. All codes are two letters except "FILLED". Any
        /// code not listed, null included, becomes Unknown and produces no log entry.
        /// </summary>
        private TalsaTroOrderStatus ParseOrderStatus(string status)
        {
            switch (status)
            {
                case "IN":
                    return TalsaTroOrderStatus.IN_QUEU;
                case "CN":
                    return TalsaTroOrderStatus.CANCELED;
                case "PA":
                    return TalsaTroOrderStatus.PartiallyFilled;
                case "RP":
                    return TalsaTroOrderStatus.REPLACED;
                case "ST":
                    return TalsaTroOrderStatus.STOPPED;
                case "RJ":
                    return TalsaTroOrderStatus.Rejected;
                case "SU":
                    return TalsaTroOrderStatus.Suspended;
                case "PD":
                    return TalsaTroOrderStatus.PENDING_CANCELED;
                case "OH":
                    return TalsaTroOrderStatus.ON_HOLD;
                case "WA":
                    return TalsaTroOrderStatus.VALIDATED_WAITING_FOR_APPROVAL;
                case "EX":
                    return TalsaTroOrderStatus.Expired;
                case "FILLED":
                    return TalsaTroOrderStatus.Filled;
                default:
                    return TalsaTroOrderStatus.Unknown;
            }
        }

        /// <summary>
        /// Reverse of ParseOrderStatus for every listed status. For example, "PA" maps to
        /// PartiallyFilled and back to "PA". An unknown code such as "XX" comes back as an empty
        /// string, because Unknown hits the default branch.
        /// </summary>
        public string ParseOrderStatusToString(TalsaTroOrderStatus status)
        {
            switch (status)
            {
                case TalsaTroOrderStatus.IN_QUEU:
                    return "IN";
                case TalsaTroOrderStatus.CANCELED:
                    return "CN";
                case TalsaTroOrderStatus.PartiallyFilled:
                    return "PA";
                case TalsaTroOrderStatus.REPLACED:
                    return "RP";
                case TalsaTroOrderStatus.STOPPED:
                    return "ST";
                case TalsaTroOrderStatus.Rejected:
                    return "RJ";
                case TalsaTroOrderStatus.Suspended:
                    return "SU";
                case TalsaTroOrderStatus.PENDING_CANCELED:
                    return "PD";
                case TalsaTroOrderStatus.ON_HOLD:
                    return "OH";
                case TalsaTroOrderStatus.VALIDATED_WAITING_FOR_APPROVAL:
                    return "WA";
                case TalsaTroOrderStatus.Expired:
                    return "EX";
                case TalsaTroOrderStatus.Filled:
                    return "FILLED";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps execution rows one to one and keeps their order. An empty input gives an empty
        /// list, but null throws.
        /// </summary>
        private List<TalsaTroOrderExecutionDetails> ParseTalsaTroOrderExecutionDetailsResponses(List<TalsaTroOrderExecutionDetailsResponse> responses)
        {
            List<TalsaTroOrderExecutionDetails> detailsList = new List<TalsaTroOrderExecutionDetails>();

            foreach (TalsaTroOrderExecutionDetailsResponse response in responses)
            {
                detailsList.Add(ParseTalsaTroOrderExecutionDetailsResponse(response));
            }

            return detailsList;
        }

        private TalsaTroOrderExecutionDetails ParseTalsaTroOrderExecutionDetailsResponse(TalsaTroOrderExecutionDetailsResponse response)
        {
            TalsaTroOrderExecutionDetails details = new TalsaTroOrderExecutionDetails();

            details.ExecutionVolume = response.ExecutionVolume;
            details.ExectionPrice = response.ExectionPrice;
            details.Commission = response.Commission;
            // The execution time and the settlement date are both read with the date-only pattern
            // used elsewhere in this class.
            details.ExecutionDateTime = ConversionUtils.ParseExactToDateTime(response.ExecutionDateTime, "yyyy-MM-dd");
            details.VATSourceAmount = response.VATSourceAmount;
            details.VATAmount = response.VATAmount;
            details.VATPercentage = response.VATPercentage;
            details.VATText = response.VATText;
            details.SettlementDate = ConversionUtils.ParseExactToDateTime(response.SettlementDate, "yyyy-MM-dd");

            return details;
        }

        /// <summary>
        /// Copies the identifiers of the order that was just placed. As with cancel, the catch is
        /// reached only when the response is null.
        /// </summary>
        public TalsaTroOrderRequestResult ParseOrderRequestResponse(TalsaTroOrderRequestResponse response)
        {
            try
            {
                TalsaTroOrderRequestResult orderRequestResult = new TalsaTroOrderRequestResult();
                orderRequestResult.CustomerNumber = response.CustomerNumber;
                orderRequestResult.PortfolioNumber = response.PortfolioNumber;
                orderRequestResult.OrderRefrenceNumber = response.OrderRefrenceNumber;

                return orderRequestResult;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return null;
        }

        /// <summary>
        /// Static, with no try/catch, so a null response or null ErrorData throws straight to the
        /// caller instead of being logged. Only the RcMessage text is carried over into the error
        /// info.
        /// </summary>
        public static TalsaTroErrorInfo ParseErrorResponse(TalsaTroErrorResponse response)
        {
            TalsaTroErrorInfo errorInfo = new TalsaTroErrorInfo();
            errorInfo.ErrorMessage = response.ErrorData.RcMessage;

            return errorInfo;
        }
    }
}
