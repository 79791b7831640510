/*
 * Marks a streamer entry as an indicator streamer, because Type always returns
 * LoaderStreamerType.Indicator; the constructor passes its values unchanged to the base class.
 */
namespace TickerChartLive.Loaders.DataStreaming.Responses
{
    #region Class IndicatorStreamerResponseInfo

    public class IndicatorStreamerResponseInfo : StreamerResponseBaseInfo
    {
        #region Public Properties

        public override LoaderStreamerType Type
        {
            get
            {
                return LoaderStreamerType.Indicator;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The parser fills abrv from each indicator entry's own Abrv field.
        /// </summary>
        public IndicatorStreamerResponseInfo(string abrv, string host, string port, string domain)
            : base(abrv, host, port, domain)
        {
        }

        #endregion
    }

    #endregion
}
