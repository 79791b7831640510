/*
 * Marks a streamer entry as the general-purpose streamer, because Type always returns
 * LoaderStreamerType.GeneralPurpose; the constructor passes its values unchanged to the base
 * class.
 */
namespace TickerChartLive.Loaders.DataStreaming.Responses
{
    #region Class GeneralPurposeStreamerReponseInfo

    public class GeneralPurposeStreamerReponseInfo : StreamerResponseBaseInfo
    {
        #region Public Properties

        public override LoaderStreamerType Type
        {
            get
            {
                return LoaderStreamerType.GeneralPurpose;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// MarketsStreamersParser builds exactly one of these per response, with an empty
        /// abbreviation.
        /// </summary>
        public GeneralPurposeStreamerReponseInfo(string abrv, string host, string port, string domain)
            : base(abrv, host, port, domain)
        {
        }

        #endregion
    }

    #endregion
}
