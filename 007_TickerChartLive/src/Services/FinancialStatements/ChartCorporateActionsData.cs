/*
 * Keeps a per-company cache of corporate actions, keyed by company id, with each company's actions
 * held in a hash set. Actions are added one at a time or as a list, and each one passes the same
 * date filter before it is stored. Readers get back a new list copy and can ask whether a company
 * id has any stored entry.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Services.FinancialStatements
{
    public class ChartCorporateActionsData
    {
        /// <summary>
        /// Each set holds one entry per action that is equal under the response type's Equals and
        /// GetHashCode, and it keeps no insertion order.
        /// </summary>
        private Dictionary<string, HashSet<CompanyCorporateActionInfoResponse>> m_corporateActionDic;

        public ChartCorporateActionsData()
        {
            m_corporateActionDic = new Dictionary<string, HashSet<CompanyCorporateActionInfoResponse>>();
        }

        public void AddCompanyCorporateAction(string companyId, CompanyCorporateActionInfoResponse corporateAction)
        {
            // Actions without a date are dropped, since the filter below needs a date to compare.
            if (corporateAction.Date == null)
            {
                return;
            }

            /* 
             * Show corporate actions (dividends and so) till todays only
             * 'Today' = last server date
             */
            TimeSpan timeSpan = AuthorizationSessionService.Instance.CurrentServerDate.Date - corporateAction.Date.Value.Date;
            // Only the calendar days are compared. With a server date of the 10th, an action dated
            // the 12th gives -2 and is dropped, while one dated the 10th gives 0 and is kept.
            if (timeSpan.TotalDays < 0)
            {
                return;
            }



            // The key is created only when an action passes both filters. A company whose actions
            // are all undated or in the future never gets a key, so IsCompanyExist stays false for
            // it.
            if (!m_corporateActionDic.ContainsKey(companyId))
            {
                m_corporateActionDic.Add(companyId, new HashSet<CompanyCorporateActionInfoResponse>());
            }

            m_corporateActionDic[companyId].Add(corporateAction);
        }

        public void AddCompanyCorporateActions(string companyId, List<CompanyCorporateActionInfoResponse> lstCompanyCorporateActionInfoResponse)
        {
            foreach (var corporateAction in lstCompanyCorporateActionInfoResponse)
            {
                AddCompanyCorporateAction(companyId, corporateAction);
            }
        }

        public List<CompanyCorporateActionInfoResponse> GetCompanyCorporateActions(string companyId)
        {
            if (!IsCompanyExist(companyId))
            {
                return new List<CompanyCorporateActionInfoResponse>();
            }

            // A new list is returned, so callers cannot change the stored set. Its order follows
            // the hash set and is not guaranteed.
            return new List<CompanyCorporateActionInfoResponse>(m_corporateActionDic[companyId]);
        }

        public bool IsCompanyExist(string companyId)
        {
            return m_corporateActionDic.ContainsKey(companyId);
        }
    }
}
