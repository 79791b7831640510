using Common;
using ServerLogger = Common.ServerLogger;
using System;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.OpenLinkInBrowser
{
    /// <summary>
    /// This class is responsible for making the loading operation for the Open Link in Browser
    /// </summary>
    public class OpenLinkInBrowserLoader
    {
        private OpenLinkInBrowserParser parser;
        private OpenLinkInBrowserHttpRequests httpRequests;

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public OpenLinkInBrowserLoader()
        {
            parser = new OpenLinkInBrowserParser();
            httpRequests = new OpenLinkInBrowserHttpRequests();
        }

        #region Get Redirect Authentication Token

        /// <summary>
        /// Gets the Redirect Authentication Token
        /// </summary>
        /// <returns>The Loader Response</returns>
        public LoaderResponse<string> GetRedirectAuthenticationToken()
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.GetRedirectAuthenticationTokenHttpRequest;
                // The token is read when the request is built, so a token refreshed later is not
                // used.
                request.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                JToken jsonResult = request.Perform();
                if (!request.IsSuccess)
                    return new LoaderResponse<string>(false, request.IsSessionExpired, null);

                // Success needs the response to contain a "response" object.
                return new LoaderResponse<string>(true, false, parser.ParseGetRedirectAuthenticationTokenResponse(jsonResult));
            }
            catch (Exception e)
            {
                // After an exception this method returns null, not a failed LoaderResponse, so
                // callers must check for null.
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            // The other loaders return a failed response here instead.
            return null;
        }

        #endregion
    }
}
