/*
 * Fetches historical instant-liquidity records for one company and wraps the outcome in a
 * LoaderResponse. It packs the request values into a TimeAndSaleDataRequest whose MethodName is
 * InstantLiquidityHttpRequests.GetHistoricalInstantLiquidityData and runs Perform. The returned
 * text then goes to InstantLiquidityParser, which builds the grouped list.
 */
using System;
using TickerChartLive.Loaders.Base;
using System.Collections.Generic;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Loaders.CompanyTrades;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Loaders.InstantLiquidity
{
    public class InstantLiquidityLoader
    {
        private InstantLiquidityHttpRequests instantLiquidityHttpRequests;
        private InstantLiquidityParser instantLiquidityParser;
        public InstantLiquidityLoader()
        {
            instantLiquidityHttpRequests = new InstantLiquidityHttpRequests();
            instantLiquidityParser = new InstantLiquidityParser();
        }

        public LoaderResponse<List<InstantLiquidityRecordInfo>> GetHistoricalInstantLiquidityData(InstantLiquidityRequestInfo instantLiquidityRequestInfo)
        {
            try
            {
                TimeAndSaleDataRequest timeAndSaleDataRequest = new TimeAndSaleDataRequest();
                timeAndSaleDataRequest.NeedAValidToken = false;
                timeAndSaleDataRequest.MethodName = instantLiquidityHttpRequests.GetHistoricalInstantLiquidityData;
                // These key names must match what GetHistoricalInstantLiquidityData reads from its
                // dictionary: userName, code and market_abrv.
                timeAndSaleDataRequest.Parameters.Add("userName", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                timeAndSaleDataRequest.Parameters.Add("code", GlobalFlags.ApplicationLanguageString);
                timeAndSaleDataRequest.Parameters.Add("symbol", instantLiquidityRequestInfo.CompanyInfo.Symbol);
                timeAndSaleDataRequest.Parameters.Add("type", "0");
                timeAndSaleDataRequest.Parameters.Add("interval", "0");
                timeAndSaleDataRequest.Parameters.Add("market_abrv", instantLiquidityRequestInfo.CompanyInfo.Market.Abrv);
                string response = timeAndSaleDataRequest.Perform();
                // A failed request returns no data but passes on the request's session-expired
                // flag, so callers can react to an expired session.
                if (!timeAndSaleDataRequest.IsSuccess)
                    return new LoaderResponse<List<InstantLiquidityRecordInfo>>(false, timeAndSaleDataRequest.IsSessionExpired, null);
                List<InstantLiquidityRecordInfo> instantLiquidityList = instantLiquidityParser.ParseHistoricalInstantLiquidityData(instantLiquidityRequestInfo, response);
                return new LoaderResponse<List<InstantLiquidityRecordInfo>>(true, false, instantLiquidityList);
            }
            catch (Exception exception) { ServerLogger.Instance.LogError(exception); }
            return new LoaderResponse<List<InstantLiquidityRecordInfo>>(false, false, null); ;
        }
    }
}
