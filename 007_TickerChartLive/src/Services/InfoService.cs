/*
 * Caches the major shareholder and company lists fetched from the MajorStakeHoldersURL endpoint,
 * and builds shareholding and change reports from further requests to that endpoint.
 * UpdateShareHoldersAndCompaniesListFromServer fills both id-keyed dictionaries, and HasCachedData
 * tells callers whether that fill succeeded. Each report method sends one request through
 * TcDataLoader and stamps the requested date or dates on every row. It then looks up names or ids
 * in the cached dictionaries, so company names and shareholder ids come back empty until the cache
 * is filled. Methods that do work catch and log exceptions to ServerLogger, then return false, an
 * empty string or the rows built so far.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders;
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Services
{
    internal class InfoService
    {
        /// <summary>
        /// Shareholders keyed by id. Only entries with a non-zero count are added, and an id
        /// already present keeps its first entry.
        /// </summary>
        Dictionary<string, clsShareHolderJSONObject> shareHoldersBasicInformation = null;
        /// <summary>
        /// Companies keyed by id, filled under the same rules as the shareholder dictionary and
        /// read by GetCompanyNameById.
        /// </summary>
        Dictionary<string, clsCompnayJSONObject> companiesBasicInformation = null;
        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers see later additions and
        /// clears.
        /// </summary>
        public Dictionary<string, clsShareHolderJSONObject> GetShareHoldersList()
        {
            return shareHoldersBasicInformation;
        }

        public Dictionary<string, clsCompnayJSONObject> GetCompaniesList()
        {
            return companiesBasicInformation;
        }

        public InfoService()
        {
            shareHoldersBasicInformation = new Dictionary<string, clsShareHolderJSONObject>();
            companiesBasicInformation = new Dictionary<string, clsCompnayJSONObject>();
        }

        /// <summary>
        /// True only when both dictionaries hold at least one entry. One filled list on its own
        /// counts as no cache.
        /// </summary>
        public bool HasCachedData()
        {
            try
            {
                if (shareHoldersBasicInformation != null && shareHoldersBasicInformation.Count > 0)
                {
                    if (companiesBasicInformation != null && companiesBasicInformation.Count > 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Empties both dictionaries in place. The instances stay the same, so references already
        /// handed out by the getters become empty too.
        /// </summary>
        public void ClearCachedData()
        {
            try
            {
                shareHoldersBasicInformation.Clear();
                companiesBasicInformation.Clear();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the cached company name, or an empty string for an unknown id. A null id makes
        /// ContainsKey throw, which is logged and also yields an empty string.
        /// </summary>
        string GetCompanyNameById(string companyId)
        {
            try
            {
                if (companiesBasicInformation.ContainsKey(companyId))
                {
                    return companiesBasicInformation[companyId].company_name;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return String.Empty;
        }

        /// <summary>
        /// Reverse lookup by a linear scan of the cached shareholders, comparing names with
        /// case-sensitive ordinal equality. The first match in enumeration order wins, and no match
        /// gives an empty string.
        /// </summary>
        string GetShareHolderIdByName(string shareHolderName)
        {
            try
            {
                foreach (clsShareHolderJSONObject shareHolder in shareHoldersBasicInformation.Values)
                {
                    if (shareHolder.holder_name == shareHolderName)
                    {
                        return shareHolder.id;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return String.Empty;
        }
        /// <summary>
        /// The &amp;&amp; short-circuits, so companies are not requested if the shareholder fetch
        /// fails. Either failure clears both dictionaries, leaving the cache fully loaded or empty,
        /// which is the state HasCachedData checks.
        /// </summary>
        public void UpdateShareHoldersAndCompaniesListFromServer()
        {
            try
            {
                if (!(UpdateShareHoldersListFromServer() && UpdateCompaniesListFromServer()))
                {
                    ClearCachedData();
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private bool UpdateShareHoldersListFromServer()
        {
            try
            {
                // The act=getMajorInformation query selects the shareholder list from the shared
                // endpoint.
                string url = String.Format("{0}?{1}",
                    AppConfiguration.GetInstance.Links.MajorStakeHoldersURL,
                    "act=getMajorInformation");
                if (String.IsNullOrEmpty(url))
                {
                    return false;
                }
               List<clsShareHolderJSONObject> basicInformation = TcDataLoader.UpdateShareHoldersListFromServer(url);

                // A null or empty response counts as failure. A non-empty response counts as
                // success even if every entry is skipped below.
                if (basicInformation != null && basicInformation.Count > 0)
                {
                    // Update ShareHolders List
                    foreach (clsShareHolderJSONObject shareHolder in basicInformation)
                    {
                        // Rows with count 0 are dropped and ids already cached are left untouched,
                        // so a repeated update merges into the dictionary instead of replacing
                        // older entries.
                        if (shareHolder.count != 0 && !shareHoldersBasicInformation.ContainsKey(shareHolder.id))
                        {
                            shareHoldersBasicInformation.Add(shareHolder.id, shareHolder);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        private bool UpdateCompaniesListFromServer()
        {
            try
            {
                // Same flow as UpdateShareHoldersListFromServer, with act=getAllEntities selecting
                // the company list.
                string url = string.Format("{0}?{1}",
                   AppConfiguration.GetInstance.Links.MajorStakeHoldersURL,
                    "act=getAllEntities");
                if (String.IsNullOrEmpty(url))
                {
                    return false;
                }
                List<clsCompnayJSONObject> basicInformation = TcDataLoader.UpdateSharedHoldersCompaniesListFromServer(url);

                if (basicInformation != null && basicInformation.Count > 0)
                {
                    foreach (clsCompnayJSONObject company in basicInformation)
                    {
                        if (company.count != 0 && !companiesBasicInformation.ContainsKey(company.id))
                        {
                            companiesBasicInformation.Add(company.id, company);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }


        /// <summary>
        /// Requests the shareholders of one company as of date, using query maj=maj with the date
        /// formatted as yyyyMMdd, and turns each report row into a ShareHolderInfo. The shareholder
        /// id is found by name in the cache, so it is empty for names not cached. A null response
        /// returns an empty list, and an exception midway returns the rows converted so far.
        /// </summary>
        public List<ShareHolderInfo> GetCompanyShareHolders(string companyId, DateTime date)
        {
            List<ShareHolderInfo> lstShareHolderInfos = new List<ShareHolderInfo>();

            try
            {
                string url = string.Format("{0}?{1}&company_id={2}&date={3}", AppConfiguration.GetInstance.Links.MajorStakeHoldersURL, "maj=maj", companyId, ConversionUtils.ToString(date, "yyyyMMdd"));
                if (String.IsNullOrEmpty(url))
                {
                    return lstShareHolderInfos;
                }
                List<ReportJSONObject> compnayShareHolderReport = TcDataLoader.GetCompanyShareHolders(url);
                if (compnayShareHolderReport == null)
                {
                    return lstShareHolderInfos;
                }

                foreach (ReportJSONObject report in compnayShareHolderReport)
                {
                    ShareHolderInfo shareHolder = new ShareHolderInfo();
                    shareHolder.ShareHolderName = report.holder_name;
                    shareHolder.ShareHolderPercent = ConversionUtils.ToDouble(report.holder_percent);
                    shareHolder.Date = date;
                    shareHolder.ShareHolderId = GetShareHolderIdByName(report.holder_name);
                    lstShareHolderInfos.Add(shareHolder);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return lstShareHolderInfos;
        }

        /// <summary>
        /// Mirror of GetCompanyShareHolders for one shareholder's companies, using maj=com and
        /// holder_id. The company name is looked up in the cache by company_id and is empty when
        /// that id is not cached.
        /// </summary>
        public List<CompanyInfo> GetShareHolderCompanies(string shareHolderId, DateTime date)
        {
            List<CompanyInfo> lstCompanyInfos = new List<CompanyInfo>();

            try
            {
                string url = string.Format("{0}?{1}&holder_id={2}&date={3}", AppConfiguration.GetInstance.Links.MajorStakeHoldersURL, "maj=com", shareHolderId, ConversionUtils.ToString(date, "yyyyMMdd"));
                if (String.IsNullOrEmpty(url))
                {
                    return lstCompanyInfos;
                }
                List<ReportJSONObject> shareHoldersCompaniesReport = TcDataLoader.GetShareHolderCompanies(url);
                if (shareHoldersCompaniesReport == null)
                {
                    return lstCompanyInfos;
                }

                foreach (ReportJSONObject report in shareHoldersCompaniesReport)
                {
                    CompanyInfo company = new CompanyInfo();
                    company.CompanyId = report.company_id;
                    company.ShareHolderPercent = ConversionUtils.ToDouble(report.holder_percent);
                    company.Date = date;
                    company.CompanyName = GetCompanyNameById(report.company_id);
                    lstCompanyInfos.Add(company);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return lstCompanyInfos;
        }

        /// <summary>
        /// Market-wide change report between fDate and tDate, using query mav=mav. The loader's
        /// ChangesReportInfo rows are modified in place and returned. Each row gets the requested
        /// range plus the cached company name and shareholder id.
        /// </summary>
        public List<ChangesReportInfo> GetMarketChangeReport(DateTime fDate, DateTime tDate)
        {
            List<ChangesReportInfo> lstChangesReport = new List<ChangesReportInfo>();

            try
            {
                List<ChangesReportInfo> marketChangeReport = TcDataLoader.GetMarketChangeReport(string.Format("{0}?{1}&start_date={2}&end_date={3}", AppConfiguration.GetInstance.Links.MajorStakeHoldersURL, "mav=mav", ConversionUtils.ToString(fDate, "yyyyMMdd"), ConversionUtils.ToString(tDate, "yyyyMMdd")));

                if (marketChangeReport == null)
                {
                    return lstChangesReport;
                }

                foreach (ChangesReportInfo report in marketChangeReport)
                {
                    report.FromDate = fDate;
                    report.ToDate = tDate;
                    report.CompanyName = GetCompanyNameById(report.company_id);
                    report.ShareHolderId = GetShareHolderIdByName(report.holder_name);
                    lstChangesReport.Add(report);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return lstChangesReport;
        }

        /// <summary>
        /// Same handling as GetMarketChangeReport, restricted to one shareholder through holder_id
        /// and the mav=holderType query.
        /// </summary>
        public List<ChangesReportInfo> GetShareHolderChangeReport(string shareHolderId, DateTime fDate, DateTime tDate)
        {
            List<ChangesReportInfo> lstChangesReport = new List<ChangesReportInfo>();

            try
            {
                List<ChangesReportInfo> shareHolderChangeReport = TcDataLoader.GetShareHolderChangeReport(string.Format("{0}?{1}&holder_id={2}&start_date={3}&end_date={4}", AppConfiguration.GetInstance.Links.MajorStakeHoldersURL, "mav=holderType", shareHolderId, ConversionUtils.ToString(fDate, "yyyyMMdd"), ConversionUtils.ToString(tDate, "yyyyMMdd")));
                if (shareHolderChangeReport == null)
                {
                    return lstChangesReport;
                }

                foreach (ChangesReportInfo report in shareHolderChangeReport)
                {
                    report.FromDate = fDate;
                    report.ToDate = tDate;
                    report.CompanyName = GetCompanyNameById(report.company_id);
                    report.ShareHolderId = GetShareHolderIdByName(report.holder_name);
                    lstChangesReport.Add(report);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return lstChangesReport;
        }

        /// <summary>
        /// Same handling as GetMarketChangeReport, restricted to one company through company_id and
        /// the mav=holder query.
        /// </summary>
        public List<ChangesReportInfo> GetCompnayChangeReport(string companyId, DateTime fDate, DateTime tDate)
        {
            List<ChangesReportInfo> lstChangesReport = new List<ChangesReportInfo>();

            try
            {
                List<ChangesReportInfo> companyChangeReport = TcDataLoader.GetCompanyChangeReport(string.Format("{0}?{1}&company_id={2}&start_date={3}&end_date={4}", AppConfiguration.GetInstance.Links.MajorStakeHoldersURL, "mav=holder", companyId, ConversionUtils.ToString(fDate, "yyyyMMdd"), ConversionUtils.ToString(tDate, "yyyyMMdd")));
                if (companyChangeReport == null)
                {
                    return lstChangesReport;
                }

                foreach (ChangesReportInfo report in companyChangeReport)
                {
                    report.FromDate = fDate;
                    report.ToDate = tDate;
                    report.CompanyName = GetCompanyNameById(report.company_id);
                    report.ShareHolderId = GetShareHolderIdByName(report.holder_name);
                    lstChangesReport.Add(report);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return lstChangesReport;
        }


    }
}
