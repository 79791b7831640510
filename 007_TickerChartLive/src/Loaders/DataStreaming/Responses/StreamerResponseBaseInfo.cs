namespace TickerChartLive.Loaders.DataStreaming.Responses
{
    /// <summary>
    ///     Define the operations of the entity class for Base Streamer stream info.
    /// </summary>
    public abstract class StreamerResponseBaseInfo
    {
        #region Fields

        /// <summary>
        ///     The streamer abriviation.
        /// </summary>
        private string abrv;

        /// <summary>
        ///     The streamer Host.
        /// </summary>
        private string host;

        /// <summary>
        ///     The streamer Port.
        /// </summary>
        private string port;

        /// <summary>
        ///     the streamer doman
        /// </summary>
        private string domain;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the streamer abriviation.
        /// </summary>
        public string Abrv
        {
            get
            {
                return abrv;
            }

            private set
            {
                abrv = value;
            }
        }

        /// <summary>
        ///     Gets or sets the streamer Domain.
        /// </summary>
        public string Domain
        {
            get
            {
                return domain;
            }

            private set
            {
                domain = value;
            }
        }

        /// <summary>
        ///     Gets or sets the streamer Host.
        /// </summary>
        public string Host
        {
            get
            {
                return host;
            }

            private set
            {
                host = value;
            }
        }

        /// <summary>
        ///     Gets or sets the streamer Port.
        /// </summary>
        public string Port
        {
            get
            {
                return port;
            }

            private set
            {
                port = value;
            }
        }

        /// <summary>
        ///     Gets the type of the streamer.
        /// </summary>
        public abstract LoaderStreamerType Type { get; }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     The constructor of the <see cref="StreamerResponseBaseInfo" /> class.
        /// </summary>
        /// <param name="abrv">
        ///     The streamer abbreviation.
        /// </param>
        /// <param name="host">
        ///     The streamer host.
        /// </param>
        /// <param name="port">
        ///     The streamer port.
        /// </param>
        /// <param name="domain">
        ///     the streamer domain
        /// </param>
        public StreamerResponseBaseInfo(string abrv, string host, string port, string domain)
        {
            // All values are set once here; the private setters keep the instance read-only after
            // construction. The port stays a string exactly as received, with no numeric check.
            this.Abrv = abrv;
            this.Host = host;
            this.Port = port;
            this.Domain = domain;
        }

        #endregion
    }
}
