/*
 * Fetches the historical trades of a company and delivers them to a callback on the main form's
 * thread. GetHistoricalCompanyTradesRecords calls the loader on the calling thread and then queues
 * the callback with BeginInvoke. The method therefore returns before the callback runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CompanyTrades;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.CompanyTrades
{
    /// <summary>
    /// Service class related to company trades.
    /// </summary>
    public class CompanyTradesService
    {
        private static CompanyTradesService instace;
        private CompanyTradesLoader CompanyTradesLoader;

        public static CompanyTradesService Instance
        {
            get
            {
                if (instace == null)
                {
                    instace = new CompanyTradesService();
                }
                return instace;
            }
        }
        private CompanyTradesService()
        {
            this.CompanyTradesLoader = new CompanyTradesLoader();
        }

        /// <summary>
        /// Get Historical Company Trades Records.
        /// </summary>
        public void GetHistoricalCompanyTradesRecords(CompanyTradeRequestParams companyTradeRequestParams, DelegateGetHistoricalCompanyTradesCallBack callBack)
        {
            // Starts empty so that a failed load still reaches the callback, as an empty list. The
            // callback cannot tell a failure apart from a day with no trades.
            var result = new List<CompanyTradeRecordInfo>();
            LoaderResponse<List<CompanyTradeRecordInfo>> response = CompanyTradesLoader.GetHistoricalCompanyTrades(companyTradeRequestParams);
            if (response.IsSuccess)
            {
                result.AddRange(response.Data);
            }
            // The list is wrapped in an object array so BeginInvoke passes it as the delegate's
            // single argument. The callback then runs on the main form's UI thread.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { result });
        }
        #region delegates

        public delegate void DelegateGetHistoricalCompanyTradesCallBack(List<CompanyTradeRecordInfo> companyTradeRecords);
        #endregion
    }
}
