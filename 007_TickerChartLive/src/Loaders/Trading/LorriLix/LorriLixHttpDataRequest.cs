/*
 * Wraps one call to a delegate that returns a LorriLixBaseResponse<T> and records how it went.
 * Perform invokes MethodName with Parameters, then VerifyResponse sets IsSuccess and ErrorInfo
 * from the response status; any exception is logged and turned into a null result. MethodName must
 * be assigned before Perform, while Parameters starts as an empty dictionary that callers fill.
 * IsSuccess and ErrorInfo describe the latest verification, but IsSessionExpired is written only
 * when a RestException is caught and otherwise keeps its earlier value.
 */
namespace TickerChartLive.Loaders.Trading.LorriLix
{
    using Http;
    using Services.Trading.LorriLix;
    using System;
    using global::Common.ServerLogger;
    using System.Collections.Generic;
    using Responses;

    /// <summary>
    /// LorriLixHttpDataRequest class.
    /// </summary>
    public class LorriLixHttpDataRequest<T>
    {
        #region DelegateMethodName

        /// <summary>
        /// Signature every wrapped call must match: it receives the argument dictionary and returns
        /// the typed response, which may be null.
        /// </summary>
        public delegate LorriLixBaseResponse<T> DelegateMethodName(Dictionary<string, object> args);

        #endregion

        #region Public Instance Propeties

        public DelegateMethodName MethodName
        {
            #region getter

            get
            {
                return methodName;
            }
            #endregion

            #region setter

            set
            {
                methodName = value;
            }
            #endregion
        }

        public Dictionary<string, object> Parameters
        {
            #region getter

            get
            {
                return parameters;
            }
            #endregion

            #region setter

            set
            {
                parameters = value;
            }
            #endregion
        }

        public bool IsSessionExpired
        {
            #region getter

            get
            {
                return isSessionExpired;
            }
            #endregion

            #region setter

            private set
            {
                isSessionExpired = value;
            }
            #endregion
        }

        public bool IsSuccess
        {
            #region getter

            get
            {
                return isSuccess;
            }
            #endregion

            #region setter

            private set
            {
                isSuccess = value;
            }
            #endregion
        }

        public LorriLixErrorInfo ErrorInfo
        {
            #region getter

            get
            {
                return errorInfo;
            }
            #endregion

            #region setter

            private set
            {
                errorInfo = value;
            }
            #endregion
        }
        #endregion

        #region Constructors

        /// <summary>
        /// LorriLixHttpDataRequest default constructor.
        /// </summary>
        public LorriLixHttpDataRequest()
        {
            // Starts empty rather than null, so callers can add entries directly and the delegate
            // receives a dictionary unless this is replaced.
            this.Parameters = new Dictionary<string, object>();
        }
        #endregion

        #region Public Instance Methods

        /// <summary>
        /// Returns the delegate's response whenever nothing escapes, even if verification judged it
        /// a failure, so callers must read IsSuccess and ErrorInfo instead of testing for null; for
        /// example, an unmatched error code gives a non-null response with IsSuccess false. Returns
        /// null only on the exception path.
        /// </summary>
        public LorriLixBaseResponse<T> Perform()
        {
            LorriLixBaseResponse<T> response = null;

            try
            {
                // A null MethodName throws here, and the exception is logged and handled like any
                // other failed call.
                response = this.MethodName(this.Parameters);
                this.VerifyResponse(response);

                return response;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);

                // A 401 Unauthorized response sets IsSessionExpired true. Any other status, or a
                // missing response, sets it false. Other exception types leave it unchanged.
                if (e is RestException)
                {
                    var restException = (RestException)e;
                    this.IsSessionExpired = (restException.Response != null && restException.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized);
                }
            }

            // Reached only after an exception. ErrorInfo is not reset here, so if the delegate
            // threw it still holds the value from an earlier call.
            this.IsSuccess = false;
            return null;
        }
        #endregion

        #region Private Instance Methods

        void VerifyResponse(LorriLixBaseResponse<T> response)
        {
            try
            {
                // Reset first so no earlier result survives; every early return or failure below
                // leaves IsSuccess false.
                this.IsSuccess = false;
                this.ErrorInfo = null;

                if (response == null)
                {
                    return;
                }

                // Success is recognised only by this exact string; any other code, including null,
                // is parsed into ErrorInfo. If Status itself is null, this access throws and the
                // catch leaves both reset values in place.
                if (response.Status.ErrorCode != "15322")
                {
                    this.ErrorInfo = LorriLixParser.ParseErrorResponse(response.Status);
                    return;
                }

                this.IsSuccess = true;
            }
            catch (Exception e)
            {
                // Swallowed so Perform still returns the response; the flags keep whatever was set
                // before the failure.
                ServerLogger.Instance.LogError(e);
            }
        }
        #endregion

        #region Private Instance Variables

        DelegateMethodName methodName;

        Dictionary<string, object> parameters;

        bool isSessionExpired;

        bool isSuccess;

        LorriLixErrorInfo errorInfo;

        #endregion
    }
}
