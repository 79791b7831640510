/*
 * Keeps today's announcements in a lazily created singleton and publishes every change to
 * registered subscribers. Init starts a one-minute UI timer, creates the loader, makes sure the
 * workspace folder exists and reloads the saved JSON file into appData and the per-key last-date
 * map; appData, loader and lastAnnouncementInfoDates are null until Init runs. Live updates enter
 * through PushRealTime, which classifies each one and decides whether a new day has begun. It then
 * posts the result to the main form's thread, where ReflectUpdatesOnScreens changes appData,
 * notifies subscribers, forwards the change to ChartAnnouncementsService and rewrites the file.
 * History requests run through delegate BeginInvoke and hand their response back to the main form
 * the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders.Announcements;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using Newtonsoft.Json;
using StreamHub;

namespace TickerChartLive.Services.Announcements
{
    #region AnnouncementsService

    /// <summary>
    /// Announcements Service
    /// </summary>
    public class AnnouncementsService
    {
        #region Nested class

        #region GetAnnouncements

        /// <summary>
        /// Get Company Announcements delegate
        /// </summary>
        /// <param name="response"></param>
        /// <param name="companySymbol"></param>
        public delegate void DelegateGetAnnouncementsCallBack(LoaderResponse<Dictionary<string, AnnouncementInfo>> response, string companySymbol);

        /// <summary>
        /// Get announcements asynchronously
        /// </summary>
        /// <param name="marketAbrv"></param>
        /// <param name="companySymbol"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="callBack"></param>
        private delegate void DelegateGetAnnouncements(string marketAbrv, string companySymbol, DateTime startDate, DateTime endDate, DelegateGetAnnouncementsCallBack callBack);

        #endregion GetAnnouncements

        #region GetAnnouncementsByPage
        /// <summary>
        /// Get Company Announcements delegate
        /// </summary>
        /// <param name="response"></param>
        public delegate void DelegateGetAnnouncementsByPageCallBack(LoaderResponse<Dictionary<string, AnnouncementInfo>> response);

        /// <summary>
        /// Get announcements asynchronously
        /// </summary>
        /// <param name="marketAbrv"></param>
        /// <param name="companySymbol"></param>
        /// <param name="page"></param>
        /// <param name="callBack"></param>
        private delegate void DelegateGetAnnouncementsByPage(string marketAbrv, string companySymbol, string page, DelegateGetAnnouncementsByPageCallBack callBack);

        #endregion GetAnnouncementsByPage

        #region ReflectUpdates

        /// <summary>
        /// Reflect real-time updates on screens
        /// </summary>
        /// <param name="isDeleted"></param>
        /// <param name="clearAll"></param>
        /// <param name="newsInfo"></param>
        private delegate void DelegateReflectUpdates(bool isDeleted, bool clearAll, AnnouncementInfo newsInfo);

        #endregion ReflectUpdates
        #endregion Nested class

        #region Data Members

        /// <summary>
        /// Created on the first read of Instance; the getter takes no lock.
        /// </summary>
        private static AnnouncementsService instance;
        /// <summary>
        /// Today's announcements in memory; set up by Init, replaced when the file is read, and
        /// written back to the file after each change.
        /// </summary>
        private AnnouncementsData appData;
        /// <summary>
        /// Workspace folder, then the directory separator, then PATH_TODAY_ANNOUNCEMENTS; set by
        /// Init.
        /// </summary>
        private string todayAnnouncementsFilePath;
        private AnnouncementsLoader loader;
        /// <summary>
        /// Date part of the last announcement seen per key. The key is a market abbreviation for
        /// Markets announcements and a category name otherwise. PushRealTime compares against it to
        /// detect a new day.
        /// </summary>
        private Dictionary<string, DateTime> lastAnnouncementInfoDates;
        /// <summary>
        /// ID of the last announcement read from the file or received live; passed to every loader
        /// request.
        /// </summary>
        private string lastAnnouncementId;

        /// <summary>
        /// Source IDs that PushRealTime treats as market-wide or general sources instead of
        /// companies.
        /// </summary>
        private readonly HashSet<string> generalMarketIDs = new HashSet<string> { "8265236", "2104967186" };

        /// <summary>
        /// Notified in registration order by the alert methods below; RegisterSubscriber keeps
        /// duplicates out.
        /// </summary>
        private List<IAnnouncementsSubsrciber> subsrcibers;
        #endregion Data Members

        #region Constructors

        private AnnouncementsService()
        {
            subsrcibers = new List<IAnnouncementsSubsrciber>();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Singleton accessor; the constructor only creates the subscriber list, so Init must still
        /// be called.
        /// </summary>
        public static AnnouncementsService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AnnouncementsService();
                }

                return instance;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Each call starts another timer and builds a fresh store, then fills it from the file.
        /// appData and the date map are created before ReadAnnouncementsFromFile so they exist even
        /// when the file is missing or empty.
        /// </summary>
        public void Init()
        {
            InitRefreshScreensTimer();

            loader = new AnnouncementsLoader();


            this.todayAnnouncementsFilePath = WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + FilesPaths.PATH_TODAY_ANNOUNCEMENTS;

            var fileInfo = new FileInfo(todayAnnouncementsFilePath);

            if (fileInfo.Directory != null && !fileInfo.Directory.Exists)
            {
                Directory.CreateDirectory(fileInfo.Directory.FullName);
            }

            appData = new AnnouncementsData();
            lastAnnouncementInfoDates = new Dictionary<string, DateTime>();

            ReadAnnouncementsFromFile();
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that created it, which must run a
        /// message loop. Every 60000 ms it asks subscribers to refresh.
        /// </summary>
        private void InitRefreshScreensTimer()
        {
            var invalidationTimer = new System.Windows.Forms.Timer();
            invalidationTimer.Interval = 60000; //1 mins
            invalidationTimer.Tick += InvalidationTimer_Tick;
            invalidationTimer.Start();
        }

        private void InvalidationTimer_Tick(object sender, EventArgs e)
        {
            // Refresh screens
            AnnouncementsRefresh();
        }

        /// <summary>
        /// A missing file or whitespace-only text returns early and keeps Init's empty store. On
        /// each parsed announcement, lastAnnouncementId and the date for its key end up holding the
        /// values of the last one enumerated, which need not be the newest. Any exception is logged
        /// and leaves whatever was filled so far.
        /// </summary>
        private void ReadAnnouncementsFromFile()
        {
            try
            {
                var fileInfo = new FileInfo(this.todayAnnouncementsFilePath);

                if (!fileInfo.Exists)
                {
                    return;
                }

                var bytesData = File.ReadAllText(todayAnnouncementsFilePath);

                if (string.IsNullOrEmpty(bytesData.Trim()))
                {
                    return;
                }

                var companyData = JsonConvert.DeserializeObject<Dictionary<string, AnnouncementInfo>>(bytesData);

                // Replaced only after a successful parse, so a parse failure keeps the store
                // created by Init.
                appData = new AnnouncementsData();


                foreach (var announcement in companyData.Values)
                {
                    appData.AddAnnouncement(announcement);

                    if (announcement.AnnouncementsCategory == AnnouncementsCategory.Markets)
                    {
                        // Fill lastAnnouncementInfoDates for sounds on loading announcements
                        var company = MarketsInfoService.Instance.GetCompanyInfo(announcement.Symbol);
                        // An announcement whose symbol has no company info is still added to
                        // appData, but no date is recorded and lastAnnouncementId is not updated
                        // for it.
                        if (company == null)
                        {
                            continue;
                        }
                        lastAnnouncementInfoDates[company.Market.Abrv] = announcement.DateTime.Date;
                    }
                    else
                    {
                        // Fill lastAnnouncementInfoDates for sounds on loading announcements
                        lastAnnouncementInfoDates[announcement.AnnouncementsCategory.ToString()] = announcement.DateTime.Date;
                    }

                    lastAnnouncementId = announcement.ID;
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Overwrites the whole file with appData's text form after every change and recreates the
        /// folder if it has gone missing. Failures are only logged, so memory and file can then
        /// differ.
        /// </summary>
        private void WriteAnnouncementsToFile()
        {
            try
            {
                var fileInfo = new FileInfo(this.todayAnnouncementsFilePath);

                if (fileInfo.DirectoryName != null && !Directory.Exists(fileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfo.DirectoryName);
                }

                File.WriteAllText(todayAnnouncementsFilePath, appData.GetAllAnnouncements());
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the list form of the store; the file uses the separate text form from
        /// GetAllAnnouncements.
        /// </summary>
        public List<AnnouncementInfo> GetDailyAnnouncements()
        {
            return appData.GetAllAnnonucements();
        }

        public bool IsCompanyHaveAnnouncements(string symbol)
        {
            if (!appData.IsCompanyExist(symbol))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when no announcement of the symbol is unviewed, so an empty list also gives true.
        /// </summary>
        public bool IsCompanyAnnouncementsViewed(string symbol)
        {
            var announcementsInfoList = appData.GetCompanyAnnouncements(symbol);

            foreach (var announcementInfo in announcementsInfoList)
            {
                if (!announcementInfo.Viewed)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An unknown symbol returns before any notification or file write.
        /// </summary>
        public void SetCompanyAnnouncementsViewed(string symbol)
        {
            if (!appData.IsCompanyExist(symbol))
            {
                return;
            }

            var announcementsInfoList = appData.GetCompanyAnnouncements(symbol);

            foreach (var announcementInfo in announcementsInfoList)
            {
                announcementInfo.Viewed = true;
            }

            // Notify subscribers
            AnnoucementsViewed(symbol);

            // Update today's announcements file 
            WriteAnnouncementsToFile();
        }

        /// <summary>
        /// Returns the title of the announcement with the highest numeric ID, or an empty string
        /// for an unknown symbol. For IDs "5", "12", "7" the title of "12" wins. Because the test
        /// is &lt;=, an equal ID later in the list replaces the earlier title. Starting at
        /// Int32.MinValue ensures the first item is always taken.
        /// </summary>
        public string GetCompanyLastAnnouncementTitle(string symbol)
        {
            string lastNewsTitle = string.Empty;

            if (!appData.IsCompanyExist(symbol))
            {
                return lastNewsTitle;
            }

            int max = Int32.MinValue;
            var announcementsInfo = appData.GetCompanyAnnouncements(symbol);

            foreach (var announcemenInfo in announcementsInfo)
            {
                int id = ConversionUtils.ToInt(announcemenInfo.ID);

                if (max <= id)
                {
                    max = id;
                    lastNewsTitle = announcemenInfo.AnnouncementTitle;
                }
            }

            return lastNewsTitle;
        }

        /// <summary>
        /// Returns null when the symbol has no company info. Market "WebNws" gets a fixed Arabic
        /// label passed through ArabizingFormText, and any other market gets its name from
        /// MarketsInfoService.
        /// </summary>
        public string GetAnnouncementMarketName(string symbol)
        {

            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyInfo == null)
            {
                return null;
            }

            var marketAbv = companyInfo.Market.Abrv;

            if (marketAbv == "WebNws")
            {

                return TcTextTranslation.ArabizingFormText("أخبار عامة", 69);
            }


            return MarketsInfoService.Instance.GetMarketName(marketAbv);
        }


        #region GetAnnouncements (multi-thread)

        /// <summary>
        /// Returns at once. The load runs through delegate BeginInvoke, and the callback then
        /// reaches the caller on the main form's thread.
        /// </summary>
        public void GetAnnouncements(string marketAbrv, string companySymbol, DateTime startDate, DateTime endDate, DelegateGetAnnouncementsCallBack callBack)
        {
            var bw = new DelegateGetAnnouncements(GetAnnouncementsOnCurrentThread);
            bw.BeginInvoke(marketAbrv, companySymbol, startDate, endDate, callBack, null, null);
        }

        /// <summary>
        /// Blocks on the loader, then posts the callback to the main form along with companySymbol
        /// so the receiver can tell which request answered. The callback is still delivered
        /// asynchronously when this is called directly.
        /// </summary>
        public void GetAnnouncementsOnCurrentThread(string marketAbrv, string companySymbol, DateTime startDate, DateTime endDate, DelegateGetAnnouncementsCallBack callBack)
        {
            LoaderResponse<Dictionary<string, AnnouncementInfo>> response = loader.GetAnnouncements(marketAbrv, companySymbol, startDate, endDate, lastAnnouncementId);
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response, companySymbol);
        }

        #endregion GetAnnouncements (multi-thread)


        #region GetAnnouncementsByPage (multi-thread)

        /// <summary>
        /// Get announcement by page (multi-thread)
        /// </summary>
        /// <param name="marketAbrv"></param>
        /// <param name="companySymbol"></param>
        /// <param name="page"></param>
        /// <param name="callBack"></param>
        public void GetAnnouncementsByPage(string marketAbrv, string companySymbol, string page,  DelegateGetAnnouncementsByPageCallBack callBack)
        {
            // Same pattern as GetAnnouncements, but for one page; the callback carries no symbol.
            var bw = new DelegateGetAnnouncementsByPage(GetAnnouncementsByPageOnCurrentThread);
            bw.BeginInvoke(marketAbrv, companySymbol, page, callBack, null, null);
        }

        /// <summary>
        /// Blocks on the paged loader call, then posts the response to the main form's thread.
        /// </summary>
        public void GetAnnouncementsByPageOnCurrentThread(string marketAbrv, string companySymbol, string page,  DelegateGetAnnouncementsByPageCallBack callBack)
        {
            LoaderResponse<Dictionary<string, AnnouncementInfo>> response = loader.GetAnnouncementsByPage(marketAbrv, companySymbol, page, lastAnnouncementId);
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        #endregion GetAnnouncementsByPage (multi-thread)
        #region Real-time

        #region Handling real time updates

        /// <summary>
        /// Runs on the caller's thread and touches only the date map and lastAnnouncementId.
        /// Changes to appData are left to ReflectUpdatesOnScreens on the main form. Any exception
        /// is logged and the update is dropped.
        /// </summary>
        public void PushRealTime(string topic, JSONPayload update)
        {
            try
            {
                // Updates whose FIELD_COHIRT is COHIRT_EARABIC are dropped while
                // GlobalFlags.IsArabic is set.
                if (update.GetField(RealTime.FIELD_COHIRT) == RealTime.COHIRT_EARABIC &&
                    GlobalFlags.IsArabic)
                {
                    return;
                }

                // Parse Json
                var srcid = update.GetField(RealTime.FIELD_SRCID);
                var marketID = update.GetField(RealTime.FIELD_MKTID);

                //Get Market Abrv
                string mktAbrv = string.Empty;
                // mktAbrv stays empty when the update carries no market ID.
                if (!string.IsNullOrEmpty(marketID))
                {
                    mktAbrv = MarketsInfoService.Instance.MarketAbrvByID(marketID);
                }

                // Create Announcement Information class
                var announcementInfo = new AnnouncementInfo();

                // A listed source with a known market becomes a Markets announcement under that
                // market's general symbol. A listed source without a market becomes General with
                // no symbol. Any other source is a company announcement. An update whose symbol
                // cannot be resolved is dropped.
                if (generalMarketIDs.Contains(srcid))
                {
                    if (!string.IsNullOrEmpty(mktAbrv))
                    {
                        // Market Announcements
                        announcementInfo.Symbol = MarketsInfoService.Instance.GetGeneralMarketSymbol(marketID);
                        announcementInfo.AnnouncementsCategory = AnnouncementsCategory.Markets;

                        if (string.IsNullOrEmpty(announcementInfo.Symbol))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // General Announcements
                        announcementInfo.AnnouncementsCategory = AnnouncementsCategory.General;
                    }
                }
                else
                {
                    // Company Announcements
                    announcementInfo.Symbol = MarketsInfoService.Instance.GetCompanySymbol(srcid);
                    announcementInfo.AnnouncementsCategory = AnnouncementsCategory.Markets;

                    if (string.IsNullOrEmpty(announcementInfo.Symbol))
                    {
                        return;
                    }
                }

                announcementInfo.AnnouncementTitle = update.GetField(RealTime.FIELD_COLOCTD);
                // Date and time fields are joined with one space; AnnouncementInfo derives
                // DateTime from this string.
                announcementInfo.DateString = update.GetField(RealTime.FIELD_SDATE) + " " + update.GetField(RealTime.FIELD_STIME);
                announcementInfo.ID = update.GetField(RealTime.FIELD_CONTID);
                announcementInfo.Viewed = false;
                announcementInfo.ContentLink = update.GetField(RealTime.FIELD_CONTENTSURL);

                // Any other subcategory leaves AnnouncementSource at its default value.
                switch (update.GetField(RealTime.FIELD_SUBCAT))
                {
                    case RealTime.FIELDVALUE_SUBCAT_ANNOUNCEMENTS:
                        announcementInfo.AnnouncementSource = AnnouncementSource.Announcements;
                        break;

                    case RealTime.FIELDVALUE_SUBCAT_NEWS:
                        announcementInfo.AnnouncementSource = AnnouncementSource.News;
                        break;
                }

                // A FIELD_STATE equal to FIELDVALUE_STATE_DEACTIVATED, in any letter case, marks
                // the announcement for removal.
                var isDeleted = String.Equals(
                    update.GetField(RealTime.FIELD_STATE),
                    RealTime.FIELDVALUE_STATE_DEACTIVATED, StringComparison.InvariantCultureIgnoreCase);

                var clearAll = false;

                string lastAnnouncementInfoDatesKey;
                // Markets announcements are keyed by market abbreviation and all others by
                // "General", matching the keys used when reading the file.
                if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.Markets)
                {
                    lastAnnouncementInfoDatesKey = mktAbrv;
                }
                else
                {
                    lastAnnouncementInfoDatesKey = AnnouncementsCategory.General.ToString();
                }

                // The first update for a key never clears. If the stored date is D and the update
                // is dated D+1, TotalDays is 1, so the group is cleared before the update is
                // applied. A date equal to or earlier than D gives 0 or less and clears nothing.
                if (lastAnnouncementInfoDates.ContainsKey(lastAnnouncementInfoDatesKey))
                {
                    var prevDate = lastAnnouncementInfoDates[lastAnnouncementInfoDatesKey];
                    var curDate = announcementInfo.DateTime.Date;
                    TimeSpan count = curDate.Date - prevDate;
                    if (count.TotalDays > 0)
                    {
                        clearAll = true;
                    }
                }

                // Stored even when the update is older, so a late update moves the key's date
                // back.
                lastAnnouncementInfoDates[lastAnnouncementInfoDatesKey] = announcementInfo.DateTime.Date;
                // Set last announcement ID
                lastAnnouncementId = announcementInfo.ID;

                // Refelect on screens
                var reflectUpdates = new DelegateReflectUpdates(ReflectUpdatesOnScreens);
                // Runs ReflectUpdatesOnScreens on the main form's thread, so live changes to
                // appData, subscribers and the file happen there.
                TcAppSharedMethods.MainForm.BeginInvoke(reflectUpdates, isDeleted, clearAll, announcementInfo);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion Handling real time updates

        #region Reflect updates on screens

        /// <summary>
        /// Applies clearing first, then either the removal or the add/update, and persists the
        /// result. For a market clear, the market comes from the announcement's symbol. When that
        /// symbol has no company info, the method returns without applying the announcement at all.
        /// </summary>
        public void ReflectUpdatesOnScreens(bool isDeleted, bool clearAll, AnnouncementInfo announcementInfo)
        {
            if (clearAll)
            {
                if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.Markets)
                {
                    var company = MarketsInfoService.Instance.GetCompanyInfo(announcementInfo.Symbol);

                    if (company == null)
                    {
                        return;
                    }

                    var marketAbrv = company.Market.Abrv;

                    // Clear all Markets announcements
                    appData.DeleteMarketAnnouncements(marketAbrv);
                }
                else
                {
                    // Clear all General announcements
                    appData.DeleteGeneralAnnouncements();
                }
                // Notify subscribers
                AnnouncementsDeleted();
            }

            if (isDeleted)
            {
                // Customized XML data
                appData.RemoveAnnouncement(announcementInfo);

                // Notify subscribers
                AnnouncementDeleted(announcementInfo);

                // ChartAnnouncement
                ChartAnnouncementsService.Instance.DeleteAnnouncement(announcementInfo);

                // Update today's announcements file 
                WriteAnnouncementsToFile();
            }
            else
            {
                // check if announcement exist
                var existedAnnouncement = appData.GetAnnouncementInfo(announcementInfo.ID);

                // An incoming item equal to the stored one returns before any notification or file
                // write.
                if (existedAnnouncement != null)
                {
                    if (existedAnnouncement.IsEqual(announcementInfo))
                    {
                        return;
                    }

                    // Incoming updates always arrive with Viewed set to false, so the stored flag
                    // is saved first and restored after the update.
                    var viewed = appData.GetAnnouncementInfo(announcementInfo.ID).Viewed;

                    // Update Customized XML data
                    appData.UpdateAnnouncement(announcementInfo);
                    appData.GetAnnouncementInfo(announcementInfo.ID).Viewed = viewed;

                    // Notify subscribers
                    AnnouncementUpdated(announcementInfo);

                    // ChartAnnouncement
                    ChartAnnouncementsService.Instance.UpdateAnnouncement(announcementInfo);
                }
                else
                {
                    // Add announcement data
                    appData.AddAnnouncement(announcementInfo);

                    // Notify subscribers
                    AnnouncementAdded(announcementInfo);

                    // ChartAnnouncement
                    ChartAnnouncementsService.Instance.AddAnnouncement(announcementInfo);
                }

                // Update today's announcements file 
                WriteAnnouncementsToFile();
            }
        }

        #endregion Reflect updates on screens

        #endregion Real-time

        #region Alert subscribers

        /// <summary>
        /// Each notifier calls every subscriber in registration order, synchronously on the
        /// caller's thread.
        /// </summary>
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

        public void AnnouncementUpdated(AnnouncementInfo announcementInfo)
        {
            foreach (var subscriber in subsrcibers)
            {
                subscriber.AnnouncementUpdated(announcementInfo);
            }
        }

        public void AnnouncementsDeleted()
        {
            foreach (var subscriber in subsrcibers)
            {
                subscriber.AnnouncementsDeleted();
            }
        }

        public void AnnoucementsViewed(string companySymbol)
        {
            foreach (var subscriber in subsrcibers)
            {
                subscriber.AnnoucemenentsViewed(companySymbol);
            }
        }

        /// <summary>
        /// Called by the one-minute timer.
        /// </summary>
        public void AnnouncementsRefresh()
        {
            foreach (var subscriber in subsrcibers)
            {
                subscriber.AnnoucementsRefresh();
            }
        }

        /// <summary>
        /// A subscriber already in the list is not added again.
        /// </summary>
        public void RegisterSubscriber(IAnnouncementsSubsrciber subscriber)
        {
            if (!subsrcibers.Contains(subscriber))
            {
                subsrcibers.Add(subscriber);
            }
        }

        /// <summary>
        /// A subscriber not in the list is ignored.
        /// </summary>
        public void UnRegisterSubscriber(IAnnouncementsSubsrciber subscriber)
        {
            if (subsrcibers.Contains(subscriber))
            {
                subsrcibers.Remove(subscriber);
            }
        }

        #endregion Alert subscribers

        #endregion Methods
    }

    #endregion AnnouncementsService
}
