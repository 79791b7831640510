/*
 * Runs authenticated REST calls against a trading service and reports whether each call succeeded.
 * TradeStationHttpRequests builds each HTTP request from a parameter dictionary and deserializes
 * the JSON reply. A TradeStationHttpDataRequest runs one of those methods through its MethodName
 * delegate. When a call fails with an unauthorized error, it raises SessionExpired so a handler
 * can supply a new token, swaps that token into Parameters and retries once. After every attempt,
 * IsSuccess is computed by a virtual check, which the order subclasses tighten to also inspect the
 * returned order status.
 */
using Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Trading.TradeStation.Response;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Trading.TradeStation
{
    /// <summary>
    /// Callers set MethodName and fill Parameters, optionally subscribe to SessionExpired, then
    /// call Perform and read IsSuccess and InvalidResponse afterwards. T must be a reference type
    /// so that null can stand for "no result".
    /// </summary>
    public class TradeStationHttpDataRequest<T> where T : class
    {
        public bool IsSuccess { get; private set; }
        /// <summary>
        /// Holds the body of the last failed response. Perform does not clear it at the start, so
        /// after a later successful call it can still hold text from an earlier failure.
        /// </summary>
        public string InvalidResponse { get; private set; }
        /// <summary>
        /// Raised synchronously from inside Perform. Handlers report back through the same
        /// TradeStationEventArgs instance.
        /// </summary>
        public event EventHandler<TradeStationEventArgs> SessionExpired;

        /// <summary>
        /// If this is null when Perform runs, the call throws NullReferenceException, which
        /// Perform's general catch logs; the result is then null and IsSuccess is false.
        /// </summary>
        public DelegateMethodName MethodName { get; set; }
        /// <summary>
        /// The same dictionary is passed to the delegate on the first call and on the retry, so a
        /// token replaced by OnSeesionExpired is what the retry sends.
        /// </summary>
        public Dictionary<string, object> Parameters { get; set; }
        private bool sessionExpired;

        public TradeStationHttpDataRequest()
        {
            Parameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// There is at most one retry. Example: the first call gets a 401 whose body contains the
        /// error marker, the handler sets IsSuccess true and a new token, and the second call runs;
        /// if that one also throws RestException, its body replaces InvalidResponse and the method
        /// returns null.
        /// </summary>
        public T Perform()
        {
            T response = default(T);
            try
            {
                response = MethodName(Parameters);
            }
            catch (RestException e)
            {
                var restResponse = e.Response;

                // With no response object there is nothing to inspect, so the method returns null
                // at once; the finally block still runs and sets IsSuccess from that null.
                if (restResponse == null)
                {
                    return null;
                }

                InvalidResponse = restResponse.Content;
                // Only a 401 whose body contains HttpContentsConstants.Error (case-insensitive)
                // counts as an expired session. Any other failure status is not retried and leaves
                // just InvalidResponse set.
                sessionExpired = (restResponse.StatusCode == HttpStatusCode.Unauthorized && InvalidResponse.IndexOf(HttpContentsConstants.Error, StringComparison.InvariantCultureIgnoreCase) != -1);

                if (sessionExpired)
                {
                    try
                    {
                        // This code sits inside a catch clause, so an exception other than
                        // RestException from the handler or the retry is not caught by the sibling
                        // catch below and leaves Perform after the finally block.
                        if (OnSeesionExpired())
                        {
                            sessionExpired = false;

                            response = MethodName(Parameters);
                        }
                    }
                    catch (RestException e2)
                    {
                        // InvalidResponse ends up as the retry's body, or null if the retry's
                        // exception carries no response.
                        InvalidResponse = null;
                        if (e2.Response != null)
                        {
                            InvalidResponse = e2.Response.Content;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any other failure is logged and reported as no result and no error body.
                global::Common.ServerLogger.ServerLogger.Instance.LogError(e);
                InvalidResponse = null;
                response = null;
            }
            finally
            {
                // Runs on every path, including the early return above, so IsSuccess always
                // reflects the value being returned. An exception thrown by an override here
                // escapes Perform.
                IsSuccess = VerifyIsSuccess(response);
            }
            return response;
        }

        /// <summary>
        /// Handlers fill the shared event args; the result is whatever they leave in IsSuccess,
        /// which is false when nobody is subscribed. The access-token entry is overwritten only if
        /// the key already exists, and it is overwritten even when the handler reports failure.
        /// With no subscriber, it becomes null.
        /// </summary>
        private bool OnSeesionExpired()
        {
            var e = new TradeStationEventArgs();

            if (SessionExpired != null)
            {
                SessionExpired(this, e);
            }

            if (Parameters.ContainsKey(HttpContentsConstants.AccessToken))
            {
                Parameters[HttpContentsConstants.AccessToken] = e.TradeStrationToken;
            }

            return e.IsSuccess;
        }

        /// <summary>
        /// The base rule treats any non-null result as success; subclasses add checks on the
        /// content.
        /// </summary>
        protected virtual bool VerifyIsSuccess(T response)
        {
            return response != null;
        }

        /// <summary>
        /// TradeStationHttpRequests' request methods match this signature and can be assigned to
        /// MethodName directly.
        /// </summary>
        public delegate T DelegateMethodName(Dictionary<string, object> args);
    }

    /// <summary>
    /// A SessionExpired handler sets IsSuccess to allow the retry and TradeStrationToken to supply
    /// the new access token.
    /// </summary>
    public class TradeStationEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
        public string TradeStrationToken { get; set; }
    }


    public class TradeStationInvalidResponse
    {
        public string Message;
        public string StatusCode;
    }

    /// <summary>
    /// An order submission counts as successful only if the array is non-empty and every item's
    /// status matches. For example, two items where only the first matches gives false.
    /// </summary>
    public class TradeStationSubmitOrderHttpDataRequest : TradeStationHttpDataRequest<TradeStationSubmitOrderResponse[]>
    {
        protected override bool VerifyIsSuccess(TradeStationSubmitOrderResponse[] response)
        {
            if (response == null)
            {
                return false;
            }

            // A non-null but empty array still counts as failure, which the base rule would have
            // accepted.
            if (response.Length == 0)
            {
                return false;
            }

            foreach (var item in response)
            {
                // The status is compared after ToLower, so TradeStationConsts.Success must be
                // all lowercase. A null OrderStatus throws here, and because this runs inside the
                // finally block, that exception escapes Perform.
                if (item.OrderStatus.ToLower() != TradeStationConsts.Success)
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Applies the same status check as the submit request, but to the single update reply. A null
    /// OrderStatus throws here in the same way.
    /// </summary>
    public class TradeStationUpdateOrderHttpDataRequest : TradeStationHttpDataRequest<TradeStationUpdateOrderResponse>
    {
        protected override bool VerifyIsSuccess(TradeStationUpdateOrderResponse response)
        {
            if (response == null)
            {
                return false;
            }

            if (response.OrderStatus.ToLower() != TradeStationConsts.Success)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Each request method returns null without sending anything when there is no internet
    /// connection, which Perform reports as IsSuccess false without an error body. Otherwise it
    /// builds an HttpDataRequest with a bearer token taken from args, sends it and deserializes the
    /// JSON reply.
    /// </summary>
    public class TradeStationHttpRequests
    {
        /// <summary>
        /// Aliases of the HttpContentsConstants keys, so callers can fill Parameters with the same
        /// keys the methods below read.
        /// </summary>
        public const string TOKEN_KEY = HttpContentsConstants.AccessToken;
        public const string USER_ID_KEY = "userID";
        public const string ACCOUNTS_PARM_KEY = HttpContentsConstants.AccountoIDKey;
        public const string JSON_OBJECT_KEY = HttpContentsConstants.PostData;
        public const string ORDER_ID_KEY = HttpContentsConstants.OrderID;
        public const string GET_ORDERS_DAYS_BACK_ROOTYPE_KEY = "since";

        public TradeStationHttpRequests()
        {
        }

        /// <summary>
        /// Re-evaluated on every access, so changing the selected account type affects the very
        /// next request.
        /// </summary>
        public string BaseUrl
        {
            get
            {
                return ApplicationStateService.Instance
                        .ApplicationProperties
                        .TradeStationInfo
                        .SelectedAccountType == TradeStationSelectAccountType.Production ? PropertyValues.BaseUrlProduction : PropertyValues.BaseUrlSimulation;
            }
        }

        /// <summary>
        /// Not shaped like the delegate and skips the connectivity check. The three values are
        /// percent-escaped before being put into the form body, e.g. "a+b" becomes "a%2Bb", so
        /// reserved characters cannot split fields. A null argument makes Uri.EscapeDataString
        /// throw ArgumentNullException.
        /// </summary>
        public Dictionary<string, string> RefreshToken(string tokenUrl, string clientId, string clientSecret, string refreshToken)
        {
            var content = string.Format(HttpContentsConstants.RefreshTokenContent, Uri.EscapeDataString(clientId), Uri.EscapeDataString(clientSecret), Uri.EscapeDataString(refreshToken));

            var request = new HttpDataRequest
            {
                BaseURL = tokenUrl,
                Accept = HttpContentsConstants.RefreshTokenAccpet,
                RequestMethod = RequestMethod.POST,
                PostData = content,
                IgnoreExtraFields = true
            };

            var response = request.Send();

            return JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
        }

        public TradeStrationAccountResponse[] GetAccountsHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            // The access token fills the second URL placeholder here, unlike the account methods
            // below, which use the account ID. A missing key in args throws KeyNotFoundException.
            var request = new HttpDataRequest
            {
                BaseURL = string.Format(HttpContentsConstants.GetAccountsHttpRequest, BaseUrl, args[HttpContentsConstants.AccessToken]),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            return JsonConvert.DeserializeObject<TradeStrationAccountResponse[]>(response);
        }

        public TradeStationAccountBalanceResponse[] GetAccountsBalancesHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            // The account ID from args fills the URL placeholder; the token is only sent as the
            // bearer header.
            var request = new HttpDataRequest
            {
                BaseURL = string.Format(HttpContentsConstants.GetAccountsBalancesHttpRequest, BaseUrl, args[HttpContentsConstants.AccountoIDKey]),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            return JsonConvert.DeserializeObject<TradeStationAccountBalanceResponse[]>(response);
        }

        public TradeStationPositionsResponse[] GetAccountsPositionsHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            var request = new HttpDataRequest
            {
                BaseURL = string.Format(HttpContentsConstants.GetAccountsPositionsHttpRequest, BaseUrl, args[HttpContentsConstants.AccountoIDKey]),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            var finalResponse = JsonConvert.DeserializeObject<TradeStationPositionsResponse[]>(response);

            return finalResponse;
        }

        /// <summary>
        /// The account ID is used twice: it is formatted into the URL and also added as a separate
        /// request parameter.
        /// </summary>
        public TradeStationAccountOrdersResponse[] GetAccountsOrdersHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            var request = new HttpDataRequest
            {
                BaseURL = string.Format(HttpContentsConstants.GetAccountsOrdersHttpRequest, BaseUrl, args[HttpContentsConstants.AccountoIDKey]),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
            };

            request.Params.Add(new clsHttpRequestParamsInfo(HttpContentsConstants.AccountIDsKey, ConversionUtils.ToString(args[HttpContentsConstants.AccountoIDKey])));
            request.BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]);

            var response = request.Send();

            return JsonConvert.DeserializeObject<TradeStationAccountOrdersResponse[]>(response);
        }

        /// <summary>
        /// Sends the caller's pre-serialized JSON from the PostData key unchanged as the POST body,
        /// and reads the reply as an array.
        /// </summary>
        public TradeStationConfirmOrderResponse[] ConfirmOrderHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            var request = new HttpDataRequest
            {
                RequestMethod = RequestMethod.POST,
                BaseURL = string.Format(HttpContentsConstants.ConfirmOrderHttpRequest, BaseUrl),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                PostData = ConversionUtils.ToString(args[HttpContentsConstants.PostData]),
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            var finalResponse = JsonConvert.DeserializeObject<TradeStationConfirmOrderResponse[]>(response);

            return finalResponse;
        }

        /// <summary>
        /// The array it returns is what TradeStationSubmitOrderHttpDataRequest checks item by item.
        /// </summary>
        public TradeStationSubmitOrderResponse[] SubmitOrderHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            var request = new HttpDataRequest
            {
                RequestMethod = RequestMethod.POST,
                BaseURL = string.Format(HttpContentsConstants.SubmitOrderHttpRequest, BaseUrl),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                PostData = ConversionUtils.ToString(args[HttpContentsConstants.PostData]),
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            var finalResponse = JsonConvert.DeserializeObject<TradeStationSubmitOrderResponse[]>(response);

            return finalResponse;
        }

        /// <summary>
        /// Sends a DELETE with the order ID in the URL and no body, and reads the reply as a single
        /// object.
        /// </summary>
        public TradeStationCancelOrderResponse CancelOrderHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            var request = new HttpDataRequest
            {
                RequestMethod = RequestMethod.DELETE,
                BaseURL = string.Format(HttpContentsConstants.CancelOrderHttpRequest, BaseUrl, ConversionUtils.ToString(args[HttpContentsConstants.OrderID])),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            var finalResponse = JsonConvert.DeserializeObject<TradeStationCancelOrderResponse>(response);

            return finalResponse;
        }

        /// <summary>
        /// Sends a PUT with the order ID in the URL and the JSON body from args. The single reply
        /// is what TradeStationUpdateOrderHttpDataRequest checks.
        /// </summary>
        public TradeStationUpdateOrderResponse UpdateOrderHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            var request = new HttpDataRequest
            {
                RequestMethod = RequestMethod.PUT,
                BaseURL = string.Format(HttpContentsConstants.UpdateOrderHttpRequest, BaseUrl, ConversionUtils.ToString(args[HttpContentsConstants.OrderID])),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                PostData = ConversionUtils.ToString(args[HttpContentsConstants.PostData]),
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            var finalResponse = JsonConvert.DeserializeObject<TradeStationUpdateOrderResponse>(response);

            return finalResponse;
        }

        /// <summary>
        /// Needs only the access token from args, since the URL is built from BaseUrl alone.
        /// </summary>
        public TradeStationRequestAvailableExchangesResponse RequestAvailableExchangesHttpRequest(Dictionary<string, object> args)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return null;
            }

            var request = new HttpDataRequest
            {
                BaseURL = string.Format(HttpContentsConstants.RequestAvailableExchangesHttpRequest, BaseUrl),
                ContentType = RequestContentType.JSON,
                IgnoreExtraFields = true,
                BearerAuthorization = ConversionUtils.ToString(args[HttpContentsConstants.AccessToken]),
            };

            var response = request.Send();

            var finalResponse = JsonConvert.DeserializeObject<TradeStationRequestAvailableExchangesResponse>(response);

            return finalResponse;
        }

    }
}
