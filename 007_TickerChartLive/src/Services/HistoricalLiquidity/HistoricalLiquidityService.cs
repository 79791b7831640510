/*
 * Gives the app one shared entry point for historical liquidity requests. The first read of
 * Instance creates the single service and its loader. Both Get methods pass the request straight
 * to that loader and return its response unchanged, one shaped for charts and one as plain
 * records.
 */
using System.Collections.Generic;

using Common;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.HistoricalLiquidity;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class HistoricalLiquidityService
    {
        private static HistoricalLiquidityService _instance;
        private readonly HistoricalLiquidityLoader _dataLoader;

        public static HistoricalLiquidityService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HistoricalLiquidityService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private, so the only way to get an instance is through Instance.
        /// </summary>
        private HistoricalLiquidityService()
        {
            _dataLoader = new HistoricalLiquidityLoader();
        }

        public LoaderResponse<List<ChartHistoricalLiquidityRecordInfo>> GetChartCompanyHistoricalLiquidityData(HistoricalLiquidityRequestInfo requestInfo)
        {
            return _dataLoader.GetChartCompanyHistoricalLiquidityData(requestInfo);
        }

        public LoaderResponse<List<HistoricalLiquidityRecordInfo>> GetCompanyHistoricalLiquidityData(HistoricalLiquidityRequestInfo requestInfo)
        {
            return _dataLoader.GetCompanyHistoricalLiquidityData(requestInfo);
        }
    }
}
