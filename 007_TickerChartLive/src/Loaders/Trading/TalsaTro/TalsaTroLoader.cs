/*
 * Wraps each broker operation in a single HTTP call and turns the outcome into a TalsaTroResponse
 * holding a success flag, a payload and an error code. Each call builds a new
 * TalsaTroHttpDataRequest, gets its method name from TalsaTroHttpRequests, adds parameters and
 * calls Perform. The JSON body is deserialized with Json.NET and, for order, portfolio and
 * purchase-power calls, converted by TalsaTroParser. Login is a stateful sequence on one instance:
 * GetLoginEncryptionKey stores the key that Login uses to encrypt the password. Login stores the
 * OTP registration key that VerifyOtp sends, and ResendOTP refreshes only the expiry time. Every
 * method except Logout catches exceptions, logs them and reports an unexpected error.
 */
using Common;
using System;
using Newtonsoft.Json;
using TickerChartLive.Loaders.Trading.TalsaTro.Responses;
using TickerChartLive_Properties;
using Common.ServerLogger;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Loaders.Trading.TalsaTro
{
    /// <summary>
    /// Some values written by one call are read by later calls on the same instance, so the key,
    /// login and OTP steps must all run on one loader object. A new loader starts with none of that
    /// state.
    /// </summary>
    public class TalsaTroLoader
    {
        /// <summary>
        /// Set by Login and again by ResendOTP from the server's OtpExpiry.ExpiryDateTime string,
        /// which is parsed with the exact format yyyyMMddHHmmss. It keeps its default DateTime
        /// value until one of those calls succeeds.
        /// </summary>
        public DateTime OTPExpiryTime { get; private set; }

        /// <summary>
        /// Set only by Login. ResendOTP does not touch it, so after a resend it still holds the
        /// number from the last successful Login.
        /// </summary>
        public string MobileNumber { get; private set; }

        /// <summary>
        /// Supplies only the method names assigned to MethodName. A separate
        /// TalsaTroHttpDataRequest is created for each call, so no request object or its result is
        /// shared between calls.
        /// </summary>
        private TalsaTroHttpRequests httpRequests;

        /// <summary>
        /// Turns the deserialized response types into the result objects returned as payloads.
        /// SearchOrders also uses it to convert an order status into its request string.
        /// </summary>
        private TalsaTroParser parser;

        /// <summary>
        /// Written by Login and read by VerifyOtp as the RegKey parameter, so VerifyOtp depends on
        /// a successful Login on this instance. ResendOTP leaves it unchanged.
        /// </summary>
        private string otpRegKey;

        /// <summary>
        /// Written by GetLoginEncryptionKey and used by Login to RSA-encrypt the password, so the
        /// key request must succeed before Login is called.
        /// </summary>
        private string encryptionKey;

        public TalsaTroLoader()
        {
            // Every new loader fires the session manager's temp-session check request before its
            // HTTP helpers are created.
            TickerChartLive.Services.Session.TCLSessionManager.Instance.TriggerClearTempSessionCheckRequest();

            httpRequests = new TalsaTroHttpRequests();
            parser = new TalsaTroParser();
        }

        /// <summary>
        /// First step of the login sequence. On success the payload is the deserialized key
        /// response, and the key is also kept in encryptionKey for Login.
        /// </summary>
        public TalsaTroResponse GetLoginEncryptionKey()
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.GetEncryptionKeyHttpRequest;
                httpRequest.Parameters.Add("clientIp", "1.1.1.1");
                // The language parameter is "ar" when GlobalFlags.IsArabic is set and "en"
                // otherwise. Login uses the same rule.
                httpRequest.Parameters.Add("languageId", GlobalFlags.IsArabic ? "ar" : "en");

                var httpDataResponse = httpRequest.Perform();

                // The failure checks run in a fixed order. A session-expired result wins even if
                // ErrorInfo is also present. With no ErrorInfo the result is an unexpected error.
                // Otherwise ErrorInfo becomes the payload under the trading-server error code.
                // Every method below repeats this pattern.
                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                // If the body deserializes to null, the next line throws. The catch then turns
                // this into an unexpected-error response, and the stored key is left as it was.
                var loginEncryptionKeyResponse = ParseResponseToObject<TalsaTroLoginEncryptionKeyResponse>(httpDataResponse);

                // The key is stored before returning so that a later Login on this instance can
                // use it. A failed call leaves any earlier key in place.
                encryptionKey = loginEncryptionKeyResponse.EncryptionKey;

                return new TalsaTroResponse(true, loginEncryptionKeyResponse, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            // Reached only after an exception has been logged, because every path inside the try
            // returns.
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Second step of the login sequence. It needs encryptionKey from GetLoginEncryptionKey. On
        /// success it records the OTP expiry, mobile number and registration key that the OTP steps
        /// rely on.
        /// </summary>
        public TalsaTroResponse Login(string username, string password)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.LoginHttpRequest;
                httpRequest.Parameters.Add("Domain", "10");
                httpRequest.Parameters.Add("clientIp", "1.1.1.1");
                httpRequest.Parameters.Add("languageId", GlobalFlags.IsArabic ? "ar" : "en");
                // The password is sent in two forms: its SHA-1 hash lowercased here, and an RSA
                // encryption made with the stored server key on the next line.
                httpRequest.Parameters.Add("user_password", CryptographyUtils.Sha1Hash(password).ToLower());
                // Uses the key stored by GetLoginEncryptionKey on this instance. If that call
                // never succeeded, the field has no key to offer.
                httpRequest.Parameters.Add("user_passwordrsa", CryptographyUtils.EncryptRSA(password, encryptionKey));
                httpRequest.Parameters.Add("user_name", username);

                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var loginResponse = ParseResponseToObject<TalsaTroLoginResponse>(httpDataResponse);

                // The expiry is assigned first. If OtpExpiry is missing, this dereference throws
                // before any of the three session values changes, and the call reports an
                // unexpected error.
                OTPExpiryTime = ConversionUtils.ParseExactToDateTime(loginResponse.OtpExpiry.ExpiryDateTime, "yyyyMMddHHmmss");
                MobileNumber = loginResponse.OtpExpiry.MobileNumber;

                // Kept for VerifyOtp, which sends it back as RegKey.
                otpRegKey = loginResponse.OtpExpiry.RegKey;

                return new TalsaTroResponse(true, loginResponse, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Final login step. It pairs the user's code with the registration key stored by Login and
        /// returns the deserialized user response without passing it through the parser.
        /// </summary>
        public TalsaTroResponse VerifyOtp(string verifyCode)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.VerifyOtpHttpRequest;
                // The code is not sent as typed. It first goes through GetHexFromAsciiFromString.
                httpRequest.Parameters.Add("ConfirmationCode", CryptographyUtils.GetHexFromAsciiFromString(verifyCode));
                httpRequest.Parameters.Add("RegKey", otpRegKey);

                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                // Unlike the order calls, a null deserialization result is not turned into a
                // parsing error here. It is returned as a success with a null payload.
                var verifyOtpResponse = ParseResponseToObject<TalsaTroUserResponse>(httpDataResponse);

                return new TalsaTroResponse(true, verifyOtpResponse, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// This method has no try/catch, so an exception from Perform reaches the caller. It also
        /// does not separate session expiry or server errors: any failure, or a null body, gives an
        /// unexpected error.
        /// </summary>
        public TalsaTroResponse Logout()
        {
            TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
            httpRequest.MethodName = httpRequests.LogoutHttpRequest;
            var httpDataResponse = httpRequest.Perform();
            if (httpDataResponse == null || httpRequest.IsSuccess == false)
                return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
            // On success the payload is the boolean true, not a parsed response.
            return new TalsaTroResponse(true, true, TalsaTroErrorCode.VideoTradingErrorCodeNone);
        }
        /// <summary>
        /// Lists orders without filtering by sending empty portfolio, status and date values. It
        /// uses the same method name and parser as SearchOrders.
        /// </summary>
        public TalsaTroResponse GetOpenOrders()
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.ListOrdersHttpRequest;
                // All three filters are sent as empty strings rather than left out.
                httpRequest.Parameters.Add("Portfolio", "");
                httpRequest.Parameters.Add("OrderStatus", "");
                httpRequest.Parameters.Add("CreatedSince", "");

                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var getOrdersResponse = ParseResponseToObject<TalsaTroOrdersResponse>(httpDataResponse);

                // A null from the parser means the body could not be converted. It is reported as
                // a parsing error, which callers can tell apart from a server error.
                var searchResult = parser.ParseSearchOrdersResponse(getOrdersResponse);

                if (searchResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, searchResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Builds an order search from the request info. Portfolio and PageSize are always sent;
        /// every other filter is added only when it has a value.
        /// </summary>
        public TalsaTroResponse SearchOrders(TalsaTroSearchOrdersRequestInfo requestParameters)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.ListOrdersHttpRequest;

                // A null or empty portfolio number is sent as an empty string, so the Portfolio
                // parameter is always present.
                string portfolioId = "";
                if (!string.IsNullOrEmpty(requestParameters.PortfolioNumber))
                    portfolioId = requestParameters.PortfolioNumber;
                httpRequest.Parameters.Add("Portfolio", portfolioId);
                // The enum's integer value is what goes on the wire, so renumbering
                // TalsaTroOrderSide changes the request.
                if (requestParameters.Side != TalsaTroOrderSide.All)
                    httpRequest.Parameters.Add("OrderSide", ConversionUtils.ToString((int)requestParameters.Side));
                // The status is converted by the parser instead of being sent as an integer,
                // unlike the side. All is treated as no filter.
                if (requestParameters.Status != TalsaTroOrderStatus.All)
                    httpRequest.Parameters.Add("OrderStatus", parser.ParseOrderStatusToString(requestParameters.Status));
                // FromDate is optional. When it is set, only its date part is sent, in yyyyMMdd
                // form, so any time of day is dropped.
                if (requestParameters.FromDate != null) 
                    httpRequest.Parameters.Add("CreatedSince", ConversionUtils.ToString((DateTime)requestParameters.FromDate, "yyyyMMdd"));
                if (!string.IsNullOrEmpty(requestParameters.OrderRefrenceNumber))
                    httpRequest.Parameters.Add("OrderReference", requestParameters.OrderRefrenceNumber);
                // The symbol is passed through TrimAbbreviation before sending. PlaceOrder,
                // CancelOrder and EditOrder do the same.
                if (!string.IsNullOrEmpty(requestParameters.Symbol))
                    httpRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(requestParameters.Symbol));
                if (!string.IsNullOrEmpty(requestParameters.LastItem))
                    httpRequest.Parameters.Add("LastItem", requestParameters.LastItem);
                // PageSize is added as it is, not converted to a string as the enum values are. It
                // is sent even when the other filters are absent.
                httpRequest.Parameters.Add("PageSize", requestParameters.PageSize);

                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                // The response shape is the same as in GetOpenOrders, so both share one parser
                // method and give the same kind of result.
                var getOrdersResponse = ParseResponseToObject<TalsaTroOrdersResponse>(httpDataResponse);

                var searchResult = parser.ParseSearchOrdersResponse(getOrdersResponse);

                if (searchResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, searchResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Sends a request with no parameters. On success the payload is the parser's
        /// purchase-power result.
        /// </summary>
        public TalsaTroResponse GetPurchasePower()
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.GetPurchasePowerHttpRequest;
                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var getPurchasingPowerResponse = ParseResponseToObject<TalsaTroPurchasePowerResponse>(httpDataResponse);

                var purchasePowerResult = parser.ParsePurchasePowerResponse(getPurchasingPowerResponse);
                if (purchasePowerResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, purchasePowerResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// The default empty portfolio number is still sent as the Portfolio parameter rather than
        /// left out.
        /// </summary>
        public TalsaTroResponse GetPortfolios(string portfolioNumber = "")
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.GetPortfolioPositionsHttpRequest;
                httpRequest.Parameters.Add("Portfolio", portfolioNumber);
                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var getPortfoliosResponse = ParseResponseToObject<TalsaTroPortfoliosResponse>(httpDataResponse);

                // A null parser result is reported as a parsing error rather than as success with
                // no portfolios.
                var portfoliosResult = parser.ParsePortfoliosResponse(getPortfoliosResponse);
                if (portfoliosResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, portfoliosResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Looks up one order by its reference number. The full-details response is converted by
        /// the parser, and a null result is a parsing error.
        /// </summary>
        public TalsaTroResponse GetOrderDetails(string orderRefrenceNumber)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.GetOrderDetailsHttpRequest;
                httpRequest.Parameters.Add("OrderReference", orderRefrenceNumber);
                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var getOrderDetailsResponse = ParseResponseToObject<TalsaTroFullOrderDetailsResponse>(httpDataResponse);

                var getOrderDetailsResult = parser.ParseOrderDetailsResponse(getOrderDetailsResponse);
                if (getOrderDetailsResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, getOrderDetailsResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Only the request's success is checked. The body is never read, and the success payload
        /// is null.
        /// </summary>
        public TalsaTroResponse CloseAllPositions(string portfolioNumber)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.CloseAllPositionsHttpRequest;
                httpRequest.Parameters.Add("Portfolio", portfolioNumber);
                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                return new TalsaTroResponse(true, null, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Enum values go on the wire as their integer strings, so renumbering TalsaTroOrderSide,
        /// TalsaTroOrderPriceType or TalsaTroTimeParameterType changes the request. Three fields
        /// are optional: Price is sent only for limit orders, DQty only when the disclosed quantity
        /// is above zero, and ExpiryDate only for the Specific time type.
        /// </summary>
        public TalsaTroResponse PlaceOrder(TalsaTroOrderRequestInfo orderRequestInfo)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.PlaceOrderHttpRequest;
                httpRequest.Parameters.Add("Portfolio", orderRequestInfo.PortfolioNumber);
                httpRequest.Parameters.Add("OrderSide", ConversionUtils.ToString((int)orderRequestInfo.Side));
                httpRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(orderRequestInfo.Symbol));
                httpRequest.Parameters.Add("PriceType", ConversionUtils.ToString((int)orderRequestInfo.PriceType));
                httpRequest.Parameters.Add("Qty", orderRequestInfo.Quantity);
                httpRequest.Parameters.Add("TimeType", ConversionUtils.ToString((int)orderRequestInfo.TimeParameterType));
                if (orderRequestInfo.PriceType == TalsaTroOrderPriceType.LimitOrder)
                    httpRequest.Parameters.Add("Price", orderRequestInfo.Price);
                // A zero or negative disclosed quantity leaves DQty out entirely.
                if (orderRequestInfo.DisclosedQuantity > 0)
                    httpRequest.Parameters.Add("DQty", orderRequestInfo.DisclosedQuantity);
                // Other time types send no expiry date, so any ExpiryDate value in the request
                // info is ignored for them.
                if (orderRequestInfo.TimeParameterType == TalsaTroTimeParameterType.Specific)
                    httpRequest.Parameters.Add("ExpiryDate", ConversionUtils.ToString(orderRequestInfo.ExpiryDate, "yyyyMMdd"));

                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                // PlaceOrder and EditOrder share this response type and parser method.
                var orderRequestResponse = ParseResponseToObject<TalsaTroOrderRequestResponse>(httpDataResponse);

                var orderRequestResult = parser.ParseOrderRequestResponse(orderRequestResponse);
                if (orderRequestResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, orderRequestResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Describes the whole order back to the server to cancel it. Unlike PlaceOrder, DQty and
        /// ExpiryDate are always sent, whatever their values.
        /// </summary>
        public TalsaTroResponse CancelOrder(TalsaTroOrderInfo orderInfo)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.CancelOrderHttpRequest;
                httpRequest.Parameters.Add("Portfolio", orderInfo.PortfolioNumber);
                httpRequest.Parameters.Add("OrderReference", orderInfo.OrderRefrenceNumber);
                // The order's OriginalStatus value is sent as it is, not converted through the
                // parser as in SearchOrders.
                httpRequest.Parameters.Add("OrderStatus", orderInfo.OriginalStatus);
                httpRequest.Parameters.Add("OrderSide", ConversionUtils.ToString((int)orderInfo.Side));
                httpRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(orderInfo.Symbol));
                httpRequest.Parameters.Add("PriceType", ConversionUtils.ToString((int)orderInfo.PriceType));
                httpRequest.Parameters.Add("Qty", orderInfo.Quantity);
                httpRequest.Parameters.Add("TimeType", ConversionUtils.ToString((int)orderInfo.TimeParameterType));
                if (orderInfo.PriceType == TalsaTroOrderPriceType.LimitOrder)
                    httpRequest.Parameters.Add("Price", orderInfo.Price);
                httpRequest.Parameters.Add("DQty", orderInfo.DisclosedQuantity);
                // Takes the date from ExpiredDate on the order info, in yyyyMMdd form, and sends
                // it even when the order's time type is not Specific.
                httpRequest.Parameters.Add("ExpiryDate", ConversionUtils.ToString(orderInfo.ExpiredDate, "yyyyMMdd"));

                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var cancelOrderResponse = ParseResponseToObject<TalsaTroCancelOrderResponse>(httpDataResponse);

                // A null result from the cancel parser is reported as a parsing error.
                var cancelOrderResult = parser.PraseCancelOrderResponse(cancelOrderResponse);
                if (cancelOrderResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, cancelOrderResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Takes the same input type as PlaceOrder and follows the same rules for Price, DQty and
        /// ExpiryDate. It also adds OrderReference to name the order being changed.
        /// </summary>
        public TalsaTroResponse EditOrder(TalsaTroOrderRequestInfo editOrderRequestInfo)
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.EditOrderHttpRequest;
                httpRequest.Parameters.Add("Portfolio", editOrderRequestInfo.PortfolioNumber);
                httpRequest.Parameters.Add("OrderReference", editOrderRequestInfo.OrderRefrenceNumber);
                httpRequest.Parameters.Add("OrderSide", ConversionUtils.ToString((int)editOrderRequestInfo.Side));
                httpRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(editOrderRequestInfo.Symbol));
                httpRequest.Parameters.Add("PriceType", ConversionUtils.ToString((int)editOrderRequestInfo.PriceType));
                httpRequest.Parameters.Add("Qty", editOrderRequestInfo.Quantity);
                httpRequest.Parameters.Add("TimeType", ConversionUtils.ToString((int)editOrderRequestInfo.TimeParameterType));
                if (editOrderRequestInfo.PriceType == TalsaTroOrderPriceType.LimitOrder)
                    httpRequest.Parameters.Add("Price", editOrderRequestInfo.Price);
                if (editOrderRequestInfo.DisclosedQuantity > 0)
                    httpRequest.Parameters.Add("DQty", editOrderRequestInfo.DisclosedQuantity);
                if (editOrderRequestInfo.TimeParameterType == TalsaTroTimeParameterType.Specific)
                    httpRequest.Parameters.Add("ExpiryDate", ConversionUtils.ToString(editOrderRequestInfo.ExpiryDate, "yyyyMMdd"));

                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var orderRequestResponse = ParseResponseToObject<TalsaTroOrderRequestResponse>(httpDataResponse);

                var orderRequestResult = parser.ParseOrderRequestResponse(orderRequestResponse);
                if (orderRequestResult == null)
                    return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingParsingError);

                return new TalsaTroResponse(true, orderRequestResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Asks for a new OTP. The response is read as a login response, but only the expiry time
        /// is taken from it.
        /// </summary>
        public TalsaTroResponse ResendOTP()
        {
            try
            {
                TalsaTroHttpDataRequest httpRequest = new TalsaTroHttpDataRequest();
                httpRequest.MethodName = httpRequests.ResendOtpHttpRequest;
                var httpDataResponse = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    if (httpRequest.IsSessionExpired)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingSandSessionExpired);

                    if (httpRequest.ErrorInfo == null)
                        return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);

                    return new TalsaTroResponse(false, httpRequest.ErrorInfo, TalsaTroErrorCode.VideoTradingErrorTradingServer);
                }

                var loginResponse = ParseResponseToObject<TalsaTroLoginResponse>(httpDataResponse);
                // Only OTPExpiryTime is updated. The registration key and mobile number from Login
                // stay as they were, so VerifyOtp still sends the RegKey stored by Login.
                OTPExpiryTime = ConversionUtils.ParseExactToDateTime(loginResponse.OtpExpiry.ExpiryDateTime, "yyyyMMddHHmmss");
                return new TalsaTroResponse(true, loginResponse, TalsaTroErrorCode.VideoTradingErrorCodeNone);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Makes no HTTP request of its own. It passes TalsaTroService.Instance and the user id to
        /// BrokersController.RegisterUser and wraps the result.
        /// </summary>
        public TalsaTroResponse RegisterTalsaTroUser(string userId)
        {
            try
            {
                var registerUserResult = BrokersController.RegisterUser(TalsaTroService.Instance, userId);

                // On success the payload is the whole registration result. Any failure, whatever
                // its cause, is reported as an unexpected error with a null payload.
                if (registerUserResult.IsSuccess)
                    return new TalsaTroResponse(registerUserResult.IsSuccess, registerUserResult, TalsaTroErrorCode.VideoTradingErrorCodeNone);

                return new TalsaTroResponse(registerUserResult.IsSuccess, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return new TalsaTroResponse(false, null, TalsaTroErrorCode.VideoTradingUnexpectedError);
        }

        /// <summary>
        /// Deserializes with Json.NET's default settings. Any exception it throws reaches the
        /// calling method's catch.
        /// </summary>
        private T ParseResponseToObject<T>(string response)
        {
            return JsonConvert.DeserializeObject<T>(response);
        }
    }
}
