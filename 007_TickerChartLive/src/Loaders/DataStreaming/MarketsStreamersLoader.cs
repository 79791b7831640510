using Common;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.DataStreaming.Responses;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.DataStreaming
{
    #region Class MarketsStreamersLoader

    /// <summary>
    ///     Define the operations of the manager class for loading markets streamers data <br />
    ///     from the backend.
    /// </summary>
    public class MarketsStreamersLoader
    {
        #region Private Fields

        /// <summary>
        ///     The object of markets streamers http requests.
        /// </summary>
        private MarketsStreamersHttpRequests marketsStreamersHttpRequests;

        /// <summary>
        ///     The object of markets streamers parser.
        /// </summary>
        private MarketsStreamersParser marketsStreamersParser;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     The constructor of the <see cref="MarketsStreamersLoader" /> class.
        /// </summary>
        public MarketsStreamersLoader()
        {
            marketsStreamersHttpRequests = new MarketsStreamersHttpRequests();
            this.marketsStreamersParser = new MarketsStreamersParser();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Get the markets streamers data.
        /// </summary>
        /// <returns>
        ///     <see cref="LoaderResponse{T}" />
        /// </returns>
        public LoaderResponse<List<StreamerResponseBaseInfo>> GetStreamersData()
        {
            // Any exception, including a parse failure on a malformed payload, is logged and
            // yields null rather than a failed response, so callers must check for null as well as
            // for IsSuccess.
            try
            {
                var request = new DataRequest();
                // The main-domain login and the visitor, who has no session, skip the token check;
                // every other login type requires a valid token before the request is sent.
                request.NeedAValidToken = !(GlobalFlags.LoginType == AppLoginType.MAINDOMAIN || GlobalFlags.LoginType == AppLoginType.Visitor);
                request.SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;

                request.MethodName = marketsStreamersHttpRequests.GetMarketsStreamerData;
                // The current session token is passed even when the check is skipped, so the
                // request side can still attach it.
                request.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                var jsonToken = request.Perform();

                // On failure the session-expired flag is passed through so the caller can tell a
                // dead session from other errors.
                if (!request.IsSuccess)
                {
                    return new LoaderResponse<List<StreamerResponseBaseInfo>>(false, request.IsSessionExpired, null);
                }

                return new LoaderResponse<List<StreamerResponseBaseInfo>>(true, false, this.marketsStreamersParser.ParseStreamersData(jsonToken));
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        #endregion
    }

    #endregion
}
