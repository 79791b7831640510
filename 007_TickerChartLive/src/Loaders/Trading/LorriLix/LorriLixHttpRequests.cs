/*
 * Sends the client's authentication, portfolio, order, transfer and session calls to one
 * configured base URL and turns each JSON reply into a typed envelope. Every public method takes
 * the same path: open a named scope on the shared LorriLixServerLogger singleton, build an
 * HttpDataRequest from GetRequestDefaultHeaders plus either a JSON body serialized from the args
 * dictionary or query values read from it, call Send, and pass the text to ParseResponseToObject.
 * The catch block logs each exception, returns the parsed error body when a RestException carries
 * content, and rethrows otherwise. The finally block closes the scope on every exit from the try.
 * All methods except LoginHttpRequest and VerifyOtpHttpRequest also attach LogRequest, so those
 * requests' RestSharpLogInfo reaches the local log.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Common;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Http.TCRestSharp;
using TickerChartLive.Loaders.Trading.LorriLix.Responses;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TickerChartLive.Loaders.Trading.LorriLix
{
    /// <summary>
    /// Wraps each trading endpoint in one synchronous method with the same shape. Each method opens
    /// a log scope, builds an HttpDataRequest with the default headers, sends it and parses the
    /// JSON into LorriLixBaseResponse of the endpoint's payload type. It returns null on an empty
    /// body and returns the parsed error body when a RestException carries one. Keep new endpoints
    /// to this pattern so callers can rely on the same result rules.
    /// </summary>
    public class LorriLixHttpRequests
    {
        #region Public Functions

        #region Auth

        /// <summary>
        /// Posts the args dictionary as JSON to {base}/Auth/SignIn and returns the envelope with a
        /// LorriLixLoginResponse payload. It returns null when Send gives back null or an empty
        /// string. It returns the parsed error envelope when a RestException holds a reply body,
        /// and it lets any other exception propagate after logging it. Newtonsoft writes dictionary
        /// keys as JSON property names, so the keys in args must be spelled as the endpoint
        /// expects.
        /// </summary>
        public LorriLixBaseResponse<LorriLixLoginResponse> LoginHttpRequest(Dictionary<string, object> args)
        {
            // Opens a named log scope for this exchange. Any error falls inside it until the finally
            // block closes it; the request body, which holds the password, is not logged.
            LorriLixServerLogger.Instance.StartLogging("Login");

            // StartLogging runs before the try, so if it throws, EndLogging is never reached.
            // Every step after it is covered by the finally below.
            try
            {
                // Declared apart from its assignment only so the Send result has a name. No path
                // reads it before Send assigns it.
                string response;
                // Unlike the non-auth calls, this request sets no LoggingFunction, so LogRequest
                // is never handed its RestSharpLogInfo. ExtraHeaders receives a dictionary built
                // fresh for this call.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Auth/SignIn", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true
                };

                // Send returns the reply as a string and blocks the calling thread until then.
                // Anything it throws reaches the catch below, where only RestException gets
                // special treatment.
                response = httpRequest.Send();

                // A null or empty reply produces null rather than an envelope, so callers must
                // null-check the result before reading any field.
                if (string.IsNullOrEmpty(response)) return null;

                // Parsing happens inside the try. Malformed JSON therefore raises a Newtonsoft
                // exception, which the catch logs and then rethrows because it is not a
                // RestException.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixLoginResponse>>(response);
            }
            catch (Exception E)
            {
                // Every exception is logged in full, stack trace included, before the code decides
                // whether to return or rethrow. An error body that is returned to the caller still
                // leaves a trace in the log.
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                // Only RestException can carry a server reply, so the type test picks out that
                // case. Every other exception type goes straight to the rethrow.
                if (E is RestException)
                {
                    // The cast cannot fail here because the is check above has already passed.
                    RestException restErr = (RestException)E;

                    // The error body is parsed only when both the Response object and its Content
                    // are present. For example, a refused sign-in whose exception holds a JSON
                    // body comes back as an envelope, while one with empty Content is rethrown. If
                    // this parse itself throws, the new exception leaves from inside the catch,
                    // and the finally still runs.
                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixLoginResponse>>(restErr.Response.Content);
                }

                // The bare throw rethrows the original exception with its stack trace intact.
                // Writing throw E instead would reset the trace to this line.
                throw;
            }
            finally
            {
                // Runs on the normal return, the early null, the returned error body and a rethrow
                // alike, so each StartLogging in this method is matched by one EndLogging.
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts args as JSON to {base}/Auth/Validate/OTP and returns an envelope whose payload is
        /// LorriLixVaildateOTPResponse. It follows the same null, error-body and rethrow rules as
        /// LoginHttpRequest.
        /// </summary>
        public LorriLixBaseResponse<LorriLixVaildateOTPResponse> VerifyOtpHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Verify OTP");

            try
            {
                string response;
                // Like sign-in, this request sets no LoggingFunction, so LogRequest is not
                // attached to it.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Auth/Validate/OTP", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true
                };

                // Send is synchronous here as in every method of this class, so calling this from
                // a UI thread holds that thread until the reply or an exception arrives.
                response = httpRequest.Send();

                // The null return comes before any parsing, so ParseResponseToObject never
                // receives an empty string from this method.
                if (string.IsNullOrEmpty(response)) return null;

                return ParseResponseToObject<LorriLixBaseResponse<LorriLixVaildateOTPResponse>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    // A RestException whose Response is null, such as one raised without a server
                    // reply, fails this test and is rethrown below.
                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixVaildateOTPResponse>>(restErr.Response.Content);
                }

                // Rethrown after logging, so the caller sees the same exception type that Send or
                // the parser raised.
                throw;
            }
            finally
            {
                // Closes the "Verify OTP" scope opened at the top of this method, whichever way
                // the try ends.
                LorriLixServerLogger.Instance.EndLogging();
            }
        }
        
        /// <summary>
        /// Posts args to {base}/Common/ResendVerificationCode. The payload is typed as string, so a
        /// JSON object or array in that position makes Newtonsoft throw, and that exception is
        /// logged and rethrown.
        /// </summary>
        public LorriLixBaseResponse<string> ResendOtpHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Resend OTP");

            try
            {
                string response;
                // From this request onward, every method in the class assigns LoggingFunction,
                // passing LogRequest bound to this instance.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Common/ResendVerificationCode", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // When LogRequest is invoked by the request, its output lands inside the "Resend
                // OTP" scope, because that scope stays open until the finally.
                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // The string payload type means a plain JSON string in the envelope's data is
                // returned as is, with no further conversion.
                return ParseResponseToObject<LorriLixBaseResponse<string>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    // Both the null check on Response and the empty check on Content are needed.
                    // Without the first, reading Content would throw a NullReferenceException from
                    // inside the catch.
                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<string>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Sends a GET with no body. args is read only for the SymbolCheck key, and any other
        /// entries are ignored. A missing key makes the indexer throw KeyNotFoundException inside
        /// the try, and that exception is logged and rethrown like any other.
        /// </summary>
        public LorriLixBaseResponse<LorriLixCustomerDataResponse> GetCustomerInfoHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Customer");

            try
            {
                string response;
                // The value of args["SymbolCheck"] is converted with ConversionUtils.ToString and
                // placed into the {1} slot by string.Format, directly after SymbolCheck= in the
                // query string.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.GET,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/User/GetCustomerInfo?SymbolCheck={1}", AppConfiguration.GetInstance.Links.LorriLix_BaseURL, ConversionUtils.ToString(args["SymbolCheck"])),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // A GET needs no PostData, so Send transmits only the URL and the headers.
                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // The payload is a single LorriLixCustomerDataResponse, so a JSON array in that
                // position would make the parse throw.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixCustomerDataResponse>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixCustomerDataResponse>>(restErr.Response.Content);
                }

                // Reached for non-REST failures such as the KeyNotFoundException from a missing
                // SymbolCheck, and for a RestException with no body.
                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        #endregion

        #region Portfolio

        /// <summary>
        /// GET keyed on args["customerId"]. The reply's payload is parsed into an array of
        /// LorriLixPortfolioInfoResponse, one element per JSON array entry.
        /// </summary>
        public LorriLixBaseResponse<LorriLixPortfolioInfoResponse[]> GetPortfoliosHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Portfolio");

            try
            {
                string response;
                // The converted customerId fills the {1} slot. For example, if it yields 1234, the
                // URL is {base}/Portfolio/GetPortfolios?customerId=1234.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.GET,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Portfolio/GetPortfolios?customerId={1}", AppConfiguration.GetInstance.Links.LorriLix_BaseURL, ConversionUtils.ToString(args["customerId"])),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // An envelope whose data is [] gives an empty array, while a JSON null there
                // leaves the array reference null, so callers should handle both.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixPortfolioInfoResponse[]>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixPortfolioInfoResponse[]>>(restErr.Response.Content);
                }

                // Rethrows after logging. Because the scope is closed in the finally, an exception
                // thrown here still ends the "Get Portfolio" scope.
                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Same GET shape as GetPortfoliosHttpRequest, but keyed on portfolioNumber and parsed into
        /// LorriLixPositionInfoResponse[]. With a default-constructed dictionary the key lookup is
        /// ordinal and case-sensitive, so args must use exactly portfolioNumber.
        /// </summary>
        public LorriLixBaseResponse<LorriLixPositionInfoResponse[]> GetPositionsHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Positions");

            try
            {
                string response;
                // Only portfolioNumber is read from args. The rest of the URL is fixed text after
                // the configured base URL.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.GET,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Portfolio/GetPositions?portfolioNumber={1}", AppConfiguration.GetInstance.Links.LorriLix_BaseURL, ConversionUtils.ToString(args["portfolioNumber"])),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // Each position in the JSON array becomes one LorriLixPositionInfoResponse. JSON
                // fields that have no matching property are skipped by the default Newtonsoft
                // settings.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixPositionInfoResponse[]>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixPositionInfoResponse[]>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }
                
        /// <summary>
        /// GET keyed on args["portfoliono"], written all in lower case, unlike the portfolioNumber
        /// key used by GetPositionsHttpRequest. The payload is a single
        /// LorriLixPurchasePowerResponse.
        /// </summary>
        public LorriLixBaseResponse<LorriLixPurchasePowerResponse> GetPortfolioPurchasePowerHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Portfolio Purchase Power");

            try
            {
                string response;
                // Only the {1} slot varies. The tradingMode and symbol parts are literal text in
                // the format string and are sent exactly as written.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.GET,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Portfolio/Purchasepower?portfoliono={1}&tradingMode=0&symbol=:symbol", AppConfiguration.GetInstance.Links.LorriLix_BaseURL, ConversionUtils.ToString(args["portfoliono"])),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // The envelope is parsed with LorriLixPurchasePowerResponse as its payload type,
                // so the shape of the data part must be a JSON object.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixPurchasePowerResponse>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixPurchasePowerResponse>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }
        
        #endregion

        #region Order

        /// <summary>
        /// Fetches the order list with a POST rather than a GET. The filter values in args travel
        /// as a JSON body to {base}/Order/All, and the reply parses into
        /// LorriLixOrderInfoResponse[].
        /// </summary>
        public LorriLixBaseResponse<LorriLixOrderInfoResponse[]> GetOrdersHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Orders");

            try
            {
                string response;
                // Serializing args here means any value Newtonsoft can write, including nested
                // dictionaries or arrays, is sent as nested JSON under its key.
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/All", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // A large order list is parsed in one call into a full array, so the whole reply
                // is held in memory as both text and objects until this method returns.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixOrderInfoResponse[]>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixOrderInfoResponse[]>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts the order fields in args to {base}/Order/Place and returns an envelope with a
        /// string payload.
        /// </summary>
        public LorriLixBaseResponse<string> PlaceOrderHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Place Order");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/Place", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // A rejected order whose RestException carries a body is returned as an envelope,
                // not thrown. Callers must inspect the envelope to tell acceptance from rejection.
                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // A null from this method means the server replied with nothing. That is a
                // separate case from a parsed envelope that reports a failure.
                return ParseResponseToObject<LorriLixBaseResponse<string>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<string>>(restErr.Response.Content);
                }
                // Reached only when no usable error body exists, so a caller catching here has no
                // server message to show, only the exception.
                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts args to {base}/Order/Maxquantity. The quantity arrives as the string payload, so
        /// any numeric conversion is left to the caller.
        /// </summary>
        public LorriLixBaseResponse<string> GetMaximumQuantityHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Maximum Quantity");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/Maxquantity", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // Sent with the same default headers and JSON body settings as the other order
                // calls, so any change to GetRequestDefaultHeaders affects this request too.
                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // Because the payload type is string, a number in the data part is read by
                // Newtonsoft as its text. For example, 25 becomes "25".
                return ParseResponseToObject<LorriLixBaseResponse<string>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<string>>(restErr.Response.Content);
                }
                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts args to {base}/Order/OrderBasedCommission and parses the reply into a single
        /// LorriLixOrderCommissionResponse, not an array.
        /// </summary>
        public LorriLixBaseResponse<LorriLixOrderCommissionResponse> GetOrderCommissionHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Order Commission");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/OrderBasedCommission", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // If the server sends an array where an object is expected, Newtonsoft throws
                // here, and the catch logs and rethrows that exception.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixOrderCommissionResponse>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixOrderCommissionResponse>>(restErr.Response.Content);
                }
                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts the modified order fields in args to {base}/Order/Modify. It returns a
        /// string-payload envelope under the same rules as PlaceOrderHttpRequest.
        /// </summary>
        public LorriLixBaseResponse<string> EditOrderHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Edit Order");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/Modify", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // The edit request is sent once, with no retry. Any failure is either returned as
                // an error envelope or rethrown to the caller.
                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                return ParseResponseToObject<LorriLixBaseResponse<string>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<string>>(restErr.Response.Content);
                }
                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts args to {base}/Order/Executions and parses the payload as
        /// LorriLixOrderExecutionResponse[]. If the server sends [] for an order with no
        /// executions, the result holds an empty array.
        /// </summary>
        public LorriLixBaseResponse<LorriLixOrderExecutionResponse[]> GetOrderDetailsHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Order Detail");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/Executions", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // Each JSON entry in the data array becomes one LorriLixOrderExecutionResponse, in
                // the same order it appears in the reply text.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixOrderExecutionResponse[]>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixOrderExecutionResponse[]>>(restErr.Response.Content);
                }
                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts args to {base}/Order/Cancel. The reply's payload is an array of
        /// LorriLixCancelOrderResponse rather than a single object.
        /// </summary>
        public LorriLixBaseResponse<LorriLixCancelOrderResponse[]> CancelOrderHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Cancel Order");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/Cancel", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // The array payload means callers receive a possibly empty list of results and
                // must not assume exactly one element.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixCancelOrderResponse[]>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixCancelOrderResponse[]>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        #endregion

        #region Transfers

        /// <summary>
        /// Posts args to {base}/Portfolio/GetAccounts, a lookup sent as a POST with a JSON body,
        /// and parses the reply into LorriLixAccountResponse[].
        /// </summary>
        public LorriLixBaseResponse<LorriLixAccountResponse[]> GetTransferAccountsListHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Get Accounts");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Portfolio/GetAccounts", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // As with the other array payloads, [] yields an empty array and a JSON null
                // leaves the reference null.
                return ParseResponseToObject<LorriLixBaseResponse<LorriLixAccountResponse[]>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<LorriLixAccountResponse[]>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }
        
        /// <summary>
        /// Posts the transfer fields in args as JSON and returns a string-payload envelope under
        /// the shared null, error-body and rethrow rules.
        /// </summary>
        public LorriLixBaseResponse<string> TransferAccountCashHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Transfer Cash");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Order/Place", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // The parsed envelope is returned without checking the payload, so interpreting
                // the result is left entirely to the caller.
                return ParseResponseToObject<LorriLixBaseResponse<string>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<string>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        #endregion
        
        #region Settings

        /// <summary>
        /// Sends a GET with no body and no query values to {base}/Auth/Signout, so only the default
        /// headers accompany it.
        /// </summary>
        public LorriLixBaseResponse<string> LogoutHttpRequest(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Logout");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.GET,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Auth/Signout", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                // An empty reply to sign-out returns null just as for every other endpoint.
                // Callers cannot tell it apart from other empty replies by the return value alone.
                return ParseResponseToObject<LorriLixBaseResponse<string>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<string>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Posts args as JSON to {base}/Common/CallPrivateApi and returns an envelope whose payload
        /// is a string.
        /// </summary>
        public LorriLixBaseResponse<string> RefreshSessionHttpRequset(Dictionary<string, object> args)
        {
            LorriLixServerLogger.Instance.StartLogging("Refresh Session");

            try
            {
                string response;
                HttpDataRequest httpRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format("{0}/Common/CallPrivateApi", AppConfiguration.GetInstance.Links.LorriLix_BaseURL),
                    ExtraHeaders = GetRequestDefaultHeaders(),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // Uses the same synchronous Send as the rest of the class, so a caller running
                // this on a timer blocks that timer's thread for the length of the request.
                response = httpRequest.Send();

                if (string.IsNullOrEmpty(response)) return null;

                return ParseResponseToObject<LorriLixBaseResponse<string>>(response);
            }
            catch (Exception E)
            {
                LorriLixServerLogger.Instance.LogErrorMessage(E.ToString());

                if (E is RestException)
                {
                    RestException restErr = (RestException)E;

                    if (restErr.Response != null && !string.IsNullOrEmpty(restErr.Response.Content))
                        return ParseResponseToObject<LorriLixBaseResponse<string>>(restErr.Response.Content);
                }

                throw;
            }
            finally
            {
                LorriLixServerLogger.Instance.EndLogging();
            }
        }

        #endregion

        #endregion
                
        #region Helper Functions

        /// <summary>
        /// Builds a new dictionary on every call, so each request owns its own copy and changing
        /// one request's headers cannot reach another. Dictionary.Add throws ArgumentException on a
        /// repeated key, so each header name may appear only once. To change a value, edit its
        /// existing line rather than adding another.
        /// </summary>
        private Dictionary<string, string> GetRequestDefaultHeaders()
        {
            Dictionary<string, string> headers = new Dictionary<string, string>();

            headers.Add("Accept", "application/json");
            headers.Add("Version", "1");
            // Content-Type is sent here as a header, and each request also sets ContentType to
            // JSON through its own property.
            headers.Add("Content-Type", "application/json");
            headers.Add("Connection", "Keep-Alive");
            headers.Add("User-Agent", "Microsoft ADO.NET Data Services");
            headers.Add("ServiceProvider", "Belnotro");
            headers.Add("Cache-Control", "no-cache");
            headers.Add("Accept-Encoding", "gzip, deflate, br");

            return headers;
        }

        /// <summary>
        /// Assigned as the LoggingFunction of every request except sign-in and OTP validation. It
        /// writes the received RestSharpLogInfo to the local log as indented JSON, so each public
        /// property of that object appears in the log text.
        /// </summary>
        private void LogRequest(RestSharpLogInfo loggingInfo)
        {
            LorriLixServerLogger.Instance.LogInfoLocally(JsonConvert.SerializeObject(loggingInfo, Formatting.Indented));
        }

        /// <summary>
        /// Thin wrapper over JsonConvert.DeserializeObject&lt;T&gt; with no settings of its own, so
        /// only the global JsonConvert.DefaultSettings, if set, apply. Unknown JSON fields are
        /// skipped, missing fields keep their defaults, malformed text throws, and the literal text
        /// null yields null. Every parse in this class goes through here, so a change here affects
        /// all endpoints at once.
        /// </summary>
        private T ParseResponseToObject<T>(string response)
        {
            return JsonConvert.DeserializeObject<T>(response);
        }

        #endregion
    }
}
