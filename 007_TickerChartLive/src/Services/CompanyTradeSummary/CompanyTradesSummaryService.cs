/*
 * Gives the app one shared entry point for historical trade summary data. The first read of
 * Instance creates the service and its single loader. Every request then goes straight to that
 * loader, and its response comes back unchanged on the calling thread.
 */
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CompanyTradesSummary;

namespace TickerChartLive.Services.CompanyTradeSummary
{
    public class CompanyTradesSummaryService
    {
        private static CompanyTradesSummaryService instance;
        private CompanyTradesSummaryLoader CompanyTradesSummaryLoader;

        public static CompanyTradesSummaryService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CompanyTradesSummaryService();
                }
                return instance;
            }
        }

        private CompanyTradesSummaryService()
        {
            this.CompanyTradesSummaryLoader = new CompanyTradesSummaryLoader();
        }

        public LoaderResponse<List<CompanyTradeSummaryRecordInfo>> GetHistoricalCompanyTradesSummaryData(CompanyTradesSummaryRequsetInfo requsetInfo)
        {
            // The call is synchronous: the caller waits for the loader and must check the success
            // of the response itself.
            return CompanyTradesSummaryLoader.GetHistoricalCompanyTradesSummaryData(requsetInfo);
        }
    }
}
