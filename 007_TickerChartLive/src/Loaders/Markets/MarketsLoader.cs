/*
 * Fetches market data and category and company metadata from the backend and wraps each result in
 * a LoaderResponse. Both public methods build a DataRequest whose MethodName is the matching
 * MarketsHttpRequests method and run it with Perform. They then convert the returned JToken:
 * market data by Json.NET deserialization into MarketsResponse, categories and companies through
 * MarketsParser. A request that reports failure yields a response with success false, the
 * request's session-expired flag and no data, while an exception is logged and turns into a null
 * return.
 */
using Common;
using System;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CurrentSubscriptions.Responses;
using TickerChartLive.Loaders.Markets.Responses;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.Markets
{
    #region Class MarketsLoader

    /// <summary>
    ///     Define the operations of the manager class for loading markets data <br />
    ///     from the backend.
    /// </summary>
    public class MarketsLoader
    {
        #region Private Fields

        /// <summary>
        ///     The object of markets http requests.
        /// </summary>
        private MarketsHttpRequests marketsHttpRequests;

        /// <summary>
        ///     The object of markets parser.
        /// </summary>
        private MarketsParser marketsParser;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     The constructor of the <see cref="MarketsLoader" /> class.
        /// </summary>
        public MarketsLoader()
        {
            // Neither helper has fields, so the one instance of each serves every call.
            this.marketsHttpRequests = new MarketsHttpRequests();
            this.marketsParser = new MarketsParser();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Get the markets data.
        /// </summary>
        /// <param name="ignoreSaudiMarket">
        ///     The value to ignore Saudi market.
        /// </param>
        /// <returns>
        ///     <see cref="LoaderResponse{T}" />
        /// </returns>
        public LoaderResponse<MarketsDataResponse> GetMarketsData(bool ignoreSaudiMarket)
        {
            try
            {
                var request = new DataRequest();
                request.SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;

                request.MethodName = this.marketsHttpRequests.GetMarketsData;
                // No valid token is required here; the token is still sent as a parameter, and
                // MarketsHttpRequests sets it as Authorization only when it is non-empty.
                request.NeedAValidToken = false;
                request.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                // MarketsHttpRequests.GetMarketsData reads both keys from its argument dictionary
                // with the indexer, and it adds IgnoreSaudiMarket=true to the request only when
                // this flag converts to true; false adds nothing.
                request.Parameters.Add(GlobalConstants.KEY_SYDETIA_IGNORE_SAUDI_MARKET, ignoreSaudiMarket);

                var jsonToken = request.Perform();
                if (!request.IsSuccess)
                {
                    return new LoaderResponse<MarketsDataResponse>(false, request.IsSessionExpired, null);
                }

                // The token is turned back into text and deserialized as a whole into
                // MarketsResponse; only its Data part reaches the caller.
                var res = Newtonsoft.Json.JsonConvert.DeserializeObject<MarketsResponse>(jsonToken.ToString());
                return new LoaderResponse<MarketsDataResponse>(true, false, res.Data);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception, so callers must handle a null response as well as
            // one whose success flag is false.
            return null;
        }

        /// <summary>
        ///     Get the markets categories and companies data.
        /// </summary>
        /// <returns>
        ///     <see cref="LoaderResponse{T}" />
        /// </returns>
        public LoaderResponse<MarketsCategoriesAndCompaniesResponse> GetMarketsCategoriesAndCompaniesData()
        {
            try
            {
                var request = new DataRequest();
                request.SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;
                // This HTTP method ignores its arguments and sends no authorization, so no
                // parameters are added here.
                request.MethodName = this.marketsHttpRequests.GetMarketsCategoriesAndCompaniesData;
                request.NeedAValidToken = false;

                var jsonToken = request.Perform();
                if (!request.IsSuccess)
                {
                    return new LoaderResponse<MarketsCategoriesAndCompaniesResponse>(
                        false, request.IsSessionExpired, null);
                }

                // Parsing happens inside the try, so a malformed payload is logged below and the
                // method returns null.
                return new LoaderResponse<MarketsCategoriesAndCompaniesResponse>(
                    true, false, this.marketsParser.ParesCategoriesAndCompaniesData(jsonToken));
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
