namespace TickerChartLive.Loaders.AuthorizationSession.Responses
{
    /// <summary>
    /// Nested "Ixrinex" account details from login: username rules, subscription state and the
    /// domains to connect to.
    /// </summary>
    public class AuthorizationResponseInfo_IxriNex
    {
        #region Properties
        private bool _canChangeUsername;
        public bool CanChangeUsername
        {
            get { return _canChangeUsername; }
            set { _canChangeUsername = value; }
        }

        private bool _subscribed;
        public bool Subscribed
        {
            get { return _subscribed;}
            set { _subscribed = value; }
        }

        private string _username;
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        private string _domain;
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        /// <summary>
        /// Taken from "IxrinexStreamingServerDomainURL", so it may hold a full URL and not just a
        /// host.
        /// </summary>
        private string _streamerDomain;
        public string StreamerDomain
        {
            get { return _streamerDomain; }
            set { _streamerDomain = value; }
        }
        #endregion
    }
}
