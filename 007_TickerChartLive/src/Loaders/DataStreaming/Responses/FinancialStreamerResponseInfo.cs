/*
 * Marks a streamer entry as the financial streamer, because Type always returns
 * LoaderStreamerType.Financial; the constructor passes every value unchanged to the base class.
 */
namespace TickerChartLive.Loaders.DataStreaming.Responses
{
    #region Class FinancialStreamerResponseInfo

    public class FinancialStreamerResponseInfo : StreamerResponseBaseInfo
    {
        #region Public Properties

        public override LoaderStreamerType Type
        {
            get
            {
                return LoaderStreamerType.Financial;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// MarketsStreamersParser passes string.Empty as abrv here.
        /// </summary>
        public FinancialStreamerResponseInfo(string abrv, string host, string port, string domain)
            : base(abrv, host, port, domain)
        {
        }

        #endregion
    }

    #endregion
}
