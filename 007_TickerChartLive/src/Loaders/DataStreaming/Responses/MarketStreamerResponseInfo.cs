namespace TickerChartLive.Loaders.DataStreaming.Responses
{
    #region Class MarketStreamerResponseInfo

    /// <summary>
    ///     Define the operations of the entity class for market stream photo info.
    /// </summary>
    public class MarketStreamerResponseInfo : StreamerResponseBaseInfo
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets the up historical prices url.
        /// </summary>
        public string HistoricalPricesUrl
        {
            get
            {
                return this.historicalPricesUrl;
            }

            private set
            {
                this.historicalPricesUrl = value;
            }
        }

        /// <summary>
        /// The Type value lets consumers of the mixed base-class list pick out market streamers
        /// without type checks.
        /// </summary>
        public override LoaderStreamerType Type
        {
            get
            {
                return LoaderStreamerType.Market;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     The constructor of the <see cref="MarketStreamerResponseInfo" /> class.
        /// </summary>
        /// <param name="abrv">
        ///     The market abbreviation.
        /// </param>
        /// <param name="host">
        ///     The market host.
        /// </param>
        /// <param name="port">
        ///     The market port.
        /// </param>
        /// <param name="domain">
        ///     the market domain
        /// </param>
        public MarketStreamerResponseInfo(string abrv, string host, string port, string domain)
            : base(abrv, host, port, domain)
        {
        }

        /// <summary>
        ///     The constructor of the <see cref="MarketStreamerResponseInfo" /> class.
        /// </summary>
        /// <param name="abrv">
        ///     The market abbreviation.
        /// </param>
        /// <param name="host">
        ///     The market host.
        /// </param>
        /// <param name="port">
        ///     The market port.
        /// </param>
        /// <param name="domain">
        ///     the market domain
        /// </param>
        /// <param name="historicalPricesUrl">
        ///     The historical prices url.
        /// </param>
        public MarketStreamerResponseInfo(string abrv, string host, string port, string domain,
            string historicalPricesUrl)
            : this(abrv, host, port, domain)
        {
            // The base constructor runs first through the chained constructor, so only the extra
            // url is set here.
            this.HistoricalPricesUrl = historicalPricesUrl;
        }

        #endregion

        #region Fields

        /// <summary>
        ///     The historical prices url.
        /// </summary>
        private string historicalPricesUrl;

        #endregion
    }

    #endregion
}
