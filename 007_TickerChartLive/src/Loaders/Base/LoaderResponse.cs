/*
 * Result wrapper for loaders holding a success flag, a session-expired flag and a payload. The
 * loaders shown put an empty dictionary or null in Data on failure, so callers check IsSuccess
 * before relying on it.
 */
namespace TickerChartLive.Loaders.Base
{
    public class LoaderResponse<T>
    {
        #region Properties
        private bool _isSuccess;
        public bool IsSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }

        private bool _isSessionExpired;
        public bool IsSessionExpired
        {
            get { return _isSessionExpired; }
            set { _isSessionExpired = value; }
        }

        private T _data;
        public T Data
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion

        public LoaderResponse(bool isSuccess, bool isExpiredSession, T result)
        {
            IsSuccess=isSuccess;
            IsSessionExpired=isExpiredSession;
            Data=result;
        }
    }
}
