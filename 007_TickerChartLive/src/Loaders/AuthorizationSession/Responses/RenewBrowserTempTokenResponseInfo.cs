/*
 * Holds the user name and renewed token that AuthorizationSessionParser reads from a
 * GenBrowseTokenResult reply.
 */
namespace TickerChartLive.Loaders.AuthorizationSession.Responses
{
    public class RenewBrowserTempTokenResponseInfo
    {
        #region Properties
        private string _username;
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        private string _token;
        public string Token
        {
            get { return _token;}
            set { _token = value; }
        }
        #endregion
    }
}
