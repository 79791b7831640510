/*
 * Sends each TalsaTro login and trading operation as a JSON POST to one configured base URL and
 * returns the server's reply as a string. Every public method follows the same steps: it opens a
 * logging scope under its own MachineKey name, builds an HttpDataRequest from the caller's
 * argument dictionary, and sends it. Any failure is logged and rethrown unchanged, and the scope
 * is closed in a finally block. The class holds no fields, so nothing here enforces an order
 * between calls. Two private methods decide how much of each exchange reaches the local log.
 */
using System;
using System.Collections.Generic;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Http.TCRestSharp;
using TickerChartLive.Services.Trading.TalsaTro;

namespace TickerChartLive.Loaders.Trading.TalsaTro
{
    /// <summary>
    /// Stateless wrapper with thirteen public request methods. Each builds a fresh HttpDataRequest
    /// and serializer settings per call, so one instance can be shared. The methods differ only in
    /// the logging key and in which of the two logging functions they pass.
    /// </summary>
    public class TalsaTroHttpRequests
    {
        #region Public Methods

        /// <summary>
        /// Rethrows after logging, so TalsaTroHttpDataRequest.Perform can inspect a RestException
        /// for a 401.
        /// </summary>
        public string GetEncryptionKeyHttpRequest(Dictionary<string, object> args)
        {
            // This call sits before the try, so if it throws, neither the error log nor EndLogging
            // runs. Once it returns, the finally block always closes the scope it opened.
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.GET_ENCRYPTION_KEY);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // Send returns the reply body as a string, which is handed back unparsed. Turning
                // it into objects is left to the caller.
                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message, stack trace and any inner
                // exceptions, so the error log gets the whole chain.
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                // A bare throw keeps the original exception object and stack trace. Wrapping or
                // replacing it here would change what callers catch.
                throw;
            }
            finally
            {
                // Runs after the catch block on failure, so the error message is written inside
                // the scope before it is ended.
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Same POST as the other methods, but it passes LogRequestWithoutContent, so the logging
        /// callback never writes this request's body or reply.
        /// </summary>
        public string LoginHttpRequest(Dictionary<string, object> args)
        {
            // Every operation logs under its own key, so log entries can be told apart even though
            // all requests go to the same URL.
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.LOGIN);
            try
            {
                // The settings match GetEncryptionKeyHttpRequest except for LoggingFunction.
                // Changing that one field to LogRequest would start writing the login arguments to
                // the local log.
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequestWithoutContent
                };

                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                // Exceptions are still logged in full even though content logging is off for this
                // request.
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Like LoginHttpRequest, this passes LogRequestWithoutContent, so the code sent in args is
        /// kept out of the content log.
        /// </summary>
        public string VerifyOtpHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.VERIFY_OTP);
            try
            {
                // Only LoggingFunction separates this request from the fully logged ones. The URL,
                // method and content type are the same.
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequestWithoutContent
                };

                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Logout passes LogRequest, so whatever args holds is written to the local log in indented
        /// form.
        /// </summary>
        public string LogoutHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.LOGOUT);
            try
            {
                // The body is built from args alone. This class adds no session field, so anything
                // the server needs to identify the session must already be in the dictionary.
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Logged under its own key, otherwise identical in flow to the other operations.
        /// </summary>
        public string GetPurchasePowerHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.GET_PURCHASE_POWER);
            try
            {
                // This initializer lists BaseURL before ContentType, unlike the others. The values
                // assigned are the same, so the request built is the same.
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    ContentType = RequestContentType.JSON,
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Returns the raw position reply. This method does no paging or filtering; anything of
        /// that kind must come through args.
        /// </summary>
        public string GetPortfolioPositionsHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.GET_PORTFOLIO_POSITIONS);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // No retry is done here. A single failed Send goes straight to the catch block and
                // is rethrown.
                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Follows the same log, send and rethrow pattern, so an empty or failed reply surfaces to
        /// the caller unchanged.
        /// </summary>
        public string ListOrdersHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.LIST_ORDERS);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // The reply string is returned even if it is empty. This method applies no check
                // on its content.
                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// The order to look up is chosen only by the keys the caller puts in args.
        /// </summary>
        public string GetOrderDetailsHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.GET_ORDER_DETAILS);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Sends one request carrying args; this method does not loop over positions itself.
        /// </summary>
        public string CloseAllPositionsHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.CLOSE_ALL_POSITIONS);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // On failure the exception reaches the caller after logging, so the caller must
                // not assume any position was or was not closed.
                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Order placement uses LogRequest, so the full order arguments and reply appear in the
        /// local log for later tracing.
        /// </summary>
        public string PlaceOrderHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.PLACE_ORDER);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // There is no duplicate guard here. Calling this twice with the same args sends
                // two requests.
                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Same shape as PlaceOrderHttpRequest. Only the logging key tells the two apart in this
        /// class.
        /// </summary>
        public string EditOrderHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.EDIT_ORDER);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Logged under the cancel key with full content logging.
        /// </summary>
        public string CancelOrderHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.CANCEL_ORDER);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // A thrown exception is rethrown after logging, so the server-side outcome of the
                // cancel is not known from this method alone.
                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        /// <summary>
        /// Unlike VerifyOtpHttpRequest and LoginHttpRequest, this passes LogRequest, so its args
        /// and reply are written in full to the local log.
        /// </summary>
        public string ResendOtpHttpRequest(Dictionary<string, object> args)
        {
            TalsaTroServerLogger.Instance.StartLogging(MachineKey.RESEND_OTP);
            try
            {
                var httpDataRequest = new HttpDataRequest
                {
                    RequestMethod = RequestMethod.POST,
                    ContentType = RequestContentType.JSON,
                    BaseURL = string.Format(MachineKey.BASE_URL,
                        AppConfiguration.GetInstance.Links.TalsaTro_BaseURL),
                    PostData = JsonConvert.SerializeObject(args, new JsonSerializerSettings
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeNonAscii
                    }),
                    IgnoreExtraFields = true,
                    LoggingFunction = LogRequest
                };

                // Returns the reply as-is, in the same way as the other methods.
                var response = httpDataRequest.Send();

                return response;
            }
            catch (Exception ex)
            {
                TalsaTroServerLogger.Instance.LogErrorMessage(ex.ToString());
                throw;
            }
            finally
            {
                TalsaTroServerLogger.Instance.EndLogging();
            }
        }

        #endregion

        #region Logging

        /// <summary>
        /// Passed to most requests as LoggingFunction. It writes the indented JSON of each request
        /// and reply locally only, so anything in args ends up in that log. The login and
        /// one-time code requests use LogRequestWithoutContent instead.
        /// </summary>
        private void LogRequest(RestSharpLogInfo loggingInfo)
        {
            // Serializes the whole RestSharpLogInfo object with Formatting.Indented, so each
            // exchange produces a multi-line entry. It is written only through LogInfoLocally.
            TalsaTroServerLogger.Instance.LogInfoLocally(JsonConvert.SerializeObject(loggingInfo,
                Formatting.Indented));
        }

        /// <summary>
        /// Used for requests whose body carries login data; only a marker line is written locally.
        /// </summary>
        private void LogRequestWithoutContent(RestSharpLogInfo loggingInfo)
        {
            // The loggingInfo argument is ignored entirely, so only this fixed line is written,
            // once for each call of the callback.
            TalsaTroServerLogger.Instance.LogInfoLocally("Request and reply content not logged.");
        }

        #endregion
    }
}
