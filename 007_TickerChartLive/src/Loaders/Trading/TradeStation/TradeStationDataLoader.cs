/*
 * Wraps every TradeStation brokerage call the app makes: loading accounts, balances, positions,
 * orders and exchanges, confirming, submitting, updating and cancelling orders, and the OAuth
 * login and token refresh. Each public call first checks for a stored token and, if there is none,
 * asks the host to log in again. Otherwise it fills a typed HTTP request with parameters and the
 * access token, runs it, and maps the outcome to a TradeStationResponse through
 * TradeStationParser. Every request subscribes RequestSessionExpired, which refreshes the access
 * token in the shared application state. Order updates chain several of these calls in a fixed
 * order: bracket deletes first, then the main order, then its take-profit and stop-loss legs.
 */
namespace TickerChartLive.Loaders.Trading.TradeStation
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using TickerChartLive.Services.Trading.TradeStation;
    using TickerChartLive.Loaders.Http;
    using System;
    using TickerChartLive.Loaders.Trading.TradeStation.Response;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive_Properties;
    using TickerChartLive.Services.AuthorizationSession;
    using TickerChartLive.Services.Trading;
    using TickerChartLive.Loaders.Trading.Common.Responses;

    /// <summary>
    /// Holds no per-call state beyond the parser, the request builder and the relogin callback; the
    /// token lives in global application state, so several instances share one login.
    /// </summary>
    public class TradeStationDataLoader
    {
        /// <summary>
        /// Raised when a call finds no stored token, so the host can start a new login; the call
        /// itself still returns a failed response.
        /// </summary>
        public delegate void RequestReLogin();

        private TradeStationParser tradeStationParser;
        private TradeStationHttpRequests tradeStationRequests;
        private RequestReLogin delegateRequestReLogin;

        /// <summary>
        /// Reads and writes the token through the ApplicationStateService singleton, so a refresh
        /// or logoff made by one caller is seen by every other; null is the logged-off state that
        /// IsLoggedIn and every public call test.
        /// </summary>
        private TradeStationTokenInfo TokenInfo { get => ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.TokenInfo; set => ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.TokenInfo = value; }

        /// <summary>
        /// The OAuth paths below are appended directly to this value, so it must already end with a
        /// path separator.
        /// </summary>
        public string BaseUrl { get => tradeStationRequests.BaseUrl; }
        private string AuthorizationEndPointAddress { get => BaseUrl + "oauth/authorize"; }
        private string TokenEndPointAddress { get => BaseUrl + "oauth/token"; }

        /// <summary>
        /// The relogin delegate is stored as given and invoked without a null check, so callers
        /// must pass one.
        /// </summary>
        public TradeStationDataLoader(RequestReLogin delegateRequestReLogin)
        {
            this.delegateRequestReLogin = delegateRequestReLogin;
            tradeStationParser = new TradeStationParser();
            tradeStationRequests = new TradeStationHttpRequests();
        }

        /// <summary>
        /// Every request method below follows the same outcome mapping: with no token it raises the
        /// relogin delegate and fails with ErrorCode.NONE; a failure with error text becomes
        /// RefreshTokenExpired or a parsed error; a failure with no text becomes NoInternet;
        /// success is parsed into the data payload.
        /// </summary>
        public TradeStationResponse UpdateAccountsFromServer()
        {
            // Checked before any request is built because the parameters below read TokenInfo
            // fields, which would throw on a null token.
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationHttpDataRequest<TradeStrationAccountResponse[]>();
            tradeStationRequest.MethodName = tradeStationRequests.GetAccountsHttpRequest;
            // Only the account list request sends the user id; the other requests identify the
            // accounts by key instead.
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.USER_ID_KEY, TokenInfo.UserId);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            // Subscribing lets the request obtain a fresh access token through
            // RequestSessionExpired when the server reports an expired session.
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                // A non-empty InvalidResponse means the server answered with an error body, as
                // opposed to no answer at all.
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    // An expired refresh token is tested before general parsing because refreshing
                    // cannot recover from it; the caller must log in again.
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    // The prefix tells the parser which operation failed; the third argument is
                    // extra context, here none, and for order calls the posted JSON or the order
                    // id.
                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.AccountsResponsePrefix, null);
                }
                
                // No error text at all is treated as a connectivity failure.
                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
            }

            return new TradeStationResponse(true, tradeStationParser.ParseAccounts(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Account keys are sent as one comma-joined parameter: a list of A1 and B2 becomes
        /// "A1,B2", an empty list becomes an empty string, and a null list makes string.Join throw
        /// ArgumentNullException.
        /// </summary>
        public TradeStationResponse UpdateAccountsBalancesFromServer(List<string> accountsKeys)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationHttpDataRequest<TradeStationAccountBalanceResponse[]>();
            tradeStationRequest.MethodName = tradeStationRequests.GetAccountsBalancesHttpRequest;
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.ACCOUNTS_PARM_KEY, string.Join(",", accountsKeys));
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }
                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.AccountsBalancesResponsePrefix, null);
                }
                
                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
            }

            return new TradeStationResponse(true, tradeStationParser.ParseBalances(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Same flow as the balances call, differing only in the endpoint, the response type, the
        /// error prefix and the position parser.
        /// </summary>
        public TradeStationResponse UpdateAccountsPositionsFromServer(List<string> accountsKeys)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationHttpDataRequest<TradeStationPositionsResponse[]>();
            tradeStationRequest.MethodName = tradeStationRequests.GetAccountsPositionsHttpRequest;
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.ACCOUNTS_PARM_KEY, string.Join(",", accountsKeys));
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.AccountsPositionsResponsePrefix, null);
                }
                
                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
            }

            return new TradeStationResponse(true, tradeStationParser.ParsePositions(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Fetches orders for the given accounts, limited to a window that starts thirty days
        /// before the current server date.
        /// </summary>
        public TradeStationResponse UpdateAccountsOrdersFromServer(List<string> accountsKeys)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationHttpDataRequest<TradeStationAccountOrdersResponse[]>();
            tradeStationRequest.MethodName = tradeStationRequests.GetAccountsOrdersHttpRequest;
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.ACCOUNTS_PARM_KEY, string.Join(",", accountsKeys));
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            // Date drops the time of day first, so a server time in the afternoon still yields
            // midnight exactly thirty days earlier and the window does not shift within a day.
            DateTime pastDate = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(-30);
            // The start date is formatted through the shared conversion helper so the string
            // matches the format the request builder expects.
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.GET_ORDERS_DAYS_BACK_ROOTYPE_KEY, global::Common.ConversionUtils.ToString(pastDate));
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.AccountsOrdersResponsePrefix, null);
                }
                
                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
            }

            return new TradeStationResponse(true, tradeStationParser.ParseOrders(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Takes no account keys; only the token is sent.
        /// </summary>
        public TradeStationResponse RequestAvailableExchangesFromServer()
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationHttpDataRequest<TradeStationRequestAvailableExchangesResponse>();
            tradeStationRequest.MethodName = tradeStationRequests.RequestAvailableExchangesHttpRequest;
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.AvailableExchangesResponsePrefix, null);
                }
                else if (responseObj == null)
                {
                    return new TradeStationResponse(false, null, ErrorCode.NoInternet);
                }
            }

            return new TradeStationResponse(true, tradeStationParser.ParseTradeStationRequestAvailableExchangesResponse(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Asks the server to confirm a position reversal, which is a close order plus an opposite
        /// order, without placing it.
        /// </summary>
        public TradeStationResponse ConfirmReverseOrderFromPosition(TradeStationOrderInfo closeOrderInfo, TradeStationOrderInfo reverseOrderInfo)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationHttpDataRequest<TradeStationConfirmOrderResponse[]>();
            tradeStationRequest.MethodName = tradeStationRequests.ConfirmOrderHttpRequest;
            // The two trailing nulls are the confirm ids; here they are absent because nothing has
            // been confirmed yet, while SubmitReverseOrderFromPosition passes real ids to the same
            // builder.
            var jsonObj = tradeStationParser.GetReverseOrderToServerForamt(closeOrderInfo, reverseOrderInfo, null, null);
            var serializeSettings = new JsonSerializerSettings();
            serializeSettings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
            var postData = JsonConvert.SerializeObject(jsonObj, serializeSettings);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.JSON_OBJECT_KEY, postData);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    // The serialized payload is handed to the error parser so the failure can be
                    // reported together with what was sent.
                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.OrderConfirmResponsePrefix, postData);
                }
                
                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
            }

            return new TradeStationResponse(true, tradeStationParser.ParseConfirmReverseOrderResponse(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Places the reversal: builds the same payload as the confirm step but with the two
        /// confirm ids filled in, then posts it to the submit endpoint.
        /// </summary>
        public TradeStationResponse SubmitReverseOrderFromPosition(TradeStationOrderInfo closeOrderInfo, TradeStationOrderInfo reverseOrderInfo, string closeOrderConfrimId, string reverseOrderConfrimId)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationSubmitOrderHttpDataRequest();
            tradeStationRequest.MethodName = tradeStationRequests.SubmitOrderHttpRequest;
            var jsonObj = tradeStationParser.GetReverseOrderToServerForamt(closeOrderInfo, reverseOrderInfo, closeOrderConfrimId, reverseOrderConfrimId);
            var serializeSettings = new JsonSerializerSettings();
            serializeSettings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
            var postData = JsonConvert.SerializeObject(jsonObj, serializeSettings);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.JSON_OBJECT_KEY, postData);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.OrderResponsePrefix, postData);
                }
                else if (responseObj == null)
                {
                    return new TradeStationResponse(false, null, ErrorCode.NoInternet);
                }
                else
                {
                    return new TradeStationResponse(false, tradeStationParser.ParseInvalidSubmitOrderResponse(responseObj), ErrorCode.OrderCustomMessage);
                }
            }

            // Success is parsed with the revise-order parser rather than the plain submit parser
            // used by SubmitOrderFromServer.
            return new TradeStationResponse(true, tradeStationParser.ParseSubmitReviseOrderResponse(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Single-order counterpart of ConfirmReverseOrderFromPosition: builds the order payload
        /// with no confirm id and posts it to the confirm endpoint.
        /// </summary>
        public TradeStationResponse ConfirmOrder(TradeStationOrderInfo orderInfo)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationHttpDataRequest<TradeStationConfirmOrderResponse[]>();
            tradeStationRequest.MethodName = tradeStationRequests.ConfirmOrderHttpRequest;
            // The null confirm id marks this as a confirm payload; SubmitOrderFromServer passes
            // the real id to the same builder.
            var orderInfoObj = tradeStationParser.GetOrderToServerForamt(orderInfo, null);
            var serializeSettings = new JsonSerializerSettings();
            serializeSettings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
            var postData = JsonConvert.SerializeObject(orderInfoObj, serializeSettings);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.JSON_OBJECT_KEY, postData);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();
            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.OrderConfirmResponsePrefix, postData);
                }
                
                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
            }

            return new TradeStationResponse(true, tradeStationParser.ParseConfirmOrderResponse(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Places one order using the id from a prior confirmation; failures map the same way as in
        /// SubmitReverseOrderFromPosition.
        /// </summary>
        public TradeStationResponse SubmitOrderFromServer(TradeStationOrderInfo orderInfo, string orderConfrimId)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationSubmitOrderHttpDataRequest();
            tradeStationRequest.MethodName = tradeStationRequests.SubmitOrderHttpRequest;
            var orderInfoObj = tradeStationParser.GetOrderToServerForamt(orderInfo, orderConfrimId);
            var serializeSettings = new JsonSerializerSettings();
            serializeSettings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
            var postData = JsonConvert.SerializeObject(orderInfoObj, serializeSettings);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.JSON_OBJECT_KEY, postData);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.OrderResponsePrefix, postData);
                }
                else if (responseObj == null)
                {
                    return new TradeStationResponse(false, null, ErrorCode.NoInternet);
                }
                else
                {
                    return new TradeStationResponse(false, tradeStationParser.ParseInvalidSubmitOrderResponse(responseObj), ErrorCode.OrderCustomMessage);
                }
            }

            return new TradeStationResponse(true, tradeStationParser.ParseSubmitOrderResponse(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Modifies an existing order in up to five requests: delete an old take-profit leg, delete
        /// an old stop-loss leg, update the main order, then update the take-profit and stop-loss
        /// legs if they changed. Each step returns at its first failure, and steps that already
        /// succeeded are not undone.
        /// </summary>
        public TradeStationResponse UpdateOrderFromServer(TradeStationOrderInfo orderInfo, TradeStationMyOrderInfo oldOrderInfo)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }

            // An old take-profit leg is removed when the new order drops take-profit or becomes a
            // stop type, because the leg updates further down are skipped for stop types.
            if (oldOrderInfo.UseTakeProfit)
            {
                if (!orderInfo.UseTakeProfit || orderInfo.OrderType is TradeStationOrderType.StopLoss || orderInfo.OrderType is TradeStationOrderType.StopMarketOrder)
                {
                    // A failed delete stops everything before the main order is touched, so the
                    // server is left as it was apart from any earlier delete.
                    var deleteTPResponse = DeleteOrderFromServer(oldOrderInfo.TakeProfitOrderId);
                    if (!deleteTPResponse.IsSuccess)
                    {
                        return deleteTPResponse;
                    }
                }
            }

            // Same rule for the stop-loss leg; this runs after the take-profit delete, so a
            // failure here can leave the take-profit leg already removed.
            if (oldOrderInfo.UseStopLoss)
            {
                if (!orderInfo.UseStopLoss || orderInfo.OrderType is TradeStationOrderType.StopLoss || orderInfo.OrderType is TradeStationOrderType.StopMarketOrder)
                {
                    var deleteSLResponse = DeleteOrderFromServer(oldOrderInfo.StopLossOrderId);
                    if (!deleteSLResponse.IsSuccess)
                    {
                        return deleteSLResponse;
                    }
                }
            }

            // The main order update goes to the order's own id; unlike the submit calls, the JSON
            // is passed as produced by the converter, with no serializer settings applied here.
            var tradeStationRequest = new TradeStationUpdateOrderHttpDataRequest();
            tradeStationRequest.MethodName = tradeStationRequests.UpdateOrderHttpRequest;
            var jsonObj = tradeStationParser.ConvertUpdateOrderToServerForamt(orderInfo);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.JSON_OBJECT_KEY, jsonObj);
            // The order id goes in its own parameter, separate from the JSON body.
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.ORDER_ID_KEY, orderInfo.OrderId);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    // Here the order id, not a payload, is passed as context to the error parser.
                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.UpdateOrderResponsePrefix, orderInfo.OrderId);
                }
                else if (responseObj == null)
                {
                    return new TradeStationResponse(false, null, ErrorCode.NoInternet);
                }
                else
                {
                    return new TradeStationResponse(false, tradeStationParser.ParseInvalidUpdateOrderResponse(responseObj), ErrorCode.OrderCustomMessage);
                }
            }
            else
            {
                // Leg updates apply only to orders that are not stop types, matching the deletes
                // above that removed legs for stop types.
                if (orderInfo.OrderType != TradeStationOrderType.StopLoss && orderInfo.OrderType != TradeStationOrderType.StopMarketOrder)
                {
                    // The take-profit leg is sent only when it is still wanted and its quantity,
                    // price or type differ from the stored order, which avoids redundant requests.
                    if (orderInfo.UseTakeProfit && TakeProfitOrderChanged(orderInfo, oldOrderInfo))
                    {
                        // A fresh request object is used because the previous one already holds
                        // parameters and a result; the same variable is reused.
                        tradeStationRequest = new TradeStationUpdateOrderHttpDataRequest();
                        tradeStationRequest.MethodName = tradeStationRequests.UpdateOrderHttpRequest;
                        var updateTPOrderJsonObj = tradeStationParser.ConvertUpdateTakeProfitOrderToServerForamt(orderInfo);
                        tradeStationRequest.Parameters.Add(TradeStationHttpRequests.JSON_OBJECT_KEY, updateTPOrderJsonObj);
                        tradeStationRequest.Parameters.Add(TradeStationHttpRequests.ORDER_ID_KEY, orderInfo.TakeProfitOrderId);
                        tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
                        tradeStationRequest.SessionExpired += RequestSessionExpired;
                        // Overwrites responseObj, so the result parsed at the end comes from
                        // whichever request ran last.
                        responseObj = tradeStationRequest.Perform();
                        if (!tradeStationRequest.IsSuccess)
                        {
                            if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                            {
                                if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                                {
                                    return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                                }
                                return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.TakeProfitAndStopLossOrderResponsePrefix, orderInfo.TakeProfitOrderId);
                            }
                            else if (responseObj == null)
                            {
                                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
                            }
                            else
                            {
                                return new TradeStationResponse(false, tradeStationParser.ParseInvalidUpdateOrderResponse(responseObj), ErrorCode.OrderCustomMessage);
                            }
                        }
                    }

                    // Runs after the take-profit step, so if this fails, the main order and
                    // take-profit changes remain applied on the server.
                    if (orderInfo.UseStopLoss && StopLossOrderChanged(orderInfo, oldOrderInfo))
                    {
                        tradeStationRequest = new TradeStationUpdateOrderHttpDataRequest();
                        tradeStationRequest.MethodName = tradeStationRequests.UpdateOrderHttpRequest;
                        var updateSLOrderJsonObj = tradeStationParser.ConvertUpdateStopLossOrderToServerForamt(orderInfo);
                        tradeStationRequest.Parameters.Add(TradeStationHttpRequests.JSON_OBJECT_KEY, updateSLOrderJsonObj);
                        tradeStationRequest.Parameters.Add(TradeStationHttpRequests.ORDER_ID_KEY, orderInfo.StopLossOrderId);
                        tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
                        tradeStationRequest.SessionExpired += RequestSessionExpired;
                        responseObj = tradeStationRequest.Perform();
                        if (!tradeStationRequest.IsSuccess)
                        {
                            if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                            {
                                if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                                {
                                    return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                                }
                                return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.StopLossOrderResponsePrefix, orderInfo.OrderId);
                            }
                            else if (responseObj == null)
                            {
                                return new TradeStationResponse(false, null, ErrorCode.NoInternet);
                            }
                            else
                            {
                                return new TradeStationResponse(false, tradeStationParser.ParseInvalidUpdateOrderResponse(responseObj), ErrorCode.OrderCustomMessage);
                            }
                        }
                    }
                }
            }

            // For example, when only the main order changed, this parses the main update's
            // response; when both legs also changed, it parses the stop-loss update's response
            // instead.
            return new TradeStationResponse(true, tradeStationParser.ParseUpdateOrderResponse(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Reports a change when quantity, take-profit price or order type differs; for example,
        /// quantity 100 against 100 with price 12.5 against 12.75 returns true at the price check.
        /// </summary>
        private bool TakeProfitOrderChanged(TradeStationOrderInfo orderInfo, TradeStationMyOrderInfo oldOrderInfo)
        {
            if (orderInfo.Quantity != oldOrderInfo.Quantity)
            {
                return true;
            }

            var price = orderInfo.TakeProfitPrice;
            // Equals compares the price values rather than using the != operator.
            if (!price.Equals(oldOrderInfo.TakeProfitPrice))
            {
                return true;
            }

            if (orderInfo.OrderType != oldOrderInfo.Type)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same three tests as TakeProfitOrderChanged, checked type first and with the stop-loss
        /// price; the order of checks does not change the result.
        /// </summary>
        private bool StopLossOrderChanged(TradeStationOrderInfo orderInfo, TradeStationMyOrderInfo oldOrderInfo)
        {
            if (orderInfo.OrderType != oldOrderInfo.Type)
            {
                return true;
            }

            if (orderInfo.Quantity != oldOrderInfo.Quantity)
            {
                return true;
            }

            var price = orderInfo.StopLossPrice;
            if (!price.Equals(oldOrderInfo.StopLossPrice))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Cancels one order by id; UpdateOrderFromServer also uses it to remove bracket legs, and
        /// it returns on its own error paths without throwing.
        /// </summary>
        public TradeStationResponse DeleteOrderFromServer(string orderId)
        {
            if (TokenInfo is null)
            {
                this.delegateRequestReLogin();
                return new TradeStationResponse(false, null, ErrorCode.NONE);
            }
            var tradeStationRequest = new TradeStationCancelOrderHttpDataRequest();
            tradeStationRequest.MethodName = tradeStationRequests.CancelOrderHttpRequest;
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.ORDER_ID_KEY, orderId);
            tradeStationRequest.Parameters.Add(TradeStationHttpRequests.TOKEN_KEY, TokenInfo.Token);
            tradeStationRequest.SessionExpired += RequestSessionExpired;
            var responseObj = tradeStationRequest.Perform();

            if (!tradeStationRequest.IsSuccess)
            {
                if (!string.IsNullOrEmpty(tradeStationRequest.InvalidResponse))
                {
                    if (tradeStationParser.IsRefreshTokenExpired(tradeStationRequest.InvalidResponse))
                    {
                        return new TradeStationResponse(false, null, ErrorCode.RefreshTokenExpired);
                    }

                    return tradeStationParser.ParseInvalidResponse(tradeStationRequest.InvalidResponse, TradeStationConsts.CancelOrderResponsePrefix, orderId);
                }
                else if (responseObj == null)
                {
                    return new TradeStationResponse(false, null, ErrorCode.NoInternet);
                }
                else
                {
                    return new TradeStationResponse(false, tradeStationParser.ParseInvalidCancelOrderResponse(responseObj), ErrorCode.OrderCustomMessage);
                }
            }

            return new TradeStationResponse(true, tradeStationParser.ParseCancelOrderResponse(responseObj), ErrorCode.NONE);
        }

        /// <summary>
        /// Registers the logged-in TradeStation user with the broker service; unlike the other
        /// calls it reads the token without a null check, so it needs a completed login first.
        /// </summary>
        public TradeStationResponse RegisterTradeStationUser()
        {
            var userName = ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.TokenInfo.UserId;
            var registerUserResponse = BrokersController.RegisterUser(TradeStationService.Instance, userName);
            if (registerUserResponse.IsSuccess)
            {
                // On success the broker's own response object is returned as the payload.
                return new TradeStationResponse(registerUserResponse.IsSuccess, registerUserResponse, ErrorCode.NONE);
            }

            // Every failure reported by the broker registration is mapped to NoInternet.
            return new TradeStationResponse(registerUserResponse.IsSuccess, null, ErrorCode.NoInternet);
        }

        /// <summary>
        /// Handler for a request's SessionExpired event: it trades the stored refresh token for a
        /// new access token and hands that token back to the request through the event args.
        /// </summary>
        private void RequestSessionExpired(object sender, TradeStationEventArgs e)
        {
            // The refresh goes to the token endpoint with both the proxy key and the API key,
            // using the refresh token stored at login.
            var grantResponse = tradeStationRequests.RefreshToken(this.TokenEndPointAddress, TradeStationConsts.ProxyApiKey, TradeStationConsts.ApiKey, TokenInfo.RefreshToken);
            // Only the access token and user id are replaced; the existing refresh token is kept,
            // so later refreshes use the same one.
            TokenInfo = new TradeStationTokenInfo(grantResponse[TradeStationConsts.TokenResponseKey], grantResponse[TradeStationConsts.UserIDResponseKey], TokenInfo.RefreshToken);
            // The success flag and new token are set only after the stored token is replaced, so
            // the request and later calls both read the refreshed value.
            e.IsSuccess = true;
            e.TradeStrationToken = TokenInfo.Token;
        }

        /// <summary>
        /// Starts the OAuth2 login against the authorize and token endpoints and returns the
        /// running request so the caller can keep a reference to it.
        /// </summary>
        public OAuth2HttpRequest VerifiyLogin(EventHandler<CompletedEventArgs> completedCallBack)
        {
            var httpRequest = new OAuth2HttpRequest(TradeStationConsts.GrantType, TradeStationConsts.ApiKey, TradeStationConsts.ClientSecret, AuthorizationEndPointAddress, TokenEndPointAddress);
            // The callback is attached before Start so it is in place however quickly the request
            // completes.
            httpRequest.Completed += completedCallBack;
            httpRequest.Start();
            return httpRequest;
        }

        /// <summary>
        /// Clearing the shared token makes IsLoggedIn false and makes every later request raise the
        /// relogin delegate instead of calling the server.
        /// </summary>
        public void SetAsLoggedOff()
        {
            TokenInfo = null;
        }

        /// <summary>
        /// Only tests whether a token is stored; it does not check whether that token is still
        /// accepted by the server.
        /// </summary>
        public bool IsLoggedIn()
        {
            return (TokenInfo != null);
        }

        /// <summary>
        /// Matches the EventHandler&lt;CompletedEventArgs&gt; shape so it can be passed to
        /// VerifiyLogin; it stores the access token, user id and refresh token returned by the
        /// login.
        /// </summary>
        public void HandleLoginInternallyCompleted(object sender, CompletedEventArgs e)
        {
            TokenInfo = new TradeStationTokenInfo(e.TokenInfo[TradeStationConsts.TokenResponseKey], e.TokenInfo[TradeStationConsts.UserIDResponseKey], e.TokenInfo[TradeStationConsts.RefreshToeknResponseKey]);
        }
    }
}
