/*
 * Marks a streamer entry as the numerical report streamer, because Type always returns
 * LoaderStreamerType.NumericalReport; the constructor passes its values unchanged to the base
 * class.
 */
namespace TickerChartLive.Loaders.DataStreaming.Responses
{
    #region Class NumericalReportStreamerResponseInfo

    public class NumericalReportStreamerResponseInfo : StreamerResponseBaseInfo
    {
        #region Public Properties

        public override LoaderStreamerType Type
        {
            get
            {
                return LoaderStreamerType.NumericalReport;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Created only when the response has a NumericalReportStreamingService section, with an
        /// empty abbreviation.
        /// </summary>
        public NumericalReportStreamerResponseInfo(string abrv, string host, string port, string domain)
            : base(abrv, host, port, domain)
        {
        }

        #endregion
    }

    #endregion
}
