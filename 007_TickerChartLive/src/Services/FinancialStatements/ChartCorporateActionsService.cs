/*
 * Loads a company's corporate actions for a chart, caches them per company ID and plots them on
 * the chart as annotations. GetCompanyCorporateActions drops unauthorized, empty, unknown,
 * FX-market and index symbols. It then either plots straight from the cache or queues the chart
 * under the company ID. Only the first queued chart for an ID starts a server fetch. That fetch
 * runs on a thread-pool thread and hands its result to the main form's UI thread, where the cache
 * is filled and the queued charts are plotted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Market;
using ChartControl4.Views.ToolTips;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.FinancialStatements
{
    public class ChartCorporateActionsService
    {
        #region Members
        private static ChartCorporateActionsService _instance;
        /// <summary>
        /// Company ID to the charts waiting on a fetch; a key exists only while a request for that
        /// company is outstanding, and it is removed when the result arrives.
        /// </summary>
        private Dictionary<string, List<ChartScreen>> m_waitingCallbacksDic;
        /// <summary>
        /// Cache of fetched actions; once a company is in it, later requests plot without a server
        /// call.
        /// </summary>
        private ChartCorporateActionsData m_data;
        public static ChartCorporateActionsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ChartCorporateActionsService();
                }

                return _instance;
            }
        }
        #endregion

        #region Ctor
        private ChartCorporateActionsService()
        {
            m_data = new ChartCorporateActionsData();
            m_waitingCallbacksDic = new Dictionary<string, List<ChartScreen>>();
        }
        #endregion

        #region Public Methods
        public void GetCompanyCorporateActions(string symbol, ChartScreen curChart)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CorporateActions))
            {
                return;
            }

            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            CompanyRowInfo companyData = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyData == null)
            {
                return;
            }

            if (companyData.Market.Abrv == "FX")
            {
                return;
            }

            if (companyData.IsIndex == "1")
            {
                return;
            }

            if (m_data.IsCompanyExist(companyData.CompanyID)) //Check if we have the data, so there is no need to do another server call
            {
                PlotCorporateActions(curChart, companyData.CompanyID);
            }
            else
            {
                // Later charts for a company already being fetched join the existing list instead
                // of starting another request, so any number of charts shares one server call.
                if (m_waitingCallbacksDic.ContainsKey(companyData.CompanyID)) //Check if the init for the companyId was already inited
                {
                    m_waitingCallbacksDic[companyData.CompanyID].Add(curChart);
                }
                else
                {
                    m_waitingCallbacksDic.Add(companyData.CompanyID, new List<ChartScreen>() { curChart });
                    GetCompanyAnnouncementsFromServer(companyData.CompanyID);
                }
            }
        }
        #endregion

        #region Private Methods

        #region Help Methods
        /// <summary>
        /// Shape of the completion handler that the worker invokes back on the UI thread.
        /// </summary>
        private delegate void CallBackFinnishHandle(string companyID, List<CompanyCorporateActionInfoResponse> corporateActionsData);
        private void GetCompanyAnnouncementsFromServer(string companyID)
        {
            // A delegate's BeginInvoke runs the fetch on a thread-pool thread so the blocking call
            // below does not stall the caller; no AsyncCallback or state is passed.
            new Action<string, CallBackFinnishHandle>(GetCompanyAnnouncementsFromServerOnThisThread).BeginInvoke(companyID, GetCompanyAnnouncementsFromServerOnThisThreadCallBack, null, null);
        }

        private void GetCompanyAnnouncementsFromServerOnThisThread(string companyId, CallBackFinnishHandle callBack)
        {
            // Blocking server call, which is why this method is run off the calling thread.
            FinancialDataResponse resultValues = FinancialDataService.Instance.GetCompanyCorporateActionsOnCurrentThread(companyId);

            // Stays null when the response is not successful, and the callback handles that the
            // same way as an empty list.
            List<CompanyCorporateActionInfoResponse> corporateActionsData = null;

            if (resultValues.IsSuccess)
            {
                corporateActionsData = (List<CompanyCorporateActionInfoResponse>)resultValues.Result;
            }

            // Marshals the result onto the main form's thread so the cache, the waiting dictionary
            // and the chart controls are updated there.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
            {
                callBack(companyId, corporateActionsData);
            }));
        }

        private void GetCompanyAnnouncementsFromServerOnThisThreadCallBack(string companyId,
            List<CompanyCorporateActionInfoResponse> corporateActionsData)
        {
            // Nothing is cached on a null or empty result, so a later request for the same company
            // goes back to the server.
            if (corporateActionsData == null || corporateActionsData.Count == 0)
            {
                m_waitingCallbacksDic.Remove(companyId); //remove all waiting calls for data from server, since its empty
                return;
            }

            m_data.AddCompanyCorporateActions(companyId, corporateActionsData); //adding all company announcements

            // Iterates over a copy of the waiting list, so the stored list may change while the
            // loop runs.
            foreach (var chart in new List<ChartScreen>(m_waitingCallbacksDic[companyId]))
            {
                // Charts whose symbol no longer resolves to this company are skipped, though all
                // waiters are still cleared below.
                CompanyRowInfo companyData = MarketsInfoService.Instance.GetCompanyInfo(chart.CompanySymbol);

                if (companyData != null && companyData.CompanyID == companyId)
                {
                    PlotCorporateActions(chart, companyId);
                }
            }

            m_waitingCallbacksDic.Remove(companyId);
        }

        private Dictionary<string, ChartCorporateActionToolTipDataObject> GetChartCorporateActions(
            string companyId)
        {
            // Keys are sequential index strings counted only over dated actions: three actions
            // where the second has no date yield keys "0" and "1".
            Dictionary<string, ChartCorporateActionToolTipDataObject> tooltipTempTimes =
                new Dictionary<string, ChartCorporateActionToolTipDataObject>();

            int tempIndx = 0;
            var corporateActions = m_data.GetCompanyCorporateActions(companyId);
            foreach (var corporateAction in corporateActions)
            {
                if (corporateAction.Date != null)
                {
                    ChartCorporateActionToolTipDataObject dataObj = new ChartCorporateActionToolTipDataObject();
                    // Any other action type leaves AnnotationType at its default value.
                    switch (corporateAction.Type)
                    {
                        case CorporateActionType.FinancialStatement:
                            dataObj.AnnotationType = ChartControl4.Annotations.AnnotationType.Dividend;
                            break;
                        case CorporateActionType.SpecialCorporateActions:
                            dataObj.AnnotationType = ChartControl4.Annotations.AnnotationType.CorporateEvent;
                            break;
                    }
                    dataObj.Title = corporateAction.CategoryTranslation;
                    dataObj.Date = corporateAction.Date.Value;
                    dataObj.StringDate = FinancialDataService.Instance.FormatFinancialFieldDate(corporateAction.Date);

                    dataObj.Amount = FinancialDataService.Instance.GetFinancailFieldFormattedValue(corporateAction.Amount, false);

                    dataObj.Description = corporateAction.Description;
                    // The company name is looked up again for each action; it is the same for
                    // every entry because they all share companyId.
                    dataObj.CompanyName = MarketsInfoService.Instance.GetCompanyInfoById(companyId).Name;

                    tooltipTempTimes.Add(tempIndx.ToString(), dataObj);
                    tempIndx++;
                }
            }

            return tooltipTempTimes;
        }

        private void PlotCorporateActions(ChartScreen chart, string companyId)
        {
            // Builds a new tooltip dictionary from the cache on every plot, so each chart receives
            // its own instance.
            chart.PlotCorporateActions(GetChartCorporateActions(companyId));
        }

        #endregion
        #endregion
    }
}
