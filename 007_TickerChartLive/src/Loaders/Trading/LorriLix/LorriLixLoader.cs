/*
 * Sends login, one-time-code, customer, portfolio, position, order, transfer and session calls to
 * the broker's trading server, and turns each reply into application models through
 * LorriLixParser. Each server call fills the Parameters of a typed request and calls Perform.
 * Where the method has these checks, they run in this order: a null reply, then IsSuccess with
 * IsSessionExpired and ErrorInfo, then a null parse result. Exceptions are logged and mapped to a
 * generic error in every method except Logout. Only Login and VerifyOtp write the stored session
 * values, and VerifyOtp, ResendOTP and RefreshSession send them back. The other server calls add
 * only their own arguments, and RegisterLorriLixUser goes through BrokersController instead of a
 * server request.
 */
namespace TickerChartLive.Loaders.Trading.LorriLix
{
    using System;
    using System.Collections.Generic;

    using global::Common.ServerLogger;
    using global::Common;
    using TickerChartLive.Services;
    using TickerChartLive.Services.Trading;
    using TickerChartLive.Loaders.Trading.Common.Responses;
    using TickerChartLive.Loaders.Trading.LorriLix.Responses;
    using TickerChartLive.Services.Trading.LorriLix;
    using TickerChartLive_Properties;

    /// <summary>
    /// Client for the broker's trading server. Each public call builds one LorriLixHttpDataRequest,
    /// performs it and maps the outcome to a LorriLixResponse of success flag, payload and
    /// LorriLixErrorCode. Login must run before VerifyOtp and ResendOTP, because those send the
    /// Token that Login stores.
    /// </summary>
    public class LorriLixLoader
    {
        #region variables

        /// <summary>
        /// Written only by Login, from the raw login reply. VerifyOtp and ResendOTP send it under
        /// the SessionID key, so it is null until a Login on this instance succeeds.
        /// </summary>
        private string token;
        /// <summary>
        /// Written by Login and then replaced by a successful VerifyOtp. RefreshSession sends
        /// whichever of the two wrote it last.
        /// </summary>
        private string sessionId;
        /// <summary>
        /// Set together with sessionId by Login and VerifyOtp from their parsed results. No request
        /// built here reads it; it is only exposed through RefreshRate.
        /// </summary>
        private int refreshRate;

        /// <summary>
        /// Supplies MethodName for every LorriLixHttpDataRequest built here. CancelOrder and
        /// CancelMultipleOrders share CancelOrderHttpRequest, and GetOrders and SearchOrders share
        /// GetOrdersHttpRequest, so changing one of those entries affects both methods.
        /// </summary>
        private LorriLixHttpRequests lorriLixHttpRequests;

        /// <summary>
        /// Converts each reply's Data into application models, and converts order statuses and
        /// account info into server form for outgoing requests. Every caller here reports a null
        /// parse result as InvalidXMLContent.
        /// </summary>
        private LorriLixParser targetParser;

        #endregion variables

        #region properties

        /// <summary>
        /// Public read, private write, so only Login can change it. Reading it before a successful
        /// Login gives null.
        /// </summary>
        public string Token
        {
            get
            {
                return token;
            }

            private set
            {
                token = value;
            }
        }

        /// <summary>
        /// Login sets it and a successful VerifyOtp replaces it. A failed call of either leaves the
        /// earlier value untouched.
        /// </summary>
        public string SessionID
        {
            get
            {
                return sessionId;
            }

            private set
            {
                sessionId = value;
            }
        }

        /// <summary>
        /// Holds the value from the latest successful Login or VerifyOtp. This class never acts on
        /// it.
        /// </summary>
        public int RefreshRate
        {
            get
            {
                return refreshRate;
            }

            private set
            {
                refreshRate = value;
            }
        }

        #endregion properties

