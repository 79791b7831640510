/*
 * Runs a caller-supplied delegate on a parameter dictionary and turns its result into success and
 * session-expiry flags, using two abstract checks that subclasses write for the result type.
 * Perform is the entry point. It validates the token, invokes the delegate, and logs any exception
 * as a null result. It also sends an expired session to the authorization service on the calling
 * thread.
 */
using System;
using System.Collections.Generic;
using Common.ServerLogger;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.Base
{
    public abstract class BaseDataRequest<T> where T : class
    {
        private bool _isSessionExpired;
        private bool _isSuccess;
        public delegate T DelegateMethodName(Dictionary<string, object> args);

        public BaseDataRequest()
        {
            // By default a "token" entry is required, so callers must add it to Parameters or set
            // this false before calling Perform.
            NeedAValidToken = true;
            Parameters = new Dictionary<string, object>();
        }

        public bool NeedAValidToken { get; set; }
        public bool IsSuccess
        {
            get { return _isSuccess; }
            internal set { _isSuccess = value; }
        }
        public bool IsSessionExpired
        {
            get { return _isSessionExpired; }
            private set { _isSessionExpired = value; }
        }
        public DelegateMethodName MethodName { get; set; }
        public Dictionary<string, object> Parameters { get; set; }

        public abstract bool CheckIsSuccess(T data);
        protected abstract bool CheckIsSessionExpired(T data);

        public virtual T Perform()
        {
            T result = null;
            bool sessionExpired = false;
            try
            {
                // With no delegate assigned nothing is invoked and the result stays null.
                if (MethodName != null)
                {
                    if (NeedAValidToken)
                    {
                        // A missing key returns null without treating the session as expired. A
                        // null or empty token counts as expired, and a non-string value throws a
                        // cast exception that the catch logs.
                        if (Parameters.ContainsKey("token"))
                        {
                            if (string.IsNullOrEmpty((string)Parameters["token"]))
                            {
                                sessionExpired = true;
                                OnSessionExpired();
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    result = MethodName(Parameters);
                    // Expiry found in the response triggers the handler here, and the finally
                    // block recomputes the same condition for IsSessionExpired.
                    if (NeedAValidToken && !CheckIsSuccess(result) && CheckIsSessionExpired(result))
                        OnSessionExpired();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                result = null;
            }
            finally
            {
                // This runs on every path, including the early returns and exceptions, so the
                // flags always describe the outcome of this call. A null result gives a failure.
                IsSuccess = CheckIsSuccess(result);
                IsSessionExpired = sessionExpired || (NeedAValidToken && !IsSuccess && CheckIsSessionExpired(result));
            }
            return result;
        }

        private void OnSessionExpired()
        {
            AuthorizationSessionService.Instance.HandleSessionExpiredOnThisThread();
        }
    }
}
