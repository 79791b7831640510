/*
 * Uploads a user filter by filling a DataRequest with the current authorization token and the
 * filter fields, then running UploadFilterEquationHttpRequests.UploadFilterEquationHttpRequest
 * through Perform. The outcome comes back as a LoaderResponse<bool>.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.UploadFilterEquation
{
    public class UploadFilterEquationLoader
    {
        UploadFilterEquationHttpRequests _httpRequests;
        public UploadFilterEquationLoader()
        {
            _httpRequests = new UploadFilterEquationHttpRequests();
        }

        public LoaderResponse<bool> UploadUserFilter(string title, string note, string filterEquation, string sortingColumn
            , string sortingColumnEquation)
        {
            try
            {
                var request = new DataRequest();
                // NeedAValidToken is not set here, unlike in the support loader, so DataRequest's
                // default applies.
                request.MethodName = _httpRequests.UploadFilterEquationHttpRequest;
                // The token is read when the method is called, so it is the one current at upload
                // time.
                request.Parameters.Add(Constants.AUTHORIZATION_KEY, AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add(Constants.FILTER_TITLE_KEY, title);
                request.Parameters.Add(Constants.FILTER_NOTE_KEY, note);
                request.Parameters.Add(Constants.FILTER_EQUATION_KEY, filterEquation);
                request.Parameters.Add(Constants.SORTING_COLUMN_KEY, sortingColumn);
                request.Parameters.Add(Constants.SORTING_COLUMN_EQUATION_KEY, sortingColumnEquation);
                request.Perform();
                // The payload mirrors IsSuccess. Session expiry is passed on so callers can react
                // to it separately.
                return new LoaderResponse<bool>(request.IsSuccess, request.IsSessionExpired, request.IsSuccess);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Any exception is logged and turned into an all-false response.
            return new LoaderResponse<bool>(false, false, false);
        }
    }
}
