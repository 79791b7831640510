/*
 * Holds what a successful login returns: the access token, a date kept as raw text, the
 * subscription type, the new-profile flag and the nested Ixrinex details.
 * AuthorizationSessionParser sets every property. A subscription value it cannot parse leaves the
 * enum's default.
 */
namespace TickerChartLive.Loaders.AuthorizationSession.Responses
{
    public class AuthorizationResponseInfo
    {
        #region Properties
        private string _token;
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        private string _date;
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

        private SubscriptionType _subscriptionType;
        public SubscriptionType SubscriptionType
        {
            get { return _subscriptionType; }
            set { _subscriptionType = value; }
        }

        private bool _isNewProfile;
        public bool IsNewProfile
        {
            get { return _isNewProfile; }
            set { _isNewProfile = value; }
        }

        private AuthorizationResponseInfo_IxriNex _ixrinexInfo;
        public AuthorizationResponseInfo_IxriNex Ixrinex
        {
            get { return _ixrinexInfo; }
            set { _ixrinexInfo = value; }
        }
        #endregion
    }
}
