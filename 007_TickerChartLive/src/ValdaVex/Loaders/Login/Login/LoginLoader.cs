/*
 * Runs the login calls that fetch loader data for several product areas. Each method builds a
 * DataRequest that routes to LoginHttpRequests.Login, with a base URL from configuration and the
 * application language as "PT". DataRequest judges success with CAPITAL_SUCCESS_TRUE_FALSE, and
 * the raw JSON comes back unparsed inside a LoaderResponse. The freemium call sends no token,
 * while the others send the current authorization token. On an exception each method logs it and
 * returns null rather than a failed LoaderResponse, so callers must check for null.
 */
using Common;
using ServerLogger = Common.ServerLogger;
using System;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.Login.Login
{
    /// <summary>
    /// This class is responsible for making the loading operation for the Login
    /// </summary>
    public class LoginLoader
    {
        /// <summary>
        /// Stateless helper whose Login method is handed to every DataRequest as a delegate.
        /// </summary>
        private LoginHttpRequests httpRequests;

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public LoginLoader()
        {            
            httpRequests = new LoginHttpRequests();
        }

        #region Login
            
        /// <summary>
        /// Login with the Freemium Live User Credentials
        /// </summary>                
        /// <returns>The Loader Response</returns>
        public LoaderResponse<JToken> LoginLiveFreemium()
        {
            // No "token" parameter is added, so LoginHttpRequests.Login sets no Authorization
            // value, and NeedAValidToken is turned off so the request can run before the user has
            // a token.
            try
            {                
                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.Login;
                request.NeedAValidToken = false;
                request.SuccessResultType = DataRequestSuccessResultType.CAPITAL_SUCCESS_TRUE_FALSE;
                request.Parameters.Add("BaseURL", AppConfiguration.GetInstance.Links.Link_LiveLoaderData);
                request.Parameters.Add("PT", GlobalFlags.ApplicationLanguageString);
                JToken jsonResult = request.Perform();
                // Only this method passes request.IsSessionExpired; the other three always report
                // false for it.
                return new LoaderResponse<JToken>(request.IsSuccess, request.IsSessionExpired, jsonResult);
            }
            catch (Exception e)
            {
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            // Null, not a failed LoaderResponse, signals that an exception was caught and logged.
            return null;
        }

        /// <summary>
        /// Login the Rest Token to proceed the Authentication Process
        /// </summary>
        /// <returns>The Loader Response</returns>
        public LoaderResponse<JToken> LoginLive()
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.Login;
                request.SuccessResultType = DataRequestSuccessResultType.CAPITAL_SUCCESS_TRUE_FALSE;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                // Same base URL as the freemium login, now sent with the token; if the configured
                // URL is null or empty, Login returns null without sending anything.
                request.Parameters.Add("BaseURL", AppConfiguration.GetInstance.Links.Link_LiveLoaderData);
                request.Parameters.Add("PT", GlobalFlags.ApplicationLanguageString);
                JToken jsonResult = request.Perform();
                // The session-expired flag is always false here, so a caller cannot tell an
                // expired session from any other failure.
                return new LoaderResponse<JToken>(request.IsSuccess, false, jsonResult);
            }
            catch (Exception e)
            {
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            return null;
        }

        /// <summary>
        /// Login the Rest Token to proceed the Authentication Process
        /// </summary>
        /// <returns>The Loader Response</returns>
        public LoaderResponse<JToken> LoginTrendPlus()
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.Login;
                request.SuccessResultType = DataRequestSuccessResultType.CAPITAL_SUCCESS_TRUE_FALSE;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                // Differs from LoginLive only in this base URL.
                request.Parameters.Add("BaseURL", AppConfiguration.GetInstance.Links.Link_TrendPlusLoaderData);
                request.Parameters.Add("PT", GlobalFlags.ApplicationLanguageString);
                JToken jsonResult = request.Perform();
                return new LoaderResponse<JToken>(request.IsSuccess, false, jsonResult);
            }
            catch (Exception e)
            {
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            return null;
        }
            
        /// <summary>
        /// Login the Rest Token to proceed the Authentication Process
        /// </summary>
        /// <returns>The Loader Response</returns>
        public LoaderResponse<JToken> LoginBackTesting()
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.Login;
                request.SuccessResultType = DataRequestSuccessResultType.CAPITAL_SUCCESS_TRUE_FALSE;
                request.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                // Differs from LoginLive only in this base URL.
                request.Parameters.Add("BaseURL", AppConfiguration.GetInstance.Links.Link_BackTestingLoaderLink);
                request.Parameters.Add("PT", GlobalFlags.ApplicationLanguageString);
                JToken jsonResult = request.Perform();
                return new LoaderResponse<JToken>(request.IsSuccess, false, jsonResult);
            }
            catch (Exception e)
            {
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            // Returns null after a logged exception, as the other login methods do.
            return null;
        }

        #endregion
    }
}
