/*
 * Runs one delegate-based HTTP call and sorts its outcome into flags for the caller. Perform
 * passes Parameters to MethodName, then VerifyResponse sets IsSuccess and ErrorInfo from the
 * returned text. If an exception is thrown, Perform logs it, marks the session as expired when it
 * is a RestException carrying a 401 response, and returns null with IsSuccess false. Callers set
 * MethodName and Parameters first, then read the flags after Perform.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Common.ServerLogger;
using Newtonsoft.Json;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Trading.TalsaTro.Responses;
using TickerChartLive.Services.Trading.TalsaTro;

namespace TickerChartLive.Loaders.Trading.TalsaTro
{
    public class TalsaTroHttpDataRequest
    {
        #region Delegate Methods

        public delegate string DelegateMethodName(Dictionary<string, object> args);

        #endregion

        #region Constructor

        public TalsaTroHttpDataRequest()
        {
            Parameters = new Dictionary<string, object>();
        }

        #endregion

        #region Properties

        public DelegateMethodName MethodName { get; set; }
        public Dictionary<string, object> Parameters { get; set; }

        public bool IsSessionExpired { get; private set; }

        public bool IsSuccess { get; private set; }

        public TalsaTroErrorInfo ErrorInfo { get; private set; }

        #endregion

        #region Perform

        public string Perform()
        {
            string response = null;
            try
            {
                // A null MethodName throws here and ends in the catch below, so Perform returns
                // null.
                response = MethodName(Parameters);
                VerifyResponse(response);

                // The text is returned even when VerifyResponse found the error token, so callers
                // must check IsSuccess rather than rely on a non-null result.
                return response;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

                if (ex is RestException)
                {
                    var restException = (RestException) ex;
                    IsSessionExpired = restException.Response != null &&
                                       restException.Response.StatusCode == HttpStatusCode.Unauthorized;
                }
            }

            IsSuccess = false;

            return null;
        }

        #endregion

        #region Private Methods

        private void VerifyResponse(string response)
        {
            try
            {
                IsSuccess = false;
                ErrorInfo = null;

                // Null or empty text counts as failure with no ErrorInfo.
                if (string.IsNullOrEmpty(response)) return;

                // Any text without the error token counts as success, and the error body is parsed
                // only when the token appears.
                if (!response.Contains(MachineKey.ERROR_TOKEN))
                {
                    IsSuccess = true;
                    return;
                }
                var errorResponse = JsonConvert.DeserializeObject<TalsaTroErrorResponse>(response);
                ErrorInfo = TalsaTroParser.ParseErrorResponse(errorResponse);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
    }
}
