/*
 * Loads historical technical signals for one market and interval by running
 * TechnicalSignalsHttpRequest through a DataRequest and parsing the JSON array with
 * TechnicalSignalsParser. The LoaderResponse holds the parsed list on success and the request's
 * session-expired flag on failure. After an exception is logged, it reports failure with both
 * flags false.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using Common.ServerLogger;
using TickerChartLive.Services.TechnicalSignals;
using TickerChartLive.Services.ApplicationProperties;
using Common;
using Common.Market;

namespace TickerChartLive.Loaders.TechnicalSignals
{
    public class TechnicalSignalsLoader
    {
        private TechnicalSignalsHttpRequest httpRequest;
        private TechnicalSignalsParser parser;
        public TechnicalSignalsLoader()
        {
            httpRequest = new TechnicalSignalsHttpRequest();
            parser = new TechnicalSignalsParser();
        }

        public LoaderResponse<List<TechnicalSignalRecordInfo>> GetMarketHistoricalTechnicalSignalsData(string marketAbrv, string interval)
        {
            try
            {
                LoaderResponse<List<TechnicalSignalRecordInfo>> response;

                DataRequest dataReq = new DataRequest();
                dataReq.NeedAValidToken = false;
                dataReq.MethodName = new BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(httpRequest.GetMarketHistoricalTechnicalSignalsDataHttpRequest);
                dataReq.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                dataReq.Parameters.Add("nif", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                dataReq.Parameters.Add("lang", GlobalFlags.ApplicationLanguageString);
                // The interval string is passed through unchanged as "studie", so the caller must
                // supply a value the server accepts.
                dataReq.Parameters.Add("studie", interval);
                dataReq.Parameters.Add("market", marketAbrv);

                var recs = dataReq.Perform();

                if (!dataReq.IsSuccess)
                {
                    response = new LoaderResponse<List<TechnicalSignalRecordInfo>>(false, dataReq.IsSessionExpired, null);
                }
                else
                {
                    // The parser also receives the market abbreviation, because the records carry
                    // bare symbols that must be qualified with the market.
                    response = new LoaderResponse<List<TechnicalSignalRecordInfo>>(true, false, parser.ParseTechnicalSignalsRecords(recs, marketAbrv));
                }

                return response;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<TechnicalSignalRecordInfo>>(false, false, null);
        }

    }
}
