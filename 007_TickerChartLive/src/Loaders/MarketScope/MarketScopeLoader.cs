/*
 * Loads market scope history for one market by running MarketScopeHttpRequest through a
 * DataRequest. The request carries the logged-in user name, the application language, the market
 * and a json flag of "1", and MarketScopeParser then parses the returned text.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.MarketScope;

namespace TickerChartLive.Loaders.MarketScope
{
    internal class MarketScopeLoader
    {
        private MarketScopeHttpRequest httpRequest;
        private MarketScopeParser parser;

        public MarketScopeLoader()
        {
            httpRequest = new MarketScopeHttpRequest();
            parser = new MarketScopeParser();
        }

        /// <summary>
        /// Unlike the other loaders, this method logs an exception and returns null. Callers must
        /// therefore handle both a null response and a failed one.
        /// </summary>
        public LoaderResponse<List<MarketScopeRecordInfo>> GetMarketScopeHistoricalData(string marketAbrv)
        {
            try
            {
                LoaderResponse<List<MarketScopeRecordInfo>> response;

                DataRequest dataReq = new DataRequest();
                dataReq.NeedAValidToken = false;
                dataReq.MethodName = new BaseDataRequest<JToken>.DelegateMethodName(httpRequest.GetMarketScopeHistoricalDataHttpRequest);
                // The string result type matches the raw text that
                // GetMarketScopeHistoricalDataHttpRequest returns as a string token.
                dataReq.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                dataReq.Parameters.Add("nif", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                dataReq.Parameters.Add("lang", GlobalFlags.ApplicationLanguageString);
                dataReq.Parameters.Add("market", marketAbrv);
                dataReq.Parameters.Add("json", "1");

                var recs = dataReq.Perform();

                if (!dataReq.IsSuccess)
                {
                    // On failure the session-expired flag is copied from the request, and the data
                    // stays null.
                    response = new LoaderResponse<List<MarketScopeRecordInfo>>(false, dataReq.IsSessionExpired, null);
                }
                else
                {
                    response = new LoaderResponse<List<MarketScopeRecordInfo>>(true, false, parser.ParseMarketScopeHistoricalData(recs));
                }

                return response;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }
    }
}
