/*
 * Runs the login and token-renewal calls and maps each outcome onto an AuthorizationResponse, with
 * the parser turning a successful reply into typed info. Login reads the saved user name and
 * password from ApplicationStateService, so those settings must be filled before it is called.
 * Each method returns one of three outcomes: success with parsed info, failure flagged as invalid
 * credentials when ErrorCode matches the fixed message, or plain failure, which also covers a
 * missing reply.
 */
using System;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.AuthorizationSession.Responses;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Loaders.AuthorizationSession
{
    public class AuthorizationSessionLoader
    {
        #region Variables
        private AuthorizationSessionHttpRequests _httpRequests;
        private AuthorizationSessionParser _parser;
        #endregion

        public AuthorizationSessionLoader()
        {
            _httpRequests = new AuthorizationSessionHttpRequests();
            _parser = new AuthorizationSessionParser();
        }

        #region Login
        public AuthorizationResponse<AuthorizationResponseInfo> Login()
        {
            try
            {
                //Init Request
                DataRequest request = new DataRequest();
                request.MethodName = _httpRequests.LoginHttpRequest;
                request.NeedAValidToken = false;
                request.Parameters.Add("UserName", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                // The stored password is Base64-encoded before it goes into the UserPW parameter
                // that the HTTP layer posts.
                request.Parameters.Add("UserPW", Common.CryptographyUtils.Base64Encode(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword));

                //Make Request
                JToken response = request.Perform();
                // A null reply is reported as a plain failure, never as invalid credentials,
                // because there is no ErrorCode to read.
                if (response == null)
                    return new AuthorizationResponse<AuthorizationResponseInfo>(false, false, null);

                if (!request.IsSuccess)
                {
                    // ErrorCode is compared ignoring case, so a different capitalisation of the
                    // same message still sets InvalidCredentails. Any other code gives a plain
                    // failure.
                    if (response["ErrorCode"] != null && string.Equals(Common.ConversionUtils.ToString(response["ErrorCode"]), "invalid username/password", StringComparison.InvariantCultureIgnoreCase))
                        return new AuthorizationResponse<AuthorizationResponseInfo>(false, true, null);
                    else
                        return new AuthorizationResponse<AuthorizationResponseInfo>(false, false, null);
                }

                //Parse Response
                AuthorizationResponseInfo info = _parser.ParseAuthorizationResponse(response["Memberinfo"]);
                return new AuthorizationResponse<AuthorizationResponseInfo>(true, false, info);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new AuthorizationResponse<AuthorizationResponseInfo>(false, false, null);
        }
        #endregion

        #region RenewBrowserTempToken
        /// <summary>
        /// Unlike Login, this method has no try/catch, so exceptions from the request or the parser
        /// reach the caller. The success data comes from GenBrowseTokenResult.
        /// </summary>
        public AuthorizationResponse<RenewBrowserTempTokenResponseInfo> RenewBrowserTempToken(string token)
        {        
            //Init Request
            DataRequest request = new DataRequest();
            request.MethodName = _httpRequests.RenewBrowserTempTokenHttpRequest;
            request.NeedAValidToken = false;
            request.Parameters.Add("Token",token);

            //Make Request
            JToken response = request.Perform();
            if (response == null)
                return new AuthorizationResponse<RenewBrowserTempTokenResponseInfo>(false, false, null);

            if (!request.IsSuccess)
            {
                if (response["ErrorCode"] != null && string.Equals(Common.ConversionUtils.ToString(response["ErrorCode"]), "invalid username/password", StringComparison.InvariantCultureIgnoreCase))
                    return new AuthorizationResponse<RenewBrowserTempTokenResponseInfo>(false, true, null);
                else
                    return new AuthorizationResponse<RenewBrowserTempTokenResponseInfo>(false, false, null);
            }

            //Parse Response
            RenewBrowserTempTokenResponseInfo info = _parser.ParseRenewBrowserTempTokenResponse(response["GenBrowseTokenResult"]);
            return new AuthorizationResponse<RenewBrowserTempTokenResponseInfo>(true, false, info);
        }
        #endregion
    }
}
