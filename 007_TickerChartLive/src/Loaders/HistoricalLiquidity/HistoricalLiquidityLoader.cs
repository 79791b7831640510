/*
 * Loads a company's historical liquidity series through a generic DataRequest that calls
 * HistoricalLiquidityHttpRequest, then hands the returned JSON to HistoricalLiquidityParser. The
 * two public methods build the same request from the same request info and differ only in which
 * parser method shapes the result, one for plain records and one for chart records. Both return a
 * LoaderResponse whose flags report success and session expiry, and neither lets an exception
 * escape.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using Common.ServerLogger;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.HistoricalLiquidity;
using Common;
using System.Net.Http.Headers;

namespace TickerChartLive.Loaders.HistoricalLiquidity
{
    public class HistoricalLiquidityLoader
    {
        /// <summary>
        /// Created once in the constructor and reused by every call; the loader keeps no other
        /// state.
        /// </summary>
        private HistoricalLiquidityHttpRequest httpRequest;

        private HistoricalLiquidityParser parser;

        public HistoricalLiquidityLoader()
        {
            httpRequest = new HistoricalLiquidityHttpRequest();

            parser = new HistoricalLiquidityParser();
        }

        /// <summary>
        /// If the request fails, the response copies IsSessionExpired from the request, so callers
        /// can tell an expired session from other errors. On success the session flag is false and
        /// the list comes from the parser.
        /// </summary>
        public LoaderResponse<List<HistoricalLiquidityRecordInfo>> GetCompanyHistoricalLiquidityData(HistoricalLiquidityRequestInfo liquidityRequsetInfo)
        {
            try
            {
                LoaderResponse<List<HistoricalLiquidityRecordInfo>> response;

                // No token is required, and the request counts as successful only when its result
                // is a JSON array.
                DataRequest dataReq = new DataRequest();
                dataReq.NeedAValidToken = false;
                dataReq.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                dataReq.MethodName = new BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(httpRequest.GetCompanyHistoricalLiquidityDataHttpRequest);
                // These four keys are exactly the ones
                // GetCompanyHistoricalLiquidityDataHttpRequest reads from its argument dictionary.
                // Renaming or dropping one makes that lookup throw.
                dataReq.Parameters.Add("market", liquidityRequsetInfo.CompanyInfo.Market.Abrv);
                dataReq.Parameters.Add("company_symbol", liquidityRequsetInfo.CompanyInfo.SymbolWithoutAbrv);
                dataReq.Parameters.Add("studie", HistoricalLiquidityIndicatorService.EnumIntervalToString(liquidityRequsetInfo.Interval));
                // The start date is sent as an eight-digit year, month, day string.
                dataReq.Parameters.Add("start_date", ConversionUtils.ToString(liquidityRequsetInfo.StartDate, "yyyyMMdd"));

                var recs = dataReq.Perform();

                if (!dataReq.IsSuccess)
                {
                    response = new LoaderResponse<List<HistoricalLiquidityRecordInfo>>(false, dataReq.IsSessionExpired, null);
                }
                else
                {
                    response = new LoaderResponse<List<HistoricalLiquidityRecordInfo>>(true, false, parser.ParseHistoricalLiquidityInfo(recs, liquidityRequsetInfo));
                }

                return response;

            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the parser, is logged and turned into a
                // failed response with the session flag cleared.
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<HistoricalLiquidityRecordInfo>>(false, false, null);
        }
        /// <summary>
        /// Follows the same flow as the method above, but parses the JSON into chart records. Keep
        /// the two request setups in step when either one changes.
        /// </summary>
        public LoaderResponse<List<ChartHistoricalLiquidityRecordInfo>> GetChartCompanyHistoricalLiquidityData(HistoricalLiquidityRequestInfo liquidityRequsetInfo)
        {
            try
            {
                LoaderResponse<List<ChartHistoricalLiquidityRecordInfo>> response;

                DataRequest dataReq = new DataRequest();
                dataReq.NeedAValidToken = false;
                dataReq.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                dataReq.MethodName = new BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(httpRequest.GetCompanyHistoricalLiquidityDataHttpRequest);
                dataReq.Parameters.Add("market", liquidityRequsetInfo.CompanyInfo.Market.Abrv);
                dataReq.Parameters.Add("company_symbol", liquidityRequsetInfo.CompanyInfo.SymbolWithoutAbrv);
                dataReq.Parameters.Add("studie", HistoricalLiquidityIndicatorService.EnumIntervalToString(liquidityRequsetInfo.Interval));
                dataReq.Parameters.Add("start_date", ConversionUtils.ToString(liquidityRequsetInfo.StartDate, "yyyyMMdd"));

                var recs = dataReq.Perform();

                if (!dataReq.IsSuccess)
                {
                    response = new LoaderResponse<List<ChartHistoricalLiquidityRecordInfo>>(false, dataReq.IsSessionExpired, null);
                }
                else
                {
                    response = new LoaderResponse<List<ChartHistoricalLiquidityRecordInfo>>(true, false, parser.ParseChartHistoricalLiquidityInfo(recs, liquidityRequsetInfo));
                }

                return response;

            }
            catch (Exception ex)
            {
               ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<ChartHistoricalLiquidityRecordInfo>>(false, false, null);
        }

    }
}
