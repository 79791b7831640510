/*
 * Drives the shareholders screen. Fetching runs on a worker through delegate BeginInvoke, and
 * results are posted back through MDI.Instance.BeginInvoke before the screen's grids are touched.
 * The right grid shows the shareholder and company lists, which come from the InfoService cache
 * and are fetched only when that cache is empty. The left grid shows reports for a selected item:
 * a holdings report unless it is a market report, plus a change report. A loading image stays up
 * until those results arrive. An item id starting with "-" gets no holdings report and a
 * market-wide change report for the last 30 days.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Views.Screens.ShareHolders;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.ShareHolders
{
    public class ShareHoldersService
    {
        private ShareHoldersScreen mdiChildShareHolders = null;
        /// <summary>
        /// Each instance owns its own InfoService, so the cached lists live as long as this service
        /// and are not shared with other instances.
        /// </summary>
        private InfoService shareHoldersService = null;
        private DelegateOnPopulateDataToRightGrid populateService = null;

        public Dictionary<string, clsShareHolderJSONObject> ShareHoldersBasicInformation { get { return shareHoldersService.GetShareHoldersList(); } }
        public Dictionary<string, clsCompnayJSONObject> CompaniesBasicInformation { get { return shareHoldersService.GetCompaniesList(); } }
        /// <summary>
        /// Both grids are reached through this screen, so it must be non-null.
        /// </summary>
        public ShareHoldersService(ShareHoldersScreen mdiChildShareHolders)
        {
            shareHoldersService = new InfoService();

            this.mdiChildShareHolders = mdiChildShareHolders;
        }

    

        /// <summary>
        /// Returns silently unless the ShareHolders feature is authorized. With a cache, the grid
        /// is updated at once on the calling thread. Otherwise the fetch runs asynchronously, and
        /// the grid update follows through OnPopulateDataToRightGrid.
        /// </summary>
        public void UpdateShareHoldersAndCompaniesListData(string selectedRowKey)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ShareHolders)) { return; }

            if (shareHoldersService.HasCachedData())
            {
                PopulateDataToRightGrid(selectedRowKey);
            }
            else
            {
                // Clears any half-filled state so the fetch starts from empty dictionaries,
                // because the update only adds ids not already present.
                shareHoldersService.ClearCachedData();

                DelegateFetchShareHoldersAndCompaniesListData fetchService = new DelegateFetchShareHoldersAndCompaniesListData(FetchShareHoldersAndCompaniesListData);
                fetchService.BeginInvoke(selectedRowKey, null, null);
            }
        }

     

        public delegate void DelegateFetchShareHoldersAndCompaniesListData(string selectedRowKey);
        /// <summary>
        /// Runs on the worker. The grid is populated even when the fetch fails and the cache has
        /// been cleared.
        /// </summary>
        private void FetchShareHoldersAndCompaniesListData(string selectedRowKey)
        {
            shareHoldersService.UpdateShareHoldersAndCompaniesListFromServer();
            OnPopulateDataToRightGrid(selectedRowKey);
        }

        private delegate void DelegateOnPopulateDataToRightGrid(string selectedRowKey);
        /// <summary>
        /// Queues PopulateDataToRightGrid through MDI.Instance instead of touching the grid from
        /// the worker thread.
        /// </summary>
        private void OnPopulateDataToRightGrid(string selectedRowKey)
        {
            populateService = new DelegateOnPopulateDataToRightGrid(PopulateDataToRightGrid);
            MDI.Instance.BeginInvoke(populateService, new object[] { selectedRowKey });
        }

        public void PopulateDataToRightGrid(string selectedRowKey)
        {

            mdiChildShareHolders.RightContent.UpdateGrid(selectedRowKey);
        }



        #region Left Grid
        /// <summary>
        /// Shows the loading image first, then fetches on a worker.
        /// PopulateShareHolderAndCompanyDetailesData hides the image once the reports are loaded.
        /// </summary>
        public void UpdateShareHolderAndCompanyDetailes(EnumShareHolderOrCompany shareHolderType, string itemID, bool isMarketReport)
        {

            mdiChildShareHolders.LeftContent.ShowLoadingImage();

            DelegateFetchShareHolderAndCompanyDetailesData fetchService = new DelegateFetchShareHolderAndCompanyDetailesData(FetchShareHolderAndCompanyDetailesData);
            fetchService.BeginInvoke(shareHolderType, itemID, isMarketReport, null, null);
        }

        public delegate void DelegateFetchShareHolderAndCompanyDetailesData(EnumShareHolderOrCompany shareHolderType, string itemID, bool isMarketReport);
        private void FetchShareHolderAndCompanyDetailesData(EnumShareHolderOrCompany shareHolderType, string itemID, bool isMarketReport)
        {
            // For market reports this stays an empty list, and no holdings request is made.
            ArrayList lstNormalInfo = new ArrayList();
            if (!isMarketReport)
            {
                lstNormalInfo = FetchNormalReportDetailesData(shareHolderType, itemID);
            }

            ArrayList lstChangeInfo = FetchChangeReportDetailesData(shareHolderType, itemID);

            OnPopulateDataToLeftGrid(lstNormalInfo, lstChangeInfo, isMarketReport);
        }

        /// <summary>
        /// Returns holdings as of the server's current date: a shareholder's companies or a
        /// company's shareholders. Ids starting with "-" give an empty list. An unmatched type, or
        /// an exception such as a null itemID failing StartsWith, gives null.
        /// </summary>
        private ArrayList FetchNormalReportDetailesData(EnumShareHolderOrCompany shareHolderType, string itemID)
        {
            ArrayList lstNormalInfo = null;

            try
            {
                DateTime SelectedDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;


                if (shareHolderType == EnumShareHolderOrCompany.ShareHolder)
                {
                    if (itemID.StartsWith("-") == true)
                    {
                        lstNormalInfo = new ArrayList();
                    }
                    else
                    {
                        lstNormalInfo = new ArrayList(shareHoldersService.GetShareHolderCompanies(itemID, SelectedDate));
                    }
                }
                else if (shareHolderType == EnumShareHolderOrCompany.Company)
                {
                    if (itemID.StartsWith("-") == true)
                    {
                        lstNormalInfo = new ArrayList();
                    }
                    else
                    {
                        lstNormalInfo = new ArrayList(shareHoldersService.GetCompanyShareHolders(itemID, SelectedDate));
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return lstNormalInfo;
        }

        /// <summary>
        /// Returns null for an unmatched type or on an exception. Both types fetch the same market
        /// report for ids starting with "-".
        /// </summary>
        private ArrayList FetchChangeReportDetailesData(EnumShareHolderOrCompany shareHolderType, string itemID)
        {
            ArrayList lstChangeInfo = null;

            try
            {
                // Start of the range for a single shareholder or company. The "-" branches below
                // replace it with 30 days before the server date.
                DateTime fDate = new DateTime(2010, 1, 1);

                DateTime tDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;

                if (shareHolderType == EnumShareHolderOrCompany.ShareHolder)
                {
                    if (itemID.StartsWith("-") == true)
                    {
                        // For a server date D, the market report covers D minus 30 days through D.
                        DateTime currentDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;
                        fDate = currentDate.AddDays(-30);
                        lstChangeInfo = new ArrayList(shareHoldersService.GetMarketChangeReport(fDate, tDate));
                    }
                    else
                    {
                        lstChangeInfo = new ArrayList(shareHoldersService.GetShareHolderChangeReport(itemID, fDate, tDate));
                    }
                }
                else if (shareHolderType == EnumShareHolderOrCompany.Company)
                {
                    if (itemID.StartsWith("-") == true)
                    {
                        DateTime currentDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;
                        fDate = currentDate.AddDays(-30);
                        lstChangeInfo = new ArrayList(shareHoldersService.GetMarketChangeReport(fDate, tDate));
                    }
                    else
                    {
                        lstChangeInfo = new ArrayList(shareHoldersService.GetCompnayChangeReport(itemID, fDate, tDate));
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return lstChangeInfo;
        }

        public delegate void DelegatePopulateShareHolderAndCompanyDetailesData(ArrayList lstNormalInfo, ArrayList lstChangeInfo, bool isMarketReport);
        private void OnPopulateDataToLeftGrid(ArrayList lstNormalInfo, ArrayList lstChangeInfo, bool isMarketReport)
        {
            DelegatePopulateShareHolderAndCompanyDetailesData populateService = new DelegatePopulateShareHolderAndCompanyDetailesData(PopulateShareHolderAndCompanyDetailesData);
            MDI.Instance.BeginInvoke(populateService, new object[] { lstNormalInfo, lstChangeInfo, isMarketReport });
        }

        /// <summary>
        /// Runs when MDI.Instance dispatches it. Loads both lists, then hides the loading image
        /// shown by UpdateShareHolderAndCompanyDetailes.
        /// </summary>
        private void PopulateShareHolderAndCompanyDetailesData(ArrayList lstNormalInfo, ArrayList lstChangeInfo, bool isMarketReport)
        {
            mdiChildShareHolders.LeftContent.LoadReport(lstNormalInfo, lstChangeInfo, isMarketReport);
            mdiChildShareHolders.LeftContent.HideLoadingImage();
        }
        #endregion
    }
}
