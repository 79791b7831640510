/*
 * Sends a support message by packing the caller's fields into a DataRequest whose MethodName is
 * TechnicalSupportHttpRequests.SendMessageToSupportHttpRequest. Perform runs the request, and its
 * success and session-expiry flags become a LoaderResponse<bool>.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Loaders.TechnicalSupport
{
    public class TechnicalSupportLoader
    {
        private TechnicalSupportHttpRequests _httpRequest;

        public TechnicalSupportLoader()
        {
            _httpRequest = new TechnicalSupportHttpRequests();
        }

        public LoaderResponse<bool> SendMessageToSupport(string phone, string message, string email, string name)
        {
            try
            {
                var request = new DataRequest();
                request.NeedAValidToken = false;
                // The delegate receives the Parameters dictionary filled below, so these keys must
                // match the ones the request method reads.
                request.MethodName = _httpRequest.SendMessageToSupportHttpRequest;
                request.Parameters.Add(Constants.USER_NAME_PARAM_KEY, name);
                request.Parameters.Add(Constants.EMAIL_KEY, email);
                request.Parameters.Add(Constants.PHONE_NUMBER_KEY, phone);
                // The recipient-email entry is filled with the logged-in user name from the login
                // settings, not with the email argument.
                request.Parameters.Add(Constants.RECEPIENT_EMAIL_KEY, ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                request.Parameters.Add(Constants.MESSAGE_PARAM_KEY, message);
                // IsLive is checked first, then IsQuant. When neither flag is set, the master
                // application id is sent.
                request.Parameters.Add(Constants.APPLICATION_ID_KEY, GlobalFlags.IsLive ? Constants.APP_ID_SOLRELOR : GlobalFlags.IsQuant ? Constants.APP_ID_AL_VELLAVIK : Constants.APP_ID_AL_MASTER);
                request.Perform();
                // The bool payload is the success flag itself, so it always equals the first
                // argument.
                return new LoaderResponse<bool>(request.IsSuccess, request.IsSessionExpired, request.IsSuccess);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Reached only after an exception has been logged. It reports failure with
            // session-expired set to false.
            return new LoaderResponse<bool>(false, false, false);
        }
    }
}