        #region constructors
        /// <summary>
        /// Each instance keeps its own session values, so the Token and SessionID of one loader are
        /// not visible to another loader.
        /// </summary>
        public LorriLixLoader()
        {
            // Runs before the helpers are built. Login and ResendOTP later read
            // GlobalFlags.IsArabic to choose the Lang parameter.
            GlobalFlags.Init();

            // Both helpers are created once here and reused by every call on this instance.
            lorriLixHttpRequests = new LorriLixHttpRequests();
            targetParser = new LorriLixParser();
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// authenticates the user
        /// </summary>
        /// <param name="username">username provided by the user</param>
        /// <param name="password">password provided by the user</param>
        /// <returns> response info containing success status, LorriLixLoginInfo object and error code

        public LorriLixResponse Login(string username, string password)
        {
            try
            {
                // The type argument fixes the type of Data on the result of Perform; here Data is
                // a LorriLixLoginResponse.
                var dataRequest = new LorriLixHttpDataRequest<LorriLixLoginResponse>();
                dataRequest.MethodName = lorriLixHttpRequests.LoginHttpRequest;
                // The user name and password go to the server under the TradeIdentifier and
                // SecurityIdentifier keys, not under names like UserName.
                dataRequest.Parameters.Add("TradeIdentifier", username);
                dataRequest.Parameters.Add("SecurityIdentifier", password);
                // Sends Ar when GlobalFlags.IsArabic is set and En otherwise.
                // GetTransferedAccounts and TransferCash always send En, whatever the flag says.
                dataRequest.Parameters.Add("Lang", GlobalFlags.IsArabic ? "Ar" : "En");

                LorriLixBaseResponse<LorriLixLoginResponse> lorriLixBaseResponse = dataRequest.Perform();

                // A null reply is checked before IsSuccess, so it is reported as InvalidXMLContent
                // whatever IsSuccess holds.
                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    // Expiry is checked before ErrorInfo. An expired session returns
                    // ServerSessionExpired with no payload, even when ErrorInfo is also set.
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        // An unsuccessful request without ErrorInfo has nothing to show the user,
                        // so it maps to the generic Error.
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        // The server's ErrorInfo becomes the payload so the caller can show it.
                        // The same mapping repeats in the server calls below; Logout leaves out
                        // the expiry branch.
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // Parsing runs only after a successful request, so the parser never sees the Data
                // of a failed one.
                LorriLixLoginInfo loginInfo = targetParser.ParseLoginInfo(lorriLixBaseResponse.Data);

                if (loginInfo == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                // These assignments run only after parsing succeeds, so a rejected or unparsable
                // login keeps the previous Token, SessionID and RefreshRate. Token comes from the
                // raw reply, while SessionID and RefreshRate come from the parsed loginInfo.
                Token = lorriLixBaseResponse.Data.Token;
                SessionID = loginInfo.SessionID;
                RefreshRate = loginInfo.RefreshRate;

                // On success the payload is the parsed LorriLixLoginInfo itself.
                return new LorriLixResponse(true, loginInfo, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                // An exception from building, performing or parsing the request is logged here and
                // falls through to the generic Error return.
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// check if the OTP code provided by the user is valid 
        /// </summary>
        /// <param name="username"> username provided by the user</param>
        /// <param name="verifyCode">code sent to the user email</param>
        /// <returns>response info containing success status bool event and error code

        public LorriLixResponse VerifyOtp(string username, string verifyCode)
        {
            try
            {
                // The reply Data is a LorriLixVaildateOTPResponse, which ParseVerifyOTPInfo turns
                // into the session values below.
                var dataRequest = new LorriLixHttpDataRequest<LorriLixVaildateOTPResponse>();
                dataRequest.MethodName = lorriLixHttpRequests.VerifyOtpHttpRequest;

                dataRequest.Parameters.Add("UserName", username);
                // The key is SessionID, but the value is the Token that Login stored, not the
                // SessionID property. Before any successful Login it is null.
                dataRequest.Parameters.Add("SessionID", Token);
                dataRequest.Parameters.Add("code", verifyCode);

                LorriLixBaseResponse<LorriLixVaildateOTPResponse> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                // Same failure mapping as Login. None of the failure branches change the stored
                // session values.
                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // The parsed info carries the SessionID and RefreshRate that take over from the
                // ones Login stored.
                QuataLinVerfiyOTPInfo vailadteOTPInfo = targetParser.ParseVerifyOTPInfo(lorriLixBaseResponse.Data);

                if (vailadteOTPInfo == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                // Overwrites the SessionID and RefreshRate from Login. Token stays as Login left
                // it, so a later ResendOTP still sends the Login token.
                SessionID = vailadteOTPInfo.SessionID;
                RefreshRate = vailadteOTPInfo.RefreshRate;

                // The payload is only true; callers read the new session values through SessionID
                // and RefreshRate.
                return new LorriLixResponse(true, true, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, false, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// request the broker server to resend the verification code
        /// </summary>
        /// <param name="username">user name provided by the user</param>
        /// <returns> response info containing success status bool event and error code

        public LorriLixResponse ResendOTP(string username)
        {
            try
            {
                // Typed as string because nothing is parsed from this reply. Only whether Perform
                // returns a value and IsSuccess is set decide the outcome.
                var dataRequest = new LorriLixHttpDataRequest<string>();
                dataRequest.MethodName = lorriLixHttpRequests.ResendOtpHttpRequest;

                dataRequest.Parameters.Add("UserName", username);
                // As in VerifyOtp, the Login Token goes under the SessionID key.
                dataRequest.Parameters.Add("SessionID", Token);
                dataRequest.Parameters.Add("Lang", GlobalFlags.IsArabic ? "Ar" : "En");
                // TradeProvider is a fixed value sent with every resend.
                dataRequest.Parameters.Add("TradeProvider", "MSDK");

                // The reply object is not kept. A non-null reply followed by IsSuccess counts as
                // success.
                if (dataRequest.Perform() == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, false, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, false, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // The success payload is true, with no data from the server attached.
                return new LorriLixResponse(true, true, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, false, LorriLixErrorCode.Error);


        }

        /// <summary>
        /// Fetches customer data for a user name and returns the parsed LorriLixUserInfo as
        /// payload. GetTransferedAccounts later reads CustomerNumber from such a LorriLixUserInfo.
        /// </summary>
        public LorriLixResponse GetCustomerInfo(string userName)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixCustomerDataResponse>();
                dataRequest.MethodName = lorriLixHttpRequests.GetCustomerInfoHttpRequest;

                // The user name is sent under the key SymbolCheck. Renaming the key changes what
                // the server receives.
                dataRequest.Parameters.Add("SymbolCheck", userName);

                LorriLixBaseResponse<LorriLixCustomerDataResponse> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // A null LorriLixUserInfo from the parser is reported as InvalidXMLContent.
                LorriLixUserInfo userInfo = targetParser.ParseUserInfo(lorriLixBaseResponse.Data);

                if (userInfo == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, userInfo, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests user portfolio list
        /// </summary>
        /// <param name="customerNumber">application unique customer number</param>
        /// <returns>response info containing success status, List LorriLixPortfolioInfo object and error code

        public LorriLixResponse GetPortfolios(string customerNumber)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixPortfolioInfoResponse[]>();
                dataRequest.MethodName = lorriLixHttpRequests.GetPortfoliosHttpRequest;

                // The customer number goes under the key customerId, which starts with a lowercase
                // c.
                dataRequest.Parameters.Add("customerId", customerNumber);

                LorriLixBaseResponse<LorriLixPortfolioInfoResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // The reply array becomes a list. Only a null list counts as InvalidXMLContent, so
                // any non-null list, even an empty one, is returned as a success.
                List<LorriLixPortfolioInfo> portfolios = targetParser.ParsePortfolios(lorriLixBaseResponse.Data);

                if (portfolios == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, portfolios, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests portfolio positions list
        /// </summary>
        /// <param name="portfolioNumber">application unique portfolio(account) number</param>
        /// <returns>response info containing success status, List LorriLixPositionInfo object and error code
        public LorriLixResponse GetPositions(string portfolioNumber)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixPositionInfoResponse[]>();
                dataRequest.MethodName = lorriLixHttpRequests.GetPositionsHttpRequest;

                // The key here is portfolioNumber. Each portfolio call uses its own key
                // (portfoliono, Portfolio, TradingAccount), so copy the key from the method being
                // changed.
                dataRequest.Parameters.Add("portfolioNumber", portfolioNumber);

                LorriLixBaseResponse<LorriLixPositionInfoResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // ParsePositions receives the requested portfolio number together with the reply
                // rows. As with portfolios, an empty list is still a success.
                List<LorriLixPositionInfo> positions = targetParser.ParsePositions(portfolioNumber, lorriLixBaseResponse.Data);

                if (positions == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, positions, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests portfolio purchase power information
        /// </summary>
        /// <param name="portfolioNumber">application unique portfolio number</param>
        /// <returns>response info containing success status, LorriLixPurchasePowerInfo object and error code

        public LorriLixResponse GetPortfolioPurshasePower(string portfolioNumber)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixPurchasePowerResponse>();
                dataRequest.MethodName = lorriLixHttpRequests.GetPortfolioPurchasePowerHttpRequest;

                // For purchase power the portfolio key is portfoliono, all lowercase.
                dataRequest.Parameters.Add("portfoliono", portfolioNumber);

                LorriLixBaseResponse<LorriLixPurchasePowerResponse> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // ParsePurchasePower also receives the requested portfolio number together with
                // the reply Data.
                LorriLixPurchasePowerInfo purchasePowerInfo = targetParser.ParsePurchasePower(portfolioNumber, lorriLixBaseResponse.Data);

                if (purchasePowerInfo == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, purchasePowerInfo, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests the order list based on the provided portfoli
        /// </summary>
        /// <param name="portfolioNumber">an application unique portfolio number </param>
        /// <returns>response info containing success status, List of LorriLixOrderInfo and error code

        public LorriLixResponse GetOrders(string portfolioNumber)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixOrderInfoResponse[]>();
                dataRequest.MethodName = lorriLixHttpRequests.GetOrdersHttpRequest;

                // Only the portfolio is sent. SearchOrders calls the same server method and can
                // add filters.
                dataRequest.Parameters.Add("Portfolio", portfolioNumber);

                LorriLixBaseResponse<LorriLixOrderInfoResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // ParseOrders is shared with SearchOrders, so both methods return the same
                // LorriLixOrderInfo list shape.
                List<LorriLixOrderInfo> orders = targetParser.ParseOrders(lorriLixBaseResponse.Data);

                if (orders == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, orders, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests the order list based on the a search criteria provided
        /// </summary>
        /// <param name="requestParameters"> orders filteration critria provided by the user</param>
        /// <returns> response info containing success status, List of LorriLixOrderInfo and error code

        public LorriLixResponse SearchOrders(LorriLixSearchOrdersRequestInfo requestParameters)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixOrderInfoResponse[]>();
                // Reuses the GetOrders server method. The optional parameters below narrow its
                // result.
                dataRequest.MethodName = lorriLixHttpRequests.GetOrdersHttpRequest;

                // A null requestParameters throws here and ends as a logged Error. An empty or
                // null PortfolioNumber means no Portfolio filter is sent.
                if (!string.IsNullOrEmpty(requestParameters.PortfolioNumber))
                {
                    dataRequest.Parameters.Add("Portfolio", requestParameters.PortfolioNumber);
                }

                if (requestParameters.Side != LorriLixOrderSide.None)
                {
                    // The enum is sent as its integer value. Renumbering or reordering
                    // LorriLixOrderSide changes what the server receives.
                    dataRequest.Parameters.Add("Side", ConversionUtils.ToString((int)requestParameters.Side));
                }

                // All means no status filter. Any other status goes through
                // OrderStatusToServerFormat, the same conversion EditOrder uses.
                if (requestParameters.Status != LorriLixOrderStatus.All)
                {
                    dataRequest.Parameters.Add("Status", targetParser.OrderStatusToServerFormat(requestParameters.Status));
                }

                // Unlike the other filters, both dates are sent on every search, in the "s"
                // format. For example, an empty portfolio with Side None and Status All sends only
                // DateFrom and DateTo, plus OrderID or Symbol if those are set.
                dataRequest.Parameters.Add("DateFrom", ConversionUtils.ToString(requestParameters.FromDate, "s"));
                dataRequest.Parameters.Add("DateTo", ConversionUtils.ToString(requestParameters.ToDate, "s"));

                // The ClOrdID filter is sent under the key OrderID, the same key EditOrder and the
                // cancel calls use.
                if (!string.IsNullOrEmpty(requestParameters.OrderClordID))
                {
                    dataRequest.Parameters.Add("OrderID", requestParameters.OrderClordID);
                }

                if (!string.IsNullOrEmpty(requestParameters.Symbol))
                {
                    // The symbol goes through TrimAbbreviation before sending, as it does in every
                    // order call here.
                    dataRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(requestParameters.Symbol));
                }

                LorriLixBaseResponse<LorriLixOrderInfoResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // Results are parsed with the same ParseOrders call as GetOrders.
                List<LorriLixOrderInfo> orders = targetParser.ParseOrders(lorriLixBaseResponse.Data);

                if (orders == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, orders, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// places a new order in the broker server
        /// </summary>
        /// <param name="orderRequestInfo">new order information provided by the user in addition to some additional application generated fields
        /// </param>
        /// <returns>  response info containing success status, event bool and error code

        public LorriLixResponse PlaceOrder(LorriLixOrderRequestInfo orderRequestInfo)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<string>();
                dataRequest.MethodName = lorriLixHttpRequests.PlaceOrderHttpRequest;

                // ActionType New is sent only by PlaceOrder. EditOrder and GetOrderCommission
                // build the same order fields without it.
                dataRequest.Parameters.Add("ActionType", "New");

                dataRequest.Parameters.Add("Portfolio", orderRequestInfo.PortfolioNumber);
                dataRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(orderRequestInfo.Symbol));

                // Side, Type and TimeInForce are sent as enum integers, the same way in
                // PlaceOrder, GetOrderCommission and EditOrder. A change here usually needs the
                // same change in the other two.
                dataRequest.Parameters.Add("Side", ConversionUtils.ToString((int)orderRequestInfo.Side));
                dataRequest.Parameters.Add("Type", ConversionUtils.ToString((int)orderRequestInfo.PriceType));
                dataRequest.Parameters.Add("TimeInForce", ConversionUtils.ToString((int)orderRequestInfo.TimeParameterType));
                // Quantity is added as is, not through ConversionUtils like the enum fields above
                // it.
                dataRequest.Parameters.Add("OrderQty", orderRequestInfo.Quantity);

                // Price is sent only for LIMIT orders. Other price types leave it out even when
                // Price holds a value.
                if (orderRequestInfo.PriceType == LorriLixOrderPriceType.LIMIT)
                {
                    dataRequest.Parameters.Add("Price", orderRequestInfo.Price);
                }

                // Disclosed quantity is sent from 50000 up: a Quantity of 49999 omits
                // DisclosedQty, and 50000 sends DisclosedQuantity. GetOrderCommission and
                // EditOrder use the same threshold.
                if (orderRequestInfo.Quantity >= 50000)
                {
                    dataRequest.Parameters.Add("DisclosedQty", orderRequestInfo.DisclosedQuantity);
                }

                // ExpireDate is sent only for GoodTillDate, in the "s" format. Other time-in-force
                // values ignore ExpiryDate.
                if (orderRequestInfo.TimeParameterType == LorriLixTimeParameterType.GoodTillDate)
                {
                    dataRequest.Parameters.Add("ExpireDate", ConversionUtils.ToString(orderRequestInfo.ExpiryDate, "s"));
                }

                // The reply body is not parsed. A non-null reply and IsSuccess are enough for
                // success.
                if (dataRequest.Perform() == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, false, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, false, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // The success payload is true. The new order's details are not read from the
                // reply.
                return new LorriLixResponse(true, true, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, false, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests the order commission estimation based on the provided order information
        /// </summary>
        /// <param name="orderInfo">order information provided by the user in addition to some additional application generated fields
        /// </param>
        /// <returns>  response info containing success status, LorriLixOrderCommissionDetails and error code

        public LorriLixResponse GetOrderCommission(LorriLixOrderRequestInfo orderInfo)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixOrderCommissionResponse>();
                dataRequest.MethodName = lorriLixHttpRequests.GetOrderCommissionHttpRequest;

                // Sends the same order fields as PlaceOrder, minus ActionType. If the two drift
                // apart, the estimate describes a different order from the one PlaceOrder sends.
                dataRequest.Parameters.Add("Portfolio", orderInfo.PortfolioNumber);
                dataRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(orderInfo.Symbol));

                dataRequest.Parameters.Add("Side", ConversionUtils.ToString((int)orderInfo.Side));
                dataRequest.Parameters.Add("Type", ConversionUtils.ToString((int)orderInfo.PriceType));
                dataRequest.Parameters.Add("TimeInForce", ConversionUtils.ToString((int)orderInfo.TimeParameterType));
                dataRequest.Parameters.Add("OrderQty", orderInfo.Quantity);

                if (orderInfo.PriceType == LorriLixOrderPriceType.LIMIT)
                {
                    dataRequest.Parameters.Add("Price", orderInfo.Price);
                }

                // Same threshold as PlaceOrder: DisclosedQty is included only when Quantity is
                // 50000 or more.
                if (orderInfo.Quantity >= 50000)
                {
                    dataRequest.Parameters.Add("DisclosedQty", orderInfo.DisclosedQuantity);
                }

                if (orderInfo.TimeParameterType == LorriLixTimeParameterType.GoodTillDate)
                {
                    dataRequest.Parameters.Add("ExpireDate", ConversionUtils.ToString(orderInfo.ExpiryDate, "s"));
                }

                // Unlike PlaceOrder, the reply here is kept, because its Data holds the commission
                // figures.
                LorriLixBaseResponse<LorriLixOrderCommissionResponse> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }
                // PraseOrderCommissionResponse turns the reply into
                // LorriLixOrderCommissionDetails. A null result is reported as InvalidXMLContent.
                LorriLixOrderCommissionDetails orderCommissionDetails = targetParser.PraseOrderCommissionResponse(lorriLixBaseResponse.Data);

                if (orderCommissionDetails == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, orderCommissionDetails, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, false, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests the maximum allowed order quantity based on the provided portfolio , symbol and price
        /// </summary>
        /// <param name="portfolioNumber"> existing user valid portfolio number</param>
        /// <param name="symbol"> instrument symbol desplay string i.e.  (comany code + CodeSeparator + exchange code)</param>
        /// <param name="price"> valid limit for the order </param>
        /// <returns>  response info containing success status, int event and error code

        public LorriLixResponse GetMaximumQuantity(string portfolioNumber, string symbol, double price)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<string>();
                dataRequest.MethodName = lorriLixHttpRequests.GetMaximumQuantityHttpRequest;

                // The symbol is trimmed and the price is turned into text with ConversionUtils
                // before both are sent.
                dataRequest.Parameters.Add("Portfolio", portfolioNumber);
                dataRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(symbol));
                dataRequest.Parameters.Add("Price", ConversionUtils.ToString(price));

                // Data is a plain string here. It is turned into the int payload only after the
                // failure checks pass.
                LorriLixBaseResponse<string> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // The payload is the int from ConversionUtils.ToInt applied to the reply text, not
                // the raw string.
                return new LorriLixResponse(true, ConversionUtils.ToInt(lorriLixBaseResponse.Data), LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// update a placed order information in the broker server
        /// </summary>
        /// <param name="editOrderRequestInfo">updated order information provided by the user in addition to some additional application generated fields
        /// </param>
        /// <returns> response info containing success status, event bool and error code

        public LorriLixResponse EditOrder(LorriLixOrderRequestInfo editOrderRequestInfo)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<string>();
                dataRequest.MethodName = lorriLixHttpRequests.EditOrderHttpRequest;

                // OrderID selects the order to change. The other fields describe the order as it
                // should look after the edit.
                dataRequest.Parameters.Add("Portfolio", editOrderRequestInfo.PortfolioNumber);
                dataRequest.Parameters.Add("OrderID", editOrderRequestInfo.OrderClordId);
                dataRequest.Parameters.Add("Symbol", StringSearchUtil.TrimAbbreviation(editOrderRequestInfo.Symbol));

                dataRequest.Parameters.Add("Side", ConversionUtils.ToString((int)editOrderRequestInfo.Side));
                dataRequest.Parameters.Add("Type", ConversionUtils.ToString((int)editOrderRequestInfo.PriceType));
                dataRequest.Parameters.Add("TimeInForce", ConversionUtils.ToString((int)editOrderRequestInfo.TimeParameterType));
                dataRequest.Parameters.Add("OrderQty", editOrderRequestInfo.Quantity);

                // Status is always sent on an edit, converted with the same
                // OrderStatusToServerFormat that SearchOrders uses.
                dataRequest.Parameters.Add("Status", targetParser.OrderStatusToServerFormat(editOrderRequestInfo.Status));

                if (editOrderRequestInfo.PriceType == LorriLixOrderPriceType.LIMIT)
                {
                    dataRequest.Parameters.Add("Price", editOrderRequestInfo.Price);
                }

                // Same 50000 threshold for DisclosedQty as in PlaceOrder and GetOrderCommission.
                if (editOrderRequestInfo.Quantity >= 50000)
                {
                    dataRequest.Parameters.Add("DisclosedQty", editOrderRequestInfo.DisclosedQuantity);
                }

                if (editOrderRequestInfo.TimeParameterType == LorriLixTimeParameterType.GoodTillDate)
                {
                    dataRequest.Parameters.Add("ExpireDate", ConversionUtils.ToString(editOrderRequestInfo.ExpiryDate, "s"));
                }

                // As with PlaceOrder, the reply body is not parsed. Success yields payload true.
                if (dataRequest.Perform() == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, false, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, false, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                return new LorriLixResponse(true, true, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, false, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// request order details of the provided order
        /// </summary>
        /// <param name="account"> account number provided by the order</param>
        /// <param name="orderClordId">application order id</param>
        /// <returns>response info containing success status, List of LorriLixOrderExecutionInfo and error code

        public LorriLixResponse GetOrderDetails(string account, string orderClordId)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixOrderExecutionResponse[]>();
                dataRequest.MethodName = lorriLixHttpRequests.GetOrderDetailsHttpRequest;

                // The account argument is sent under the Portfolio key, together with the order
                // id.
                dataRequest.Parameters.Add("Portfolio", account);
                dataRequest.Parameters.Add("OrderID", orderClordId);

                LorriLixBaseResponse<LorriLixOrderExecutionResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // Executions come back as a list. A non-null empty list is a success.
                List<LorriLixOrderExecutionInfo> orderDetails = targetParser.ParseOrderDetailsResponse(lorriLixBaseResponse.Data);

                if (orderDetails == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, orderDetails, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// cancel a previously placed order in the broker server
        /// </summary>
        /// <param name="portfolioNumber">application unique portfolio number</param>
        /// <param name="orderClordid">application generated order id</param>
        /// <returns>response info containing success status, List of LorriLixCancelOrderResultData and error code

        public LorriLixResponse CancelOrder(string portfolioNumber, string orderClordid)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixCancelOrderResponse[]>();
                dataRequest.MethodName = lorriLixHttpRequests.CancelOrderHttpRequest;

                // Here the portfolio number is sent under TradingAccount, not Portfolio.
                dataRequest.Parameters.Add("TradingAccount", portfolioNumber);
                dataRequest.Parameters.Add("OrderID", orderClordid);

                LorriLixBaseResponse<LorriLixCancelOrderResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // A true success flag means the request and the parsing went through. The list
                // holds what PraseCancelOrderResponse read for the orders.
                List<LorriLixCancelOrderResultData> cancelOrderResult = targetParser.PraseCancelOrderResponse(lorriLixBaseResponse.Data);

                if (cancelOrderResult == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, cancelOrderResult, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// cancel multiple orders
        /// </summary>
        /// <param name="portfolioNumber">prtfolio number</param>
        /// <param name="ordersClordIds">orders client id</param>
        /// <returns>response info containing success status, List of LorriLixCancelOrderResultData and error code</returns>
        public LorriLixResponse CancelMultipleOrders(string portfolioNumber, List<string> ordersClordIds)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixCancelOrderResponse[]>();
                // Same server method and reply type as CancelOrder. Only the OrderID value
                // differs.
                dataRequest.MethodName = lorriLixHttpRequests.CancelOrderHttpRequest;

                dataRequest.Parameters.Add("TradingAccount", portfolioNumber);
                // Ids are joined with semicolons, so ["A1", "B2"] sends "A1;B2" and a single id is
                // sent with no separator. An empty list sends an empty string, and a null list
                // makes string.Join throw, which ends as a logged Error.
                dataRequest.Parameters.Add("OrderID", string.Join(";", ordersClordIds));


                LorriLixBaseResponse<LorriLixCancelOrderResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, false, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // Parsed with the same PraseCancelOrderResponse as CancelOrder, so both return the
                // same result shape.
                List<LorriLixCancelOrderResultData> cancelOrderResult = targetParser.PraseCancelOrderResponse(lorriLixBaseResponse.Data);

                if (cancelOrderResult == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, cancelOrderResult, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// logout from the broker server to end the work session
        /// </summary>
        /// <returns> response info containing success status, bool event and error code

        public LorriLixResponse Logout()
        {
            // No parameters are added, so the request carries none of this loader's stored values.
            var dataRequest = new LorriLixHttpDataRequest<string>();
            dataRequest.MethodName = lorriLixHttpRequests.LogoutHttpRequest;

            // There is no try/catch in this method, so an exception from Perform reaches the
            // caller instead of becoming an Error response.
            if (dataRequest.Perform() == null)
            {
                return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
            }

            // IsSessionExpired is not checked here. An unsuccessful logout is mapped only on
            // whether ErrorInfo is set.
            if (!dataRequest.IsSuccess)
            {
                if (dataRequest.ErrorInfo == null)
                {
                    return new LorriLixResponse(false, false, LorriLixErrorCode.Error);

                }
                else
                {
                    return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                }
            }

            // Token, SessionID and RefreshRate are left as they are after logout and still hold
            // the last session's values.
            return new LorriLixResponse(true, true, LorriLixErrorCode.Sucessful);
        }

        /// <summary>
        /// registers the trading user and adds its broker to the user's available brokers list
        /// </summary>
        /// <param name="userId">trading user</param>
        /// <returns>response info containing success status, admin response data object and error code</returns>

        public LorriLixResponse RegisterLorriLixUser(string userId)
        {
            try
            {
                // Goes through BrokersController with the service singleton instead of a
                // LorriLixHttpDataRequest, so none of the reply checks above apply. A null result
                // throws on the next line and ends as a logged Error.
                BrokerRegisterUserResponse brokerRegisterUserResponse = BrokersController.RegisterUser(LorriLixService.Instance, userId);

                // On success the whole BrokerRegisterUserResponse is the payload. On failure the
                // payload is null and the code is Error, never ServerError.
                if (brokerRegisterUserResponse.IsSuccess)
                {
                    return new LorriLixResponse(brokerRegisterUserResponse.IsSuccess, brokerRegisterUserResponse, LorriLixErrorCode.Sucessful);
                }
                else
                {
                    return new LorriLixResponse(brokerRegisterUserResponse.IsSuccess, null, LorriLixErrorCode.Error);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// requests the transfered list of accounts
        /// </summary>
        /// <param name="customerInfo">The customer information</param>
        /// <returns>response info containing success status, an object of LorriLixAccountsData class and error code </returns>
        public LorriLixResponse GetTransferedAccounts(LorriLixUserInfo customerInfo)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<LorriLixAccountResponse[]>();
                dataRequest.MethodName = lorriLixHttpRequests.GetTransferAccountsListHttpRequest;

                // Only CustomerNumber is read from customerInfo. A null customerInfo throws here
                // and ends as a logged Error.
                dataRequest.Parameters.Add("CID", customerInfo.CustomerNumber);
                // Lang is fixed to En here, whatever GlobalFlags.IsArabic says.
                dataRequest.Parameters.Add("Lang", "En");

                LorriLixBaseResponse<LorriLixAccountResponse[]> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // ParseTransferAccountsListResponse turns the account array into one
                // LorriLixAccountsData. A null result is reported as InvalidXMLContent.
                LorriLixAccountsData transferAccountsListInfo = targetParser.ParseTransferAccountsListResponse(lorriLixBaseResponse.Data);

                if (transferAccountsListInfo == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, transferAccountsListInfo, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// sends a cash transfer request to the server
        /// </summary>
        /// <param name="requestInfo"> an object containing transfer information </param>
        /// <returns> response info containing success status, a string object and error code </returns>
        public LorriLixResponse TransferCash(LorriLixTransferCashRequestInfo requestInfo)
        {
            try
            {
                var dataRequest = new LorriLixHttpDataRequest<string>();
                dataRequest.MethodName = lorriLixHttpRequests.TransferAccountCashHttpRequest;

                // Three customer identifiers are sent under separate keys: CID, CustomerID and
                // CustomerLoginName, taken from CustomerNumber, CustomerId and UserId.
                dataRequest.Parameters.Add("CID", requestInfo.CustomerNumber);
                dataRequest.Parameters.Add("CustomerID", requestInfo.CustomerId);
                dataRequest.Parameters.Add("CustomerLoginName", requestInfo.UserId);
                // Both accounts are sent as the dictionaries that AccountInfoToDictionary builds,
                // not as plain account numbers.
                dataRequest.Parameters.Add("FromAccount", targetParser.AccountInfoToDictionary(requestInfo.FromAccount));
                dataRequest.Parameters.Add("ToAccount", targetParser.AccountInfoToDictionary(requestInfo.ToAccount));
                dataRequest.Parameters.Add("Lang", "En");

                // Amount is turned into text with ConversionUtils before it is added.
                dataRequest.Parameters.Add("Amount", ConversionUtils.ToString(requestInfo.Amount));

                // The same channel value goes under both spellings of the key. Removing either one
                // changes the request the server receives.
                dataRequest.Parameters.Add("TransferChanal", requestInfo.Channel);
                dataRequest.Parameters.Add("TransferChannel", requestInfo.Channel);
                // The IPO and Gtn fields are added whether or not they are set on requestInfo.
                dataRequest.Parameters.Add("IPORefrenceNumber", requestInfo.IPORefrenceNumber);
                dataRequest.Parameters.Add("IPOSymbol", requestInfo.IPOSymbol);
                dataRequest.Parameters.Add("TransferType", requestInfo.TransferType);
                dataRequest.Parameters.Add("GtnCashAccount", requestInfo.GtnCashAccount);
                dataRequest.Parameters.Add("GtnPortfolio", requestInfo.GtnPortfolio);

                LorriLixBaseResponse<string> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // The payload is the reply's string Data passed through ConversionUtils.ToString.
                // It is not parsed further.
                return new LorriLixResponse(true, ConversionUtils.ToString(lorriLixBaseResponse.Data), LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LorriLixResponse(false, null, LorriLixErrorCode.Error);
        }

        /// <summary>
        /// refresh the usr server session
        /// </summary>
        /// <param name="customerNumber">application unique customer number</param>
        /// <returns>response info containing success status, an object of RefreshSessionInfo class and error code </returns>
        public LorriLixResponse RefreshSession(string customerNumber)
        {
            try
            {

                var dataRequest = new LorriLixHttpDataRequest<string>();
                dataRequest.MethodName = lorriLixHttpRequests.RefreshSessionHttpRequset;

                // Sends the SessionID from the latest successful Login or VerifyOtp. With neither
                // done yet, it is null.
                dataRequest.Parameters.Add("SessionID", SessionID);
                dataRequest.Parameters.Add("CustomerNumber", customerNumber);

                LorriLixBaseResponse<string> lorriLixBaseResponse = dataRequest.Perform();

                if (lorriLixBaseResponse == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                if (!dataRequest.IsSuccess)
                {
                    if (dataRequest.IsSessionExpired)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.ServerSessionExpired);
                    }
                    else if (dataRequest.ErrorInfo == null)
                    {
                        return new LorriLixResponse(false, null, LorriLixErrorCode.Error);

                    }
                    else
                    {
                        return new LorriLixResponse(false, dataRequest.ErrorInfo, LorriLixErrorCode.ServerError);
                    }
                }

                // The parsed RefreshSessionInfo goes back to the caller. The SessionID and
                // RefreshRate stored here are not updated from it.
                RefreshSessionInfo refreshSession = targetParser.ParseRefreshSession(lorriLixBaseResponse.Data);

                if (refreshSession == null)
                {
                    return new LorriLixResponse(false, null, LorriLixErrorCode.InvalidXMLContent);
                }

                return new LorriLixResponse(true, refreshSession, LorriLixErrorCode.Sucessful);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }

            return new LorriLixResponse(false, false, LorriLixErrorCode.Error);
        }

        #endregion public methods
    }
}
