/*
 * Keeps a per-company announcement history for charts, in a store separate from
 * AnnouncementsService's daily one. A chart asks through GetCompanyAnnouncements: a loaded company
 * is plotted at once, otherwise the chart is queued under the symbol. Only the first queued chart
 * sends a two-year request through AnnouncementsService. The callback, which arrives on the main
 * form's thread, fills appData and plots every queued chart. Live changes come from
 * AnnouncementsService through the add, delete and update methods, which act only on companies
 * already loaded and never on General announcements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Dialogs.Announcements;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Announcements
{
    #region ChartAnnouncementsService

    public class ChartAnnouncementsService
    {
        #region Data Members

        private static ChartAnnouncementsService instance;

        /// <summary>
        /// Symbol to the charts waiting for it; a key's presence means a server request for that
        /// symbol is still in flight.
        /// </summary>
        private Dictionary<string ,List<ChartScreen>> getCompanyAnnouncementsFromServerCycleProtection ;
        private AnnouncementsData appData;

        private List<IChartAnnouncementSubscriber> subsrcibers;
        #endregion Data Members

        #region Constructors

        private ChartAnnouncementsService()
        {
            subsrcibers = new List<IChartAnnouncementSubscriber>();
            appData = new AnnouncementsData();
            getCompanyAnnouncementsFromServerCycleProtection = new Dictionary<string, List<ChartScreen>>();

        }

        #endregion Constructors

        #region Properties

        public static ChartAnnouncementsService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ChartAnnouncementsService();
                }

                return instance;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Empty symbols and index symbols are ignored.
        /// </summary>
        public void GetCompanyAnnouncements(string symbol ,  ChartScreen curChart)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            if (MarketsInfoService.Instance.IsIndex(symbol))
            {
                return;
            }

            if (appData.IsCompanyExist(symbol))
            {
                var chartAnnouncements = GetChartAnnouncements(symbol);
                curChart.PlotAnnonuncements(chartAnnouncements);
               
            }
            else
            {
                //if already requested for this symbole and still processing the request..
                //   we will not call the server again
                if (getCompanyAnnouncementsFromServerCycleProtection.ContainsKey(symbol))
                {
                    // Joins the pending request instead of sending another one.
                    getCompanyAnnouncementsFromServerCycleProtection[symbol].Add(curChart);

                }
                else
                {
                    getCompanyAnnouncementsFromServerCycleProtection.Add(symbol, new List<ChartScreen>() { curChart });
                    GetCompanyAnnouncementsFromServer(symbol);
                }
            }
        }

        /// <summary>
        /// The window runs from the server date, with its time dropped, back two years to the same
        /// calendar day. The market abbreviation is taken from the symbol string.
        /// </summary>
        private void GetCompanyAnnouncementsFromServer(string companySymbol)
        {
            var endDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            var startDate = endDate.AddYears(-2);

            AnnouncementsService.Instance.GetAnnouncements(StringSearchUtil.GetMarketAbrvFromSymbol(companySymbol), companySymbol, startDate, endDate, CompanyAnnouncements_CallBack);
        }

        /// <summary>
        /// On failure the queued charts are dropped without plotting and the key is removed, so the
        /// next request asks the server again. On success, each queued chart is plotted for the
        /// symbol it currently shows, and the key is removed afterwards.
        /// </summary>
        public void CompanyAnnouncements_CallBack(LoaderResponse<Dictionary<string, AnnouncementInfo>> response, string companySymbol)
        {
            if (!response.IsSuccess)
            {
                getCompanyAnnouncementsFromServerCycleProtection.Remove(companySymbol);
                return;
            }

            appData.AddCompanyAnnouncements(companySymbol, response.Data);

          
            foreach (var screen in new List<ChartScreen>( getCompanyAnnouncementsFromServerCycleProtection[ companySymbol] ))
            {
                var chartAnnouncements = GetChartAnnouncements(screen.CompanySymbol);
                screen.PlotAnnonuncements(chartAnnouncements);
            }
            getCompanyAnnouncementsFromServerCycleProtection.Remove(companySymbol);
        }

        /// <summary>
        /// Ignores General announcements, companies never loaded and IDs already stored.
        /// Subscribers are notified only when an item is actually added.
        /// </summary>
        public void AddAnnouncement(AnnouncementInfo announcementInfo)
        {
            // Add only Markets announcements
            if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.General)
            {
                return;
            }

            // Check if company has existed announcements
            if (!appData.IsCompanyExist(announcementInfo.Symbol))
            {
                return;
            }

            // Check if announcement already existed
            if (appData.IsAnnouncementExist(announcementInfo.ID))
            {
                return;
            }

            // Add new announcement data
            appData.AddAnnouncement(announcementInfo);

            // Notify subscribers
            AnnouncementAdded(announcementInfo);
        }

        /// <summary>
        /// Same filters as AddAnnouncement, but it acts only when the ID is already stored.
        /// </summary>
        public void DeleteAnnouncement(AnnouncementInfo announcementInfo)
        {
            // Delete only Markets announcements
            if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.General)
            {
                return;
            }

            // Check if company has existed announcements
            if (!appData.IsCompanyExist(announcementInfo.Symbol))
            {
                return;
            }

            // Check if announcement already existed
            if (!appData.IsAnnouncementExist(announcementInfo.ID))
            {
                return;
            }

            // Remove announcement data
            appData.RemoveAnnouncement(announcementInfo);

            //Notify Subscribers
            AnnouncementDeleted(announcementInfo);
        }

        /// <summary>
        /// Updates the stored item without notifying subscribers, unlike add and delete.
        /// </summary>
        public void UpdateAnnouncement(AnnouncementInfo announcementInfo)
        {
            // Update only Markets announcements
            if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.General)
            {
                return;
            }

            // Check if company has existed announcements
            if (!appData.IsCompanyExist(announcementInfo.Symbol))
            {
                return;
            }

            // Check if announcement not existed
            if (!appData.IsAnnouncementExist(announcementInfo.ID))
            {
                return;
            }
 
            // Update announcement data
            appData.UpdateAnnouncement(announcementInfo);
        }      

        /// <summary>
        /// An unknown ID returns without showing anything. Zoom is 100 for Announcements sources
        /// and 80 for any other source. Show is posted through the owner form's BeginInvoke, so the
        /// dialog opens after the current message is handled.
        /// </summary>
        public void OpenAnnouncementDetailsDialog(Form ownerForm, string announcementID)
        {
            var announcementDetailsDialog = new AnnouncementDetailsDialog();
            var announcement = appData.GetAnnouncementInfo(announcementID);

            if (announcement == null)
            {
                return;
            }

           
                announcementDetailsDialog.HtmlViewerZoomPercentage = announcement.AnnouncementSource == AnnouncementSource.Announcements ? 100 : 80;
            

            announcementDetailsDialog.HtmlViewerContentLink = announcement.ContentLink;

            ownerForm.BeginInvoke(new MethodInvoker(() =>
            {
                announcementDetailsDialog.Show(ownerForm);
            }));    
        }

        /// <summary>
        /// Maps each announcement ID to its date without the time. Dictionary.Add throws if the
        /// same ID appears twice in the list.
        /// </summary>
        private Dictionary<string, DateTime> GetChartAnnouncements(string companySymbol)
        {

            var announcements = new Dictionary<string, DateTime>();

            foreach (var companyInfo in appData.GetCompanyAnnouncements(companySymbol))
            {
                announcements.Add(companyInfo.ID,companyInfo.DateTime.Date);
            }

            return announcements;
        }

        public Dictionary<string, AnnouncementInfo> GetCompanyAnnouncementsByDate(string symbol, List<DateTime> newsDates)
        {
            return appData.GetCompanyAnnouncementsByDate(symbol, newsDates);
        }

        #region Alert subscribers

        public void AnnouncementAdded(AnnouncementInfo announcementInfo)
        {
            foreach (var subscriber in subsrcibers)
            {
                subscriber.AnnouncementAdded(announcementInfo);
            }
        }

        public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
        {
            foreach (var subscriber in subsrcibers)
            {
                subscriber.AnnouncementDeleted(announcementInfo);
            }
        }

        public void RegisterSubscriber(IChartAnnouncementSubscriber subscriber)
        {
            if (!subsrcibers.Contains(subscriber))
            {
                subsrcibers.Add(subscriber);
            }
        }

        public void UnRegisterSubscriber(IChartAnnouncementSubscriber subscriber)
        {
            if (subsrcibers.Contains(subscriber))
            {
                subsrcibers.Remove(subscriber);
            }
        }

        #endregion Alert subscribers

        #endregion Methods
    }

    #endregion ChartAnnouncementsService
}
