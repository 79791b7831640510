/*
 * Adds an invalid-credentials flag to LoaderResponse for the authorization calls. The constructor
 * always passes false as the session-expired value, so IsSessionExpired starts false.
 */
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Loaders.AuthorizationSession
{
    public class AuthorizationResponse<T> : LoaderResponse<T>
    {
        #region Properties
        private bool _invalidCredentails;
        public bool InvalidCredentails
        {
            get { return _invalidCredentails; }
            private set { _invalidCredentails = value; }
        }
        #endregion

        public AuthorizationResponse(bool isSuccess, bool invalidCredentails, T data)
            :base(isSuccess,false,data)
        {
            InvalidCredentails = invalidCredentails;
        }
    }
}
