/*
 * Turns deserialized CYVIVEL broker responses into the Info objects used by the trading services:
 * login and verify results, encryption keys, portfolios, holdings, balances, orders, order
 * details, order validation and errors. Each public Parse method takes one response object and
 * builds a fresh result. Order-shaped responses all follow one sequence: resolve the symbol
 * against the market list, copy the fields, then decode the numeric codes through shared private
 * helpers for status, price type, sign, time parameter and dates. The class has no fields of its
 * own, but login and verify parsing write an expiry flag on the CYVIVELService singleton, and many
 * methods read the market list and the authorized market abbreviation. Unusable input is handled
 * two ways: an order is dropped as null when its symbol or price type cannot be used, while an
 * unknown status, sign or time code throws out of the whole call.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL
{
    /// <summary>
    /// Holds no state between calls apart from the shared singletons it reads and writes, so one
    /// instance can parse any number of responses. ParseErrorResponse is static and needs no
    /// instance.
    /// </summary>
    public class CYVIVELParser
    {
        /// <summary>
        /// Wraps only the error description of a failed login; no other field of the login response
        /// is carried over.
        /// </summary>
        public CYVIVELInvalidResponse ParseInvalidLoginResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELLoginResponse loginResponse)
        {
            CYVIVELInvalidResponse invalidResponse = new CYVIVELInvalidResponse();
            invalidResponse.MessageDescription = loginResponse.ErrorMessageDescription;
            return invalidResponse;
        }

        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELLoginInfo ParseLoginResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELLoginResponse loginResponse)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELLoginInfo loginInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELLoginInfo();
            // A nonzero return code sets IsSuccess here: ReturnCode 0 gives false, and any other
            // value gives true. The raw code is copied on the next line so callers can still
            // inspect the exact value.
            loginInfo.IsSuccess = (loginResponse.ReturnCode != 0);
            loginInfo.ReturnCode = loginResponse.ReturnCode;
            loginInfo.ErrorMessageDescription = loginResponse.ErrorMessageDescription;
            // The second-step flag from the response is copied as is; this method does not act on
            // it.
            loginInfo.NeedTheVerifyStep = loginResponse.ExecuteSecondStep;
            // Starts as null so that an absent or empty expiry string yields no date rather than a
            // default DateTime.
            loginInfo.TILAExpirationDate = (System.DateTime?)null;
            if (!string.IsNullOrEmpty(loginResponse.TILAExpirationDate))
            {
                // The expiry text must be eight digits in yyyyMMdd form, year then month then day.
                // What happens on text in any other shape depends on ConversionUtils.
                loginInfo.TILAExpirationDate = global::Common.ConversionUtils.ParseExactToDateTime(loginResponse.TILAExpirationDate, "yyyyMMdd");
                // Side effect on shared state: the service singleton's IsTILAExpired flag is set
                // by comparing the session's current server date, truncated to midnight, with the
                // parsed expiry. Because the test is strictly greater, the flag stays false on the
                // expiry day itself and turns true from the following day. When the expiry string
                // is empty this line is skipped, and the flag keeps whatever value it held before.
                TickerChartLive.Services.Trading.CYVIVEL.CYVIVELService.Instance.IsTILAExpired = (TickerChartLive.Services.AuthorizationSession.AuthorizationSessionService.Instance.CurrentServerDate.Date > loginInfo.TILAExpirationDate);
            }
            return loginInfo;
        }

        /// <summary>
        /// Reads the expiry from the PagLoginOK part of the verify response, which must be present;
        /// accessing it when it is null throws.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELVerifyInfo ParseVerifyResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELVerifyResponse verifyResponse)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELVerifyInfo verifyInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELVerifyInfo();
            verifyInfo.TILAExpirationDate = (System.DateTime?)null;
            if (!string.IsNullOrEmpty(verifyResponse.PagLoginOK.TILAExpirationDate))
            {
                verifyInfo.TILAExpirationDate = global::Common.ConversionUtils.ParseExactToDateTime(verifyResponse.PagLoginOK.TILAExpirationDate, "yyyyMMdd");
                // Uses the same expiry rule and the same singleton side effect as
                // ParseLoginResponse, so whichever of the two runs last decides IsTILAExpired.
                TickerChartLive.Services.Trading.CYVIVEL.CYVIVELService.Instance.IsTILAExpired = (TickerChartLive.Services.AuthorizationSession.AuthorizationSessionService.Instance.CurrentServerDate.Date > verifyInfo.TILAExpirationDate);
            }
            return verifyInfo;
        }

        /// <summary>
        /// Mirror of ParseInvalidLoginResponse for the verify step: only the error description is
        /// kept.
        /// </summary>
        public CYVIVELInvalidResponse ParseInvalidVerifyResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELVerifyResponse verifyResponse)
        {
            CYVIVELInvalidResponse invalidResponse = new CYVIVELInvalidResponse();
            invalidResponse.MessageDescription = verifyResponse.ErrorMessageDescription;
            return invalidResponse;
        }

        /// <summary>
        /// String overload for raw response values. A null flag returns null instead of a key info
        /// object. Any non-null text, including an empty string, is converted by
        /// ConversionUtils.ToBoolean and passed on to the bool overload.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEncryptionKeyInfo ParseEncryptionKeyResponse(string enablePasswordEncryption, string exponent, string modulus)
        {
            if (enablePasswordEncryption == null)
            {
                return null;
            }
            return ParseEncryptionKeyResponse(global::Common.ConversionUtils.ToBoolean(enablePasswordEncryption), exponent, modulus);
        }

        /// <summary>
        /// Copies the flag and the RSA exponent and modulus strings unchanged. It does not check
        /// that the key parts are present, even when encryption is enabled.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEncryptionKeyInfo ParseEncryptionKeyResponse(bool enablePasswordEncryption, string exponent, string modulus)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEncryptionKeyInfo encryptionKeyInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEncryptionKeyInfo();
            encryptionKeyInfo.EnablePasswordEncryption = enablePasswordEncryption;
            encryptionKeyInfo.RSA_PublicKeyExponent = exponent;
            encryptionKeyInfo.RSA_PublicKeyModulus = modulus;
            return encryptionKeyInfo;
        }

        /// <summary>
        /// Builds one CYVIVELPortfolioInfo per security account, in response order, skipping
        /// deprecated accounts. An empty account list yields an empty list, but
        /// SecurityAccountsList itself must not be null.
        /// </summary>
        public System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPortfolioInfo> ParseGetPortfoliosResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELGetPortfoliosResponse response)
        {
            System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPortfolioInfo> result = new System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPortfolioInfo>();
            foreach (var security in response.SecurityAccountsList)
            {
                // ignore deprecated portoflios
                if (security.SecurityAccountStatus == CYVIVELConstants.CYVIVELSecurityAccountStatusDeprecatedValue)
                {
                    continue;
                }

                // create new portfolio
                TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPortfolioInfo portfolioInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPortfolioInfo();
                // Field names differ between the two sides. The customer identification code
                // becomes GBSCustomerCode and the CSD code is used as the portfolio name. The
                // security account code becomes PortfolioId, matching the PortfolioId that
                // holdings and orders in this class take from their own SecurityAccountCode.
                portfolioInfo.GBSCustomerCode = security.CustomerIdentificationCode;
                portfolioInfo.EmailAddress = security.EmailAddress;
                portfolioInfo.PortfolioId = security.SecurityAccountCode;
                portfolioInfo.PortfolioName = security.CSDCode;
                portfolioInfo.SecurityAccountBranchCode = security.SecurityAccountBranchCode;

                // cyvivel response has this waird array of security sub accounts and cash accounts, but it seems that there will be always just one SST and one CA per SA, so we will get the first ones only
                TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELSecuritySubAccountResponse mainSecuritySubAccountResponse = security.SecuritySubAccountResponse[0];
                TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELCashAccountResponse mainCashAccountResponse = mainSecuritySubAccountResponse.CashAccountsList[0];

                // fill the portfolio with its unique account numbers and their currency
                portfolioInfo.SecuritySubAccountCode = mainSecuritySubAccountResponse.SecuritySubAccountCode;

                portfolioInfo.CashAccountCode = mainCashAccountResponse.CashAccountCode;
                portfolioInfo.CashAccountBranchCode = mainCashAccountResponse.CashAccountBranchCode;
                // The Currency object on the first cash account must be non-null, because both its
                // code and its description are read without a check.
                portfolioInfo.CurrencyCode = mainCashAccountResponse.Currency.CurrencyCode;
                portfolioInfo.CurrencyDescription = mainCashAccountResponse.Currency.CurrencyDescription;

                // Maps the wire status to the enum. A status matching none of the four constants
                // leaves SecurityAccountStatus at the new object's default, and the portfolio is
                // still added. The deprecated value never reaches this switch because of the
                // earlier continue.
                switch (security.SecurityAccountStatus)
                {
                   case CYVIVELConstants.CYVIVELSecurityAccountStatusActiveValue:
                    portfolioInfo.SecurityAccountStatus = TickerChartLive_Properties.CYVIVELSecurityAccountStatus.Active;
                        break;
                    case CYVIVELConstants.CYVIVELSecurityAccountStatusSuspendedValue:
                        portfolioInfo.SecurityAccountStatus = TickerChartLive_Properties.CYVIVELSecurityAccountStatus.Suspended;
                        break;
                    case CYVIVELConstants.CYVIVELSecurityAccountStatusClosedValue:
                        portfolioInfo.SecurityAccountStatus = TickerChartLive_Properties.CYVIVELSecurityAccountStatus.Closed;
                        break;
                    case CYVIVELConstants.CYVIVELSecurityAccountStatusBlockedValue:
                        portfolioInfo.SecurityAccountStatus = TickerChartLive_Properties.CYVIVELSecurityAccountStatus.Blocked;
                        break;
                }

                result.Add(portfolioInfo);
            }

            return result;
        }

        /// <summary>
        /// Flattens every position of every holding into one dictionary keyed by the resolved
        /// market symbol. Keys must be unique: a second position that resolves to a symbol already
        /// added, such as the same security held under another account, makes Dictionary.Add throw
        /// and ends the call.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPositionInfo> ParseGetPortfolioHoldingsResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELGetPortfolioHoldingsResponse response)
        {
            System.Collections.Generic.Dictionary<string, TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPositionInfo> result = new System.Collections.Generic.Dictionary<string, TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPositionInfo>();
            // Holdings and each Positions collection must be non-null. An empty holdings list
            // gives an empty dictionary.
            foreach (var security in response.Holdings)
            {
                foreach (var position in security.Positions)
                {
                    // The lookup key is the security code, then the SECURITY_CODE_TO_SYMBOL_CHAR
                    // resource, then the trader's authorized market abbreviation. With code ABC,
                    // separator '.' and abbreviation XYZ it would read ABC.XYZ. The order parsers
                    // below build the key the same way.
                    string symbol = position.Security.SecurityCode + Properties.Resources.SECURITY_CODE_TO_SYMBOL_CHAR + Services.Trading.BrokersController.TraderAuthorizedMarketAbrv;
                    global::Common.Market.CompanyRowInfo cri = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
                    // Positions whose symbol is not in the market list are dropped silently, so
                    // the dictionary can hold fewer entries than the response has positions.
                    if (cri == null)
                    {
                        continue;
                    }

                    TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPositionInfo positionInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELPositionInfo();
                    // The key and Symbol come from the company row's own Symbol, not from the
                    // composed lookup string.
                    positionInfo.Symbol = cri.Symbol;
                    positionInfo.AverageCostPrice = position.AverageCostPrice;
                    positionInfo.PortfolioId = position.SecurityAccountCode;
                    positionInfo.CostValue = position.CostValue;
                    positionInfo.BlockedQuantity = position.BlockedQuantity;
                    positionInfo.BlockedQuantityForSellOrders = position.BlockedQuantityForSellOrders;
                    // StockQuantity on the response is stored as Quantity. Blocked and available
                    // quantities are copied as sent, with no check that they add up.
                    positionInfo.Quantity = position.StockQuantity;
                    positionInfo.AvailableQuantity = position.AvailableQuantity;
                    result.Add(cri.Symbol, positionInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the balance figures and the bank account number. CashAccountBalance and
        /// CashAccount must both be present, because each is read without a check.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELCashAccountBuyingPowerInfo ParseCashAccountBuyingPowerResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELCashAccountBuyingPowerResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELCashAccountBuyingPowerInfo cashAccountBuyingPowerInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELCashAccountBuyingPowerInfo();
            cashAccountBuyingPowerInfo.CurrencyCode = response.CashAccountBalance.CurrencyCode;
            cashAccountBuyingPowerInfo.BuyingPower = response.CashAccountBalance.BuyingPower;
            cashAccountBuyingPowerInfo.CashBalance = response.CashAccountBalance.CashBalance;
            cashAccountBuyingPowerInfo.BookedAmount = response.CashAccountBalance.BookedAmount;
            cashAccountBuyingPowerInfo.BlockedAmount = response.CashAccountBalance.BlockedAmount;
            cashAccountBuyingPowerInfo.UnderSettlement = response.CashAccountBalance.UnderSettlement;
            cashAccountBuyingPowerInfo.AvailableForCashOut = response.CashAccountBalance.AvailableForCashOut;
            cashAccountBuyingPowerInfo.BankAccountNumber = response.CashAccount.BankAccountNumber;
            return cashAccountBuyingPowerInfo;
        }

        /// <summary>
        /// Converts every order of a search response through a ParseOrderResponse overload and
        /// keeps those not returned as null. An unknown order status, sign or time parameter throws
        /// from the helpers and fails the whole list.
        /// </summary>
        public System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo> ParseOpenOrdersResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderSearchInquiryResponse response)
        {
            System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo> result = new System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo>();
            foreach (var order in response.Orders)
            {
                TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = ParseOrderResponse(order);
                if (orderInfo != null)
                {
                    result.Add(orderInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Filters orders the same way as ParseOpenOrdersResponse and adds the total page count
        /// from Paging, which must be present. Dropped orders are not reflected in NumberOfPages,
        /// so a page can come back with fewer orders than the server sent.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrdersSearchResultInfo ParseOrderSearchInquiryResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderSearchInquiryResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrdersSearchResultInfo orderSearchResult = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrdersSearchResultInfo();
            orderSearchResult.Orders = new System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo>();
            foreach (var order in response.Orders)
            {
                TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = ParseOrderResponse(order);
                if (orderInfo != null)
                {
                    orderSearchResult.Orders.Add(orderInfo);
                }
            }
            orderSearchResult.NumberOfPages = response.Paging.OutTotalNumberOfPages;
            return orderSearchResult;
        }

        /// <summary>
        /// Builds an order from the details form of the response. This method and the three order
        /// parsers below run the same steps on different response types: return null when Security
        /// is missing, resolve the symbol, copy the fields, then decode price type, sign and time
        /// parameter. The decoding order decides how failures end: a bad price type returns null
        /// before the sign is looked at, while a bad sign or time parameter throws.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo ParseOrderDetailsOrderResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderDetailsOrderResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo();

            if (response.Security == null)
            {
                return null;
            }
            // The symbol is built the same way as for holdings. An unknown symbol returns null so
            // list callers skip this order, whereas ParseNewOrderValidationResponse throws in the
            // same case.
            string symbol = response.Security.SecurityCode + Properties.Resources.SECURITY_CODE_TO_SYMBOL_CHAR + Services.Trading.BrokersController.TraderAuthorizedMarketAbrv;
            global::Common.Market.CompanyRowInfo cri = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (cri == null)
            {
                // In this case it means that asking for cri of a symbol that does not exists in our market list and it is better to skip .
                return null;
            }

            // OCN/MCN/GCN
            orderInfo.Symbol = cri.Symbol;
            orderInfo.GBSOrderNumber = response.GBSInternalOrderNumber; 
            orderInfo.LimitPrice = response.LimitPrice;
            orderInfo.Quantity = response.OrderQuantity;
            orderInfo.MinimumQuantity = response.MinimumQuantity;
            orderInfo.ExecutedQuantity = response.ExecutedQuantity;
            orderInfo.RemainingQuantity = response.RemainingQuantity;
            orderInfo.PortfolioId = response.SecurityAccountCode;
            orderInfo.IsOpen = response.IsOpen;
            orderInfo.CanBeAnnulled = response.CanBeAnnulled;
            orderInfo.QuantityCanBeChanged = response.QuantityCanBeChanged;
            orderInfo.PriceCanBeModified = response.PricCanBeModified;
            orderInfo.ExpiryDateCanBeModified = response.ExpiryDateCaBeModified;
            // Status is decoded before the type checks, so an unsupported status code throws even
            // for an order that a bad price type would otherwise have dropped.
            orderInfo.OrderStatus = ParseOrderStatus(response.StatusType);
            // ExpiryDate stays null when the server sends no date or sends one flagged IsNull.
            orderInfo.ExpiryDate = ParseNullableDateTimeResponse(response.ExpiryDate);

            TickerChartLive_Properties.CYVIVELOrderPriceType pricedType;
            TickerChartLive_Properties.CYVIVELOrderSign orderSignType;
            TickerChartLive_Properties.CYVIVELTimeParameterType timeParameter;
            orderInfo.DisclosedQuantity = null;
            // DisclosedQuantity is optional. The null set just above is kept when the server omits
            // it; otherwise the value is cast to int.
            if (response.DisclosedQuantity != null)
            {
                orderInfo.DisclosedQuantity = (int)response.DisclosedQuantity;
            }

            if (!TryParseOrderPriceType(response.PriceType, out pricedType))
            {
                return null;
            }
            orderInfo.PriceType = pricedType;

            if (!TryParseOrderSignType(response.OrderSignType, out orderSignType))
            {
                return null;
            }
            orderInfo.OrderSignType = orderSignType;

            // Both the time parameter and the quantity parameter are passed, because a quantity
            // parameter of 1 or 6 overrides the time parameter when classifying the order.
            if (!TryParseTimeParameter(response.TimeParameter, response.QuantityParameter, out timeParameter))
            {
                return null;
            }
            orderInfo.TimeParameter = timeParameter;
            // InsertionDate goes through the non-nullable converter, so the response must always
            // carry InsertinoDate; a null date object throws here.
            orderInfo.InsertionDate = ParseDateTimeResponse(response.InsertinoDate);
            return orderInfo;
        }

        /// <summary>
        /// Decodes the server's numeric price type. Only 2 (limit) and 3 (opening) are accepted.
        /// Values 0, 4 and 5 are logged locally and 1 is refused without logging; all of them
        /// return false, so the caller drops the order. Any other number throws inside the try, is
        /// logged as an error by the catch and also ends in false, so an unknown value is turned
        /// into a drop rather than propagating.
        /// </summary>
        private bool TryParseOrderPriceType(int priceType, out TickerChartLive_Properties.CYVIVELOrderPriceType parsedPriceType)
        {
            // The out value is set first because C# requires it on every path, including the false
            // ones. Callers must ignore it when false is returned.
            parsedPriceType = default(TickerChartLive_Properties.CYVIVELOrderPriceType);
            try
            {
                switch (priceType)
                {
                    case 0:
                        global::Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("received market price order from GBS! how is this possible? :E");
                        return false;
                    case 1:
                        // open auction
                        return false;
                    case 2:
                        parsedPriceType = TickerChartLive_Properties.CYVIVELOrderPriceType.LimitPrice;
                        return true;
                    case 3:
                        parsedPriceType = TickerChartLive_Properties.CYVIVELOrderPriceType.OpenningPrice;
                        return true;
                    case 4:
                        global::Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("received closing price order from GBS! how is this possible? :E");
                        return false;
                    case 5:
                        global::Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("received volume weighted average price order from GBS! how is this possible? :E");
                        return false;
                    default:
                        throw (new System.Exception("porder price type = " + priceType.ToString() + " not supported!"));
                }
            }
            catch (System.Exception ex)
            {
                // Catches the exception raised by the default case above and logs it, so control
                // reaches the final return false.
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Maps 1 to Buy and 2 to Sell. Despite the Try shape it never returns false: any other
        /// value throws. Because there is no catch here, the exception leaves the calling order
        /// parser and any list method above it.
        /// </summary>
        private bool TryParseOrderSignType(int ordeSignType, out TickerChartLive_Properties.CYVIVELOrderSign parsedOrderSignType)
        {
            parsedOrderSignType = default(TickerChartLive_Properties.CYVIVELOrderSign);
            switch (ordeSignType)
            {
                case 1:
                    parsedOrderSignType = TickerChartLive_Properties.CYVIVELOrderSign.Buy;
                    return true;
                case 2:
                    parsedOrderSignType = TickerChartLive_Properties.CYVIVELOrderSign.Sell;
                    return true;
                default:
                    throw (new System.Exception("order sign type = " + ordeSignType.ToString() + " not supported!"));
            }
        }

        /// <summary>
        /// Classifies an order's time parameter, giving the quantity parameter precedence. A
        /// quantity parameter of 1 yields PovOrder and 6 yields CloseOrder, whatever the time
        /// parameter is. For example, timeParameter 4 with paramQty 6 gives CloseOrder, while
        /// timeParameter 4 with paramQty 0 gives DayOrder.
        /// </summary>
        private bool TryParseTimeParameter(int timeParameter, int paramQty, out TickerChartLive_Properties.CYVIVELTimeParameterType parsedTimeParameter)
        {
            parsedTimeParameter = default(TickerChartLive_Properties.CYVIVELTimeParameterType);
            
            if (paramQty == 1)
            {// check if its type 1 in order to recognize PovOrder
                parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.PovOrder;
                return true;
            }
            
            if (paramQty == 6)// check if its type 6 in order to recognize CloseOrder
            {
                parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.CloseOrder;
                return true;
            }
            
            // Time parameters 0 and 1 both map to ExecuteAndCancel. Values 3, 5 and 8 break out of
            // the switch just as unlisted values do, so they reach the throw below instead of
            // returning.
            switch (timeParameter)
            {
                case 0:
                case 1:
                    parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.ExecuteAndCancel;
                    return true;
                case 2:
                    parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.ExpirationOrder;
                    return true;
                case 3:
                    break;
                case 4:
                    parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.DayOrder;
                    return true;
                case 5:
                    break;
                case 6:
                    parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.GoodThroughMonth;
                    return true;
                case 7:
                    parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.GoodTillCancel;
                    return true;
                case 8:
                    break;
                case 9:
                    parsedTimeParameter = TickerChartLive_Properties.CYVIVELTimeParameterType.AllOrNone;
                    return true;
            }

            // Reached for 3, 5, 8 and every unlisted value. There is no catch, so, like an unknown
            // sign, this aborts the caller, and the method never returns false.
            throw (new System.Exception("order time parameter = " + timeParameter.ToString() + " not supported!"));
        }

        /// <summary>
        /// Same steps as ParseOrderDetailsOrderResponse, applied to the order carried by an
        /// order-to-modify inquiry; ParseOrderToModifyInfoResponse calls it.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo ParseOrderToModifyOrderResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderToModifyInfoOrderResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo();

            if (response.Security == null)
            {
                return null;
            }
            string symbol = response.Security.SecurityCode + Properties.Resources.SECURITY_CODE_TO_SYMBOL_CHAR + Services.Trading.BrokersController.TraderAuthorizedMarketAbrv;
            global::Common.Market.CompanyRowInfo cri = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (cri == null)
            {
                // In this case it means that asking for cri of a symbol that does not exists in our market list and it is better to skip .
                return null;
            }

            // OCN/MCN/GCN
            orderInfo.Symbol = cri.Symbol;
            orderInfo.GBSOrderNumber = response.GBSInternalOrderNumber;
            orderInfo.LimitPrice = response.LimitPrice;
            orderInfo.Quantity = response.OrderQuantity;
            orderInfo.MinimumQuantity = response.MinimumQuantity;
            orderInfo.ExecutedQuantity = response.ExecutedQuantity;
            orderInfo.RemainingQuantity = response.RemainingQuantity;
            orderInfo.PortfolioId = response.SecurityAccountCode;
            orderInfo.IsOpen = response.IsOpen;
            orderInfo.CanBeAnnulled = response.CanBeAnnulled;
            orderInfo.QuantityCanBeChanged = response.QuantityCanBeChanged;
            orderInfo.PriceCanBeModified = response.PricCanBeModified;
            orderInfo.ExpiryDateCanBeModified = response.ExpiryDateCaBeModified;
            orderInfo.OrderStatus = ParseOrderStatus(response.StatusType);
            orderInfo.ExpiryDate = ParseNullableDateTimeResponse(response.ExpiryDate);

            TickerChartLive_Properties.CYVIVELOrderPriceType pricedType;
            TickerChartLive_Properties.CYVIVELOrderSign orderSignType;
            TickerChartLive_Properties.CYVIVELTimeParameterType timeParameter;
            orderInfo.DisclosedQuantity = null;
            if (response.DisclosedQuantity != null)
            {
                orderInfo.DisclosedQuantity = (int)response.DisclosedQuantity;
            }
            if (!TryParseOrderPriceType(response.PriceType, out pricedType))
            {
                return null;
            }
            orderInfo.PriceType = pricedType;

            if (!TryParseOrderSignType(response.OrderSignType, out orderSignType))
            {
                return null;
            }
            orderInfo.OrderSignType = orderSignType;

            if (!TryParseTimeParameter(response.TimeParameter, response.QuantityParameter, out timeParameter))
            {
                return null;
            }
            orderInfo.TimeParameter = timeParameter;
            orderInfo.InsertionDate = ParseDateTimeResponse(response.InsertinoDate);
            return orderInfo;
        }

        /// <summary>
        /// Same steps again, for the order returned by a modify request; ParseOrderModifyResponse
        /// calls it.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo ParseOrderModifyOrderResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderModifyOrderResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo();
            if (response.Security == null)
            {
                return null;
            }
            string symbol = response.Security.SecurityCode + Properties.Resources.SECURITY_CODE_TO_SYMBOL_CHAR + Services.Trading.BrokersController.TraderAuthorizedMarketAbrv;
            global::Common.Market.CompanyRowInfo cri = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (cri == null)
            {
                // In this case it means that asking for cri of a symbol that does not exists in our market list and it is better to skip .
                return null;
            }

            // OCN/MCN/GCN
            orderInfo.Symbol = cri.Symbol;
            orderInfo.GBSOrderNumber = response.GBSInternalOrderNumber;
            orderInfo.LimitPrice = response.LimitPrice;
            orderInfo.Quantity = response.OrderQuantity;
            orderInfo.MinimumQuantity = response.MinimumQuantity;
            orderInfo.ExecutedQuantity = response.ExecutedQuantity;
            orderInfo.RemainingQuantity = response.RemainingQuantity;
            orderInfo.PortfolioId = response.SecurityAccountCode;
            orderInfo.IsOpen = response.IsOpen;
            orderInfo.CanBeAnnulled = response.CanBeAnnulled;
            orderInfo.QuantityCanBeChanged = response.QuantityCanBeChanged;
            orderInfo.PriceCanBeModified = response.PricCanBeModified;
            orderInfo.ExpiryDateCanBeModified = response.ExpiryDateCaBeModified;
            orderInfo.OrderStatus = ParseOrderStatus(response.StatusType);
            orderInfo.ExpiryDate = ParseNullableDateTimeResponse(response.ExpiryDate);

            TickerChartLive_Properties.CYVIVELOrderPriceType pricedType;
            TickerChartLive_Properties.CYVIVELOrderSign orderSignType;
            TickerChartLive_Properties.CYVIVELTimeParameterType timeParameter;
            orderInfo.DisclosedQuantity = null;
            if (response.DisclosedQuantity != null)
            {
                orderInfo.DisclosedQuantity = (int)response.DisclosedQuantity;
            }
            if (!TryParseOrderPriceType(response.PriceType, out pricedType))
            {
                return null;
            }
            orderInfo.PriceType = pricedType;

            if (!TryParseOrderSignType(response.OrderSignType, out orderSignType))
            {
                return null;
            }
            orderInfo.OrderSignType = orderSignType;

            if (!TryParseTimeParameter(response.TimeParameter, response.QuantityParameter, out timeParameter))
            {
                return null;
            }
            orderInfo.TimeParameter = timeParameter;
            orderInfo.InsertionDate = ParseDateTimeResponse(response.InsertinoDate);
            return orderInfo;
        }

        /// <summary>
        /// Same steps, for the cancel-confirmation order type. It is overloaded with the
        /// CYVIVELOrderResponse version, and C# overload resolution picks one from the element type
        /// of the Orders collection being looped over.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo ParseOrderResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELCancelOrderConfirmationOrderResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo();

            if (response.Security == null)
            {
                return null;
            }
            string symbol = response.Security.SecurityCode + Properties.Resources.SECURITY_CODE_TO_SYMBOL_CHAR + Services.Trading.BrokersController.TraderAuthorizedMarketAbrv;
            global::Common.Market.CompanyRowInfo cri = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (cri == null)
            {
                // In this case it means that asking for cri of a symbol that does not exists in our market list and it is better to skip .
                return null;
            }

            // OCN/MCN/GCN
            orderInfo.Symbol = cri.Symbol;
            orderInfo.GBSOrderNumber = response.GBSInternalOrderNumber;
            orderInfo.LimitPrice = response.LimitPrice;
            orderInfo.Quantity = response.OrderQuantity;
            orderInfo.MinimumQuantity = response.MinimumQuantity;
            orderInfo.ExecutedQuantity = response.ExecutedQuantity;
            orderInfo.RemainingQuantity = response.RemainingQuantity;
            orderInfo.PortfolioId = response.SecurityAccountCode;
            orderInfo.IsOpen = response.IsOpen;
            orderInfo.CanBeAnnulled = response.CanBeAnnulled;
            orderInfo.QuantityCanBeChanged = response.QuantityCanBeChanged;
            orderInfo.PriceCanBeModified = response.PricCanBeModified;
            orderInfo.ExpiryDateCanBeModified = response.ExpiryDateCaBeModified;
            orderInfo.OrderStatus = ParseOrderStatus(response.StatusType);
            orderInfo.ExpiryDate = ParseNullableDateTimeResponse(response.ExpiryDate);

            TickerChartLive_Properties.CYVIVELOrderPriceType pricedType;
            TickerChartLive_Properties.CYVIVELOrderSign orderSignType;
            TickerChartLive_Properties.CYVIVELTimeParameterType timeParameter;
            orderInfo.DisclosedQuantity = null;
            if (response.DisclosedQuantity != null)
            {
                orderInfo.DisclosedQuantity = (int)response.DisclosedQuantity;
            }
            if (!TryParseOrderPriceType(response.PriceType, out pricedType))
            {
                return null;
            }
            orderInfo.PriceType = pricedType;

            if (!TryParseOrderSignType(response.OrderSignType, out orderSignType))
            {
                return null;
            }
            orderInfo.OrderSignType = orderSignType;

            if (!TryParseTimeParameter(response.TimeParameter, response.QuantityParameter, out timeParameter))
            {
                return null;
            }
            orderInfo.TimeParameter = timeParameter;
            orderInfo.InsertionDate = ParseDateTimeResponse(response.InsertinoDate);
            return orderInfo;
        }

        /// <summary>
        /// General order form, with the same steps as the other three parsers. A null return tells
        /// the list methods to skip the order.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo ParseOrderResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo();

            if (response.Security == null)
            {
                return null;
            }
            string symbol = response.Security.SecurityCode + Properties.Resources.SECURITY_CODE_TO_SYMBOL_CHAR + Services.Trading.BrokersController.TraderAuthorizedMarketAbrv;
            global::Common.Market.CompanyRowInfo cri = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (cri == null)
            {
                // In this case it means that asking for cri of a symbol that does not exists in our market list and it is better to skip .
                return null;
            }

            // OCN/MCN/GCN
            orderInfo.Symbol = cri.Symbol;
            orderInfo.GBSOrderNumber = response.GBSInternalOrderNumber;
            orderInfo.LimitPrice = response.LimitPrice;
            orderInfo.Quantity = response.OrderQuantity;
            orderInfo.MinimumQuantity = response.MinimumQuantity;
            orderInfo.ExecutedQuantity = response.ExecutedQuantity;
            orderInfo.RemainingQuantity = response.RemainingQuantity;
            orderInfo.PortfolioId = response.SecurityAccountCode;
            orderInfo.IsOpen = response.IsOpen;
            orderInfo.CanBeAnnulled = response.CanBeAnnulled;
            orderInfo.QuantityCanBeChanged = response.QuantityCanBeChanged;
            orderInfo.PriceCanBeModified = response.PricCanBeModified;
            orderInfo.ExpiryDateCanBeModified = response.ExpiryDateCaBeModified;
            orderInfo.OrderStatus = ParseOrderStatus(response.StatusType);
            orderInfo.ExpiryDate = ParseNullableDateTimeResponse(response.ExpiryDate);

            TickerChartLive_Properties.CYVIVELOrderPriceType pricedType;
            TickerChartLive_Properties.CYVIVELOrderSign orderSignType;
            TickerChartLive_Properties.CYVIVELTimeParameterType timeParameter;
            orderInfo.DisclosedQuantity = null;
            if (response.DisclosedQuantity != null)
            {
                orderInfo.DisclosedQuantity = (int)response.DisclosedQuantity;
            }
            if (!TryParseOrderPriceType(response.PriceType, out pricedType))
            {
                return null;
            }
            
            orderInfo.PriceType = pricedType;
            
            if (!TryParseOrderSignType(response.OrderSignType, out orderSignType))
            {
                return null;
            }
            orderInfo.OrderSignType = orderSignType;

            if (!TryParseTimeParameter(response.TimeParameter, response.QuantityParameter, out timeParameter))
            {
                return null;
            }
            
            orderInfo.TimeParameter = timeParameter;
            orderInfo.InsertionDate = ParseDateTimeResponse(response.InsertinoDate);
            return orderInfo;
        }

        /// <summary>
        /// Returns null when the server omits estimated commissions, leaving that property of the
        /// order details empty. When the block is present, CommissionsDetails must not be null.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderEsitimatedCommissionsInfo ParseOrderDetailsOrderEstimatedCommissions(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderDetailsOrderEstimatedCommissionsResponse response)
        {
            if (response == null)
            {
                return null;
            }
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderEsitimatedCommissionsInfo info = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderEsitimatedCommissionsInfo();
            info.Total = response.CommissionsDetails.Total;
            // The response's Comm field is exposed as Commission. Total is copied as sent, not
            // recomputed from Commission plus Fees.
            info.Commission = response.CommissionsDetails.Comm;
            info.Fees = response.CommissionsDetails.Fees;
            return info;
        }

        /// <summary>
        /// Same shape as the estimated version, but for commissions actually charged; a null input
        /// gives a null result.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderChargedCommissionsInfo ParseOrderDetailsOrderChargedCommissions(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderDetailsOrderChargedCommissionsResponse response)
        {
            if (response == null)
            {
                return null;
            }
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderChargedCommissionsInfo info = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderChargedCommissionsInfo();
            info.Total = response.CommissionsDetails.Total;
            info.Commission = response.CommissionsDetails.Comm;
            info.Fees = response.CommissionsDetails.Fees;
            return info;
        }

        /// <summary>
        /// Folds the server's numeric order statuses into the enum, with several codes sharing one
        /// value: 1 and 37 are Accepted, 3 and 31 are Executed, 11 to 13 are Cancelled, and 14, 15,
        /// 20 and 21 are PartialCancellation. Any other code, for example 19, throws, and with no
        /// catch this aborts the enclosing order parse and any list being built.
        /// </summary>
        private static TickerChartLive_Properties.CYVIVELOrderStatus ParseOrderStatus(int status)
        {
            switch (status)
            {
                case 1:
                case 37:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Accepted;
                case 2:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.PartialExecution;
                case 3:
                case 31:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Executed;
                case 10:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Error;
                case 11:
                case 12:
                case 13:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Cancelled;
                case 14:
                case 15:
                case 20:
                case 21:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.PartialCancellation;
                case 16:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Suspended;
                case 17:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Rejected;
                case 18:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.FailureBecauseOfLackOfFunds;
                case 25:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Pending;
                case 26:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.Queued;
                case 27:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.FailedPriceCalculation;
                case 32:
                    return TickerChartLive_Properties.CYVIVELOrderStatus.EMIGInProgress;
                default:
                    throw new System.Exception("order status = " + status.ToString() + " not supported!");
            }
        }

        /// <summary>
        /// Builds the details view. The order itself must parse; otherwise null is returned and no
        /// amounts are read. Amounts, commissions and VAT come from response.Order. Executions come
        /// from a separate Executions collection, which must be non-null and is converted one for
        /// one, with none skipped.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderDetailsInfo ParseOrderDetailsResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderDetailsResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderDetailsInfo orderDetailsInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderDetailsInfo();
            orderDetailsInfo.Order = ParseOrderDetailsOrderResponse(response.Order);
            if (orderDetailsInfo.Order == null)
            {
                return null;
            }
            orderDetailsInfo.TotalAmountOfExecutions = response.Order.TotalAmountOfExecutions;
            orderDetailsInfo.Amount = response.Order.Amount;
            orderDetailsInfo.ExecutedAmount = response.Order.ExecutedAmount;
            orderDetailsInfo.Fees = response.Order.Fees;
            // Either commission block may be absent, in which case the matching property is null.
            orderDetailsInfo.EstimatedCommissions = ParseOrderDetailsOrderEstimatedCommissions(response.Order.EstimatedCommissions);
            orderDetailsInfo.ChargedCommissions = ParseOrderDetailsOrderChargedCommissions(response.Order.ChargedCommissions);
            orderDetailsInfo.VATamt = response.Order.VATamt;
            orderDetailsInfo.VATamtCharged = response.Order.VATamtCharged;
            // ValidFrom is optional and becomes null when missing or flagged IsNull.
            orderDetailsInfo.ValidFrom = ParseNullableDateTimeResponse(response.Order.ValidFrom);
            orderDetailsInfo.Executions = new System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionInfo>();
            foreach (var execution in response.Executions)
            {
                orderDetailsInfo.Executions.Add(ParseSingleOrderExecutionResponse(execution));
            }
            return orderDetailsInfo;
        }

        /// <summary>
        /// Converts one execution record. The status switch collapses the server's codes into three
        /// outcomes: 17, 21, 26 and 32 are Rejected, 15 is Cancelled, and every other code,
        /// including unknown ones, counts as Valid. So, unlike ParseOrderStatus, this helper cannot
        /// throw over a status value.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionInfo ParseSingleOrderExecutionResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELSingleOrderExecutionResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionInfo singleOrderExecutionInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionInfo();
            singleOrderExecutionInfo.AmountInCashAccountCurrency = response.AmountInCashAccountCurrency;
            singleOrderExecutionInfo.CommissionsInCashAccountCurrency = response.CommissionsInCashAccountCurrency;
            switch (response.Status)
            {
                case 17:  // rejected
                case 21:
                case 26:  // pending cancellation
                case 32: // the market calendar used to validate the request does not exist
                    {
                        singleOrderExecutionInfo.Status = TickerChartLive_Properties.SingleExecutionStatusType.Rejected;
                        break;
                    }

                case 15:  // cancellation accepted
                    {
                        singleOrderExecutionInfo.Status = TickerChartLive_Properties.SingleExecutionStatusType.Cancelled;
                        break;
                    }

                default:
                    {
                        singleOrderExecutionInfo.Status = TickerChartLive_Properties.SingleExecutionStatusType.Valid;
                        break;
                    }

            }
            // Reason and DvsEmiss are optional and may come back null. TradeCurrency and
            // SettlementCurrency are converted without a null check and must be present.
            singleOrderExecutionInfo.Reason = ParseSingleOrderExecutionReasonResponse(response.Reason);
            singleOrderExecutionInfo.TotalAmount = response.TotalAmount;
            singleOrderExecutionInfo.TradeCurrency = PraseSingleOrderExecutionTradeCurrencyResponse(response.TradeCurrency);
            singleOrderExecutionInfo.FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency = response.FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency;
            singleOrderExecutionInfo.FeesCashAccountCurrency = response.FeesCashAccountCurrency;
            singleOrderExecutionInfo.ExecutionQuantity = response.ExecutionQuantity;
            singleOrderExecutionInfo.SettlementCurrency = ParseSingleOrderExecutionSettlementCurrencyResponse(response.SettlementCurrency);
            // Execution, settlement and reference dates are all nullable and follow the IsNull
            // convention of ParseNullableDateTimeResponse.
            singleOrderExecutionInfo.ExecutionDate = ParseNullableDateTimeResponse(response.ExecutionDate);
            singleOrderExecutionInfo.SettlementDate = ParseNullableDateTimeResponse(response.SettlementDate);
            singleOrderExecutionInfo.TotalAmountCashAccountCurrency = response.TotalAmountCashAccountCurrency;
            singleOrderExecutionInfo.TransactionKey = response.TransactionKey;
            singleOrderExecutionInfo.Amount = response.Amount;
            singleOrderExecutionInfo.ReferenceDate = ParseNullableDateTimeResponse(response.ReferenceDate);
            singleOrderExecutionInfo.DvsEmiss = ParseSingleOrderExecutionDvsEmissResponse(response.DvsEmiss);
            singleOrderExecutionInfo.TransactionCode = response.TransactionCode;
            singleOrderExecutionInfo.Price = response.Price;
            singleOrderExecutionInfo.VatAmount = response.VatAmount;
            return singleOrderExecutionInfo;
        }

        /// <summary>
        /// Copies the reason text unchanged in its two forms, Unicode and Plain. Returns null when
        /// the server sends no reason.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionReasonInfo ParseSingleOrderExecutionReasonResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELSingleOrderExecutionReasonResponse response)
        {
            if (response == null)
            {
                return null;
            }
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionReasonInfo info = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionReasonInfo();
            info.Unicode = response.Unicode;
            info.Plain = response.Plain;
            return info;
        }

        /// <summary>
        /// Copies the trade currency's code, decimal count and description. Unlike the reason and
        /// DvsEmiss helpers it has no null guard, so a missing currency throws.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionTradeCurrencyInfo PraseSingleOrderExecutionTradeCurrencyResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELSingleOrderExecutionTradeCurrencyResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionTradeCurrencyInfo info = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionTradeCurrencyInfo();
            info.Code = response.Code;
            info.DecimalNumbers = response.DecimalNumbers;
            info.Description = response.Description;
            return info;
        }

        /// <summary>
        /// Same copy for the settlement currency, also without a null guard.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionSettlementCurrencyInfo ParseSingleOrderExecutionSettlementCurrencyResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELSingleOrderExecutionSettlementCurrencyResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionSettlementCurrencyInfo info = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionSettlementCurrencyInfo();
            info.Code = response.Code;
            info.DecimalNumbers = response.DecimalNumbers;
            info.Description = response.Description;
            return info;
        }

        /// <summary>
        /// Null-guarded copy of the DvsEmiss block, which has the same code, decimals and
        /// description fields as the currency blocks.
        /// </summary>
        private TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionDvsEmissInfo ParseSingleOrderExecutionDvsEmissResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELSingleOrderExecutionDvsEmissResponse response)
        {
            if (response == null)
            {
                return null;
            }
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionDvsEmissInfo info = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELSingleOrderExecutionDvsEmissInfo();
            info.Code = response.Code;
            info.DecimalNumbers = response.DecimalNumbers;
            info.Description = response.Description;
            return info;
        }

        /// <summary>
        /// Builds the validation result for a prospective new order. Unlike the order parsers, it
        /// throws for anything it cannot map: an unknown symbol, an order sign other than 1 or 2, a
        /// price type other than 2 or 3, or a time parameter outside 0, 1, 2, 4, 6, 7 and 9.
        /// OrderValidation, its Security and Saldi, and SecurityAccount must all be present.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderValidationInfo ParseNewOrderValidationResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELNewOrderValidationResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderValidationInfo orderValidationInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderValidationInfo();
            orderValidationInfo.Referrer = response.Referrer;

            // OCN/MCN/GCN
            string symbol = response.OrderValidation.Security.SecurityCode + Properties.Resources.SECURITY_CODE_TO_SYMBOL_CHAR + Services.Trading.BrokersController.TraderAuthorizedMarketAbrv;
            global::Common.Market.CompanyRowInfo cri = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            // A symbol missing from the market list throws, with the composed symbol in the
            // message, instead of returning null.
            if (cri == null)
            {
                throw new System.Exception("not known symbol '" + symbol + "'");
            }
            orderValidationInfo.Symbol = cri.Symbol;
            orderValidationInfo.PortfolioId = response.SecurityAccount.SecurityAccountCode;
            orderValidationInfo.ExchangeRate = response.OrderValidation.Saldi.FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency;
            // IsMarketOpen is set only when ImmOrd is present and its calendar lists at least one
            // day, and then only from the first entry of SeqOfDay. MarketCalendar and Calendar are
            // assumed present whenever ImmOrd is. Otherwise the property keeps its default.
            if (response.ImmOrd != null && response.ImmOrd.MarketCalendar.Calendar.SeqOfDay.Length != 0)
            {
                orderValidationInfo.IsMarketOpen = response.ImmOrd.MarketCalendar.Calendar.SeqOfDay[0].TypeOfDay.IsMarketOpen;
            }
            orderValidationInfo.BuyingPower = response.OrderValidation.Saldi.BuyingPower;
            orderValidationInfo.EstimatedTotalAmount = response.OrderValidation.EstimatedTotalAmountInTradingCurrency;
            orderValidationInfo.EstimatedCommission = response.OrderValidation.EstimatedCommission;
            orderValidationInfo.Fees = response.OrderValidation.Fees;
            orderValidationInfo.VAT = response.OrderValidation.VATamt;
            orderValidationInfo.Quantity = response.OrderValidation.OrderQuantity;
            switch (response.OrderValidation.OrderSignType)
            {
                case 1:
                    orderValidationInfo.OrderSign = TickerChartLive_Properties.CYVIVELOrderSign.Buy;
                    break;
                case 2:
                    orderValidationInfo.OrderSign = TickerChartLive_Properties.CYVIVELOrderSign.Sell;
                    break;
                default:
                    throw new System.Exception("order sign = " + response.OrderValidation.OrderSignType.ToString() + " not supported!");
            }
            // LimitPrice is copied only for limit orders; opening-price orders leave it at its
            // default.
            switch (response.OrderValidation.PriceType)
            {
                case 2:
                    orderValidationInfo.OrderLimitPriceType = TickerChartLive_Properties.CYVIVELOrderPriceType.LimitPrice;
                    orderValidationInfo.LimitPrice = response.OrderValidation.LimitPrice;
                    break;
                case 3:
                    orderValidationInfo.OrderLimitPriceType = TickerChartLive_Properties.CYVIVELOrderPriceType.OpenningPrice;
                    break;
                default:
                    throw new System.Exception("price type = " + response.OrderValidation.PriceType.ToString() + " not supported!");
            }
            // For limit orders NetAmount is quantity times limit price; for example, 100 shares at
            // 2.5 give 250. Opening-price orders have no limit price set, so NetAmount becomes
            // double.NaN, and any arithmetic on it stays NaN.
            if (orderValidationInfo.OrderLimitPriceType == TickerChartLive_Properties.CYVIVELOrderPriceType.LimitPrice)
            {
                orderValidationInfo.NetAmount = orderValidationInfo.Quantity * orderValidationInfo.LimitPrice;
            }
            else
            {
                orderValidationInfo.NetAmount = double.NaN;
            }
            // Unlike TryParseTimeParameter, this mapping has no quantity parameter check, so
            // PovOrder and CloseOrder are never produced here. Values 3, 5 and 8 fall to the
            // default throw together with unknown values.
            switch (response.OrderValidation.TimeParameter)
            {
                case 0:
                case 1:
                    orderValidationInfo.TimeParameterType = TickerChartLive_Properties.CYVIVELTimeParameterType.ExecuteAndCancel;
                    break;
                case 2:
                    orderValidationInfo.TimeParameterType = TickerChartLive_Properties.CYVIVELTimeParameterType.ExpirationOrder;
                    break;
                case 4:
                    orderValidationInfo.TimeParameterType = TickerChartLive_Properties.CYVIVELTimeParameterType.DayOrder;
                    break;
                case 6:
                    orderValidationInfo.TimeParameterType = TickerChartLive_Properties.CYVIVELTimeParameterType.GoodThroughMonth;
                    break;
                case 7:
                    orderValidationInfo.TimeParameterType = TickerChartLive_Properties.CYVIVELTimeParameterType.GoodTillCancel;
                    break;
                case 9:
                    orderValidationInfo.TimeParameterType = TickerChartLive_Properties.CYVIVELTimeParameterType.AllOrNone;
                    break;
                default:
                    throw new System.Exception("order time parameter = " + response.OrderValidation.TimeParameter.ToString() + " not supported!");
            }
            orderValidationInfo.ValidFrom = ParseNullableDateTimeResponse(response.OrderValidation.ValidFrom);
            orderValidationInfo.ExpiryDate = ParseNullableDateTimeResponse(response.OrderValidation.ExpiryDate);
            // The list is always created, so callers get an empty list rather than null when there
            // are no Adeguatezza warnings.
            orderValidationInfo.WarningMessages = new System.Collections.Generic.List<string>();
            if (response.OrderValidation.Adeguatezza != null && response.OrderValidation.Adeguatezza.WarningMessage != null)
            {
                foreach (var warningMessage in response.OrderValidation.Adeguatezza.WarningMessage)
                {
                    orderValidationInfo.WarningMessages.Add(warningMessage);
                }
            }
            // The disclosed quantity is read from the nested Order only when both it and the value
            // exist, and is stored as a double; otherwise DiscolsedQuantity keeps its default.
            if (response.OrderValidation.Order != null && response.OrderValidation.Order.DisclosedQuantity != null)
            {
                orderValidationInfo.DiscolsedQuantity = (double)response.OrderValidation.Order.DisclosedQuantity;
            }
            return orderValidationInfo;
        }

        /// <summary>
        /// Takes the same response type as validation and keeps only the GBS order number from
        /// OrderValidation.RifOrd, both of which must be present.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderConfirmationInfo ParseNewOrderConfrimationResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELNewOrderValidationResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderConfirmationInfo newOrderConfirmationInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderConfirmationInfo();
            newOrderConfirmationInfo.GBSOrderNumber = response.OrderValidation.RifOrd.GBSOrderNumber;
            return newOrderConfirmationInfo;
        }

        /// <summary>
        /// Copies the evaluated quantity, the per-security buying power and the VAT from
        /// OrderValidation, which must be present; nothing is computed here.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEvaluatingMaximumQuantityInfo ParseEvaluatingMaximumQuantityResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELEvaluatingMaximumQuantityResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEvaluatingMaximumQuantityInfo maximumQuantityInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEvaluatingMaximumQuantityInfo();
            maximumQuantityInfo.EvaluatedQuantity = response.OrderValidation.OrderQuantity;
            maximumQuantityInfo.BuyingPowerPerSecurity = response.OrderValidation.BuyingPowerPerSecurity;
            maximumQuantityInfo.VAT = response.OrderValidation.VATamt;
            return maximumQuantityInfo;
        }

        /// <summary>
        /// Wraps the parsed order. When the order is dropped for a missing security, an unknown
        /// symbol or an unusable price type, the whole result is null rather than a wrapper with an
        /// empty Order.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderToModifyInfo ParseOrderToModifyInfoResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderToModifyInfoResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderToModifyInfo orderInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderToModifyInfo();
            orderInfo.Order = ParseOrderToModifyOrderResponse(response.Order);
            if (orderInfo.Order == null)
            {
                return null;
            }
            return orderInfo;
        }

        /// <summary>
        /// Same null-propagating wrapper, for the modify response.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderModifyInfo ParseOrderModifyResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderModifyResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderModifyInfo orderInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderModifyInfo();
            orderInfo.Order = ParseOrderModifyOrderResponse(response.Order);
            if (orderInfo.Order == null)
            {
                return null;
            }
            return orderInfo;
        }

        /// <summary>
        /// Collects every order of a cancel confirmation that parses and drops null results. An
        /// empty Orders collection gives an empty list, and an unsupported status, sign or time
        /// code throws from the helpers.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELCancelOrderConfirmationInfo ParseCancelOrderConfirmationResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELCancelOrderConfirmationResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELCancelOrderConfirmationInfo cancelOrderConfirmationInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELCancelOrderConfirmationInfo();
            cancelOrderConfirmationInfo.Orders = new System.Collections.Generic.List<TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo>();
            foreach (var order in response.Orders)
            {
                TickerChartLive.Services.Trading.CYVIVEL.CYVIVELOrderInfo orderInfo = ParseOrderResponse(order);
                if (orderInfo != null)
                {
                    cancelOrderConfirmationInfo.Orders.Add(orderInfo);
                }
            }
            return cancelOrderConfirmationInfo;
        }

        /// <summary>
        /// Passes the keep-alive status through unchanged; this method does not interpret it.
        /// </summary>
        public TickerChartLive.Services.Trading.CYVIVEL.CYVIVELKeepAliveInfo ParseKeepAliveResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELKeepAliveResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELKeepAliveInfo keepAliveInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELKeepAliveInfo();
            keepAliveInfo.Status = response.Status;
            return keepAliveInfo;
        }

        /// <summary>
        /// Static, so it needs no parser instance. ErrorData must be present. IsSessionExpired is
        /// true only when the error type equals SessionExpired exactly; string equality in C# is
        /// ordinal and case-sensitive, so sessionexpired would not match.
        /// </summary>
        public static TickerChartLive.Services.Trading.CYVIVEL.CYVIVELErrorInfo ParseErrorResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELErrorResponse response)
        {
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELErrorInfo cyvivelErrorInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELErrorInfo();
            cyvivelErrorInfo.ErrorMessage = response.ErrorData.Message;
            cyvivelErrorInfo.IsSessionExpired = (response.ErrorData.Type == "SessionExpired");
            // An encryption key object is attached only when the flag, the modulus and the
            // exponent are all non-empty. If any of them is missing, EncryptionKeyInfo stays at
            // its default and the caller gets no key.
            if (!string.IsNullOrEmpty(response.EnablePasswordEncryption) && !string.IsNullOrEmpty(response.RSA_PublicKeyModulus) && !string.IsNullOrEmpty(response.RSA_PublicKeyExponent))
            {
                cyvivelErrorInfo.EncryptionKeyInfo = new TickerChartLive.Services.Trading.CYVIVEL.CYVIVELEncryptionKeyInfo();
                cyvivelErrorInfo.EncryptionKeyInfo.EnablePasswordEncryption = global::Common.ConversionUtils.ToBoolean(response.EnablePasswordEncryption);
                cyvivelErrorInfo.EncryptionKeyInfo.RSA_PublicKeyExponent = response.RSA_PublicKeyExponent;
                cyvivelErrorInfo.EncryptionKeyInfo.RSA_PublicKeyModulus = response.RSA_PublicKeyModulus;
            }
            return cyvivelErrorInfo;
        }

        /// <summary>
        /// Turns the server's date object into a nullable DateTime: null when the object is missing
        /// or flagged IsNull, otherwise built from its seven components. The DateTime constructor
        /// throws ArgumentOutOfRangeException for impossible parts such as month 13 or hour 24, and
        /// the result has DateTimeKind.Unspecified.
        /// </summary>
        private static System.Nullable<System.DateTime> ParseNullableDateTimeResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELDateTimeResponse response)
        {
            if (response == null)
            {
                return null;
            }
            if (response.IsNull)
            {
                return null;
            }
            return new System.DateTime(response.Year, response.Month, response.Day, response.Hour, response.Minute, response.Second, response.Millis);
        }

        /// <summary>
        /// Non-nullable variant used for insertion dates. It ignores IsNull and does not check for
        /// a null object, so the caller must supply a real date.
        /// </summary>
        private static System.DateTime ParseDateTimeResponse(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELDateTimeResponse response)
        {
            return new System.DateTime(response.Year, response.Month, response.Day, response.Hour, response.Minute, response.Second, response.Millis);
        }
    }
} 
