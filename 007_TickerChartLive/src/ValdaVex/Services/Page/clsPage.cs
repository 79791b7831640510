/*
 * Saves, restores and lists the application's docked screen layouts, called pages, each pairing
 * the dock panel's layout XML with every screen's properties. GetCurrentPage captures both and
 * SavePage writes them. OpenPage first offers to save the current work, then closes every screen,
 * reads the file and hands it to LoadPage. LoadPage rebuilds the layout, with
 * GetContentFromPersistString creating each screen from its persisted type and GUID. The
 * recent-pages list lives in the shared MainFormSettings, and Maintain_LastLoadedPages trims it,
 * reorders it and renders it as menu items. Several paths call back through
 * MDI.Instance.PageManager rather than this instance.
 */
namespace TickerChartLive.Services.Page
{
    using Common;
    using Common.Market;
    using Common.ServerLogger;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using bv;
    using FenvoVo.Forms.MessageBox.Service;
    using FenvoVo.Menu.ApplicationMenu;
    using TickerChartDocking.Docking;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.AutoSave;
    using TickerChartLive.Services.ChartPeriods;
    using TickerChartLive.Services.DockContentCreator;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Services.Watchlist;
    using TickerChartLive.Views.Screens.Chart;
    using TickerChartLive.Views.Screens.DetailedQuote;
    using TickerChartLive.Views.Screens.MarketWatch;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartLive.Views.Screens.TickerChartMDI;
    using TickerChartLive_Properties;

    public class clsPage
    {
        /// <summary>
        /// The main form whose dockPanel this class reads, clears and rebuilds; set once in the
        /// constructor.
        /// </summary>
        private MDI mdiForm;

        // The draft page of the current workspace, under the name that a workspace's export gives
        // its page (WorkSpaceService, TMP_PATH_PAGE_OUTPUT_FILE): worked out on each read, since the
        // workspace changes.
        public static string DEFAULT_PAGE_PATH => WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_DEFAULT_LiveDraftPage) + Path.GetFileName(FilesPaths.TMP_PATH_PAGE_OUTPUT_FILE);
        // The name under which the previous draft page is backed up before it is overwritten.
        public const string DEFAULT_PAGE_FILENAME = "LiveDraftPage";
        /// <summary>
        /// Set to true at the start of each OpenPage and left false only when a page file exists
        /// but could not be read, so callers can tell that what is on screen is not that page.
        /// </summary>
        private bool canDoSavePage;

        /// <summary>
        /// Built once so that every LoadFromXml call uses the same callback to turn persist strings
        /// into screens.
        /// </summary>
        private DeserializeDockContent deserializeDockContent;
        public bool CanDoSavePage
        {
            get
            {
                return this.canDoSavePage;
            }
            private set
            {
                this.canDoSavePage = value;
            }
        }

        public clsPage(MDI prntForm)
        {
            bw.ajz.adtl();
            this.canDoSavePage = true;
            this.deserializeDockContent = new DeserializeDockContent(this.GetContentFromPersistString);
            try
            {
                this.mdiForm = prntForm;
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err, new object[0]);
            }
        }
        /// <summary>
        /// Falls back to the built-in default layout when the current workspace has no draft file
        /// yet.
        /// </summary>
        public void OpenDraftPage()
        {
            if (!File.Exists(DEFAULT_PAGE_PATH))
            {
                MDI.Instance.PageManager.LoadDefaultPage();
            }
            else
            {
                this.OpenPage(DEFAULT_PAGE_PATH);
            }
        }
        /// <summary>
        /// Replaces the open screens with the page stored at path; nothing is closed or changed
        /// when the file is missing.
        /// </summary>
        public void OpenPage(string path)
        {
            CanDoSavePage = true;
            if (!File.Exists(path))
            {
                return;
            }
            // The prompt only appears when something is open; choosing Cancel in it, or in the
            // save dialog it may show, keeps the current screens. The value passed is the
            // currently selected page, so the check inside asks whether that page is the draft.
            if ((MDI.Instance.dockPanel.Contents.Count > 0) && (DialogResult.Cancel == this.SaveCurrentWorkingPage(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage)))
            {
                return;
            }
            // Screens are closed before reading the file, so a failed read leaves the panel empty
            // and CanDoSavePage false.
            this.CloseAll_OpenedScreens();
            clsProperties page = null;
            // The read yields the base type; it is cast back to clsPageProperties because that is
            // the type requested.
            bool loaded = clsPropertiesReadWrite.ReadProperties(typeof(clsPageProperties), path, out page);
            if (loaded)
            {
                clsPageProperties _page = (clsPageProperties)page;
                if (_page != null)
                {
                    this.LoadPage(_page);
                }

                // The draft is kept out of the recent-pages list; every other successfully read
                // page is moved to its front.
                if (path != DEFAULT_PAGE_PATH)
                {
                    this.Maintain_LastLoadedPages(path);
                }
            }
            CanDoSavePage = loaded;
        }

        /// <summary>
        /// Asks whether to save the current page and returns the user's answer; Yes means the page
        /// was written, Cancel means the caller must stop.
        /// </summary>
        private DialogResult SaveCurrentWorkingPage(string newPagePath)
        {
            string SelectedPage;
            DialogResult res = MessageBoxService.ShowMessageBox(new QuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(ajj.tE1kD1vbB(7988), 0), "", TcTextTranslation.ArabizingFormText(ajj.tE1kD1vbB(14936), 0x138)), TcAppSharedMethods.MainForm, false);
            // Any answer other than Cancel, Yes or No falls through and is treated as No.
            switch (res)
            {
                case DialogResult.Cancel:
                    return DialogResult.Cancel;

                case DialogResult.Yes:
                    SelectedPage = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage;
                    // A page with no saved name, or one that is the draft, needs a real file name,
                    // so the user is asked where to save it instead of overwriting the draft.
                    if (string.IsNullOrEmpty(SelectedPage) || (newPagePath == DEFAULT_PAGE_PATH))
                    {
                        SelectedPage = this.GetPagePath();
                        // Closing the save dialog turns the Yes into Cancel, so the caller keeps
                        // the unsaved screens open.
                        if (string.IsNullOrEmpty(SelectedPage))
                        {
                            return DialogResult.Cancel;
                        }
                        MDI.Instance.PageManager.SavePage(SelectedPage);
                        MDI.Instance.PageManager.Maintain_LastLoadedPages(SelectedPage);
                        // After a save under a new name the auto-save timer is restarted.
                        AutoSaveService.Instance.ReStartAutoSaveTimer();
                    }
                    else
                    {
                        // A page that already has its own file is overwritten in place without a
                        // dialog.
                        MDI.Instance.PageManager.SavePage(SelectedPage);
                    }
                    return DialogResult.Yes;

                case DialogResult.No:
                    return DialogResult.No;
            }
            return DialogResult.No;
        }

        /// <summary>
        /// Shows a save dialog and returns the chosen full path, or null when the user cancels.
        /// </summary>
        private string GetPagePath()
        {
            // The workspace's pages folder is created first so the dialog can open in it.
            FileUtils.CreateDirectoryIfNotExist(WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_PAGES));
            string strFullName = null;
            string strFilter = string.Format(ajj.tE1kD1vbB(94130), FilesPaths.LIVE_PAGE_EXTENSION);
            string strTitle = ajj.tE1kD1vbB(32116);
            // Starts in the folder last used for saving a page, or in the workspace pages folder
            // when none is remembered.
            string strIniDirectory = AppConfiguration.GetInstance.MdiPageSaveDir;
            if (string.IsNullOrEmpty(strIniDirectory))
            {
                strIniDirectory = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_PAGES);
            }
            if (FileUtils.TrySaveFileUsingSaveFileDialog(TcAppSharedMethods.MainForm, strTitle, strIniDirectory, strFilter, out strFullName))
            {
                // Remembers the chosen folder so the next save dialog opens there.
                AppConfiguration.GetInstance.MdiPageSaveDir = Path.GetDirectoryName(strFullName);
                return strFullName;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the dock panel from a page: first the layout, which creates every screen
        /// through the deserialize callback, then the stored properties, then the state of floating
        /// windows.
        /// </summary>
        private void LoadPage(clsPageProperties page)
        {
            int i;
            IEnumerator<IDockContent> enumerator;
            this.mdiForm.dockPanel.LoadFromXml(page.PageLayout, this.deserializeDockContent);
            // Each stored properties object is matched to the open screen with the same
            // WindowGUID. Null entries and those without a matching screen are skipped, and only
            // the first match receives the properties.
            for (i = 0; i < page.ScreensProperties.Count; i++)
            {
                enumerator = this.mdiForm.dockPanel.Contents.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        IScreen screen = (IScreen)enumerator.Current;
                        if ((page.ScreensProperties[i] != null) && (screen.WindowGUID == page.ScreensProperties[i].WindowGUID))
                        {
                            screen.Properties = page.ScreensProperties[i];
                            break;
                        }
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
            }
            // The second pass runs after the properties are applied, so each floating screen's
            // window reloads its own state from the restored layout.
            enumerator = this.mdiForm.dockPanel.Contents.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    IScreen screen = (IScreen)enumerator.Current;
                    if (((TCDockContent)screen).IsFloat)
                    {
                        FloatWindow win = (FloatWindow)((TCDockContent)screen).Pane.FindForm();
                        if (win != null)
                        {
                            win.ReloadWindowState();
                        }
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }

        /// <summary>
        /// Called by LoadFromXml once per persisted entry; the screen it returns is placed by the
        /// layout, and a null return drops that entry.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            // A persist string is the screen's type and its GUID, joined by the delimiter the
            // screen writes ("|", ",", ";", ":", "-" ...). Anything else returns null, which leaves
            // that entry unrestored.
            System.Text.RegularExpressions.Match persisted = System.Text.RegularExpressions.Regex.Match(persistString ?? "", @"^([\w.+`]+)\W.*?([0-9a-fA-F]{8}(-[0-9a-fA-F]{4}){3}-[0-9a-fA-F]{12})$");
            if (!persisted.Success)
            {
                return null;
            }
            string[] strArray = { persisted.Groups[1].Value, persisted.Groups[2].Value };
            string strType = strArray[0];
            // The two screen types listed in IsScreenRemoved are no longer restored, so their
            // entries are dropped from old pages.
            if (this.IsScreenRemoved(strType))
            {
                return null;
            }
            TCDockContent content = null;
            // Creation is tried up to three times with a 100 ms pause between attempts. For
            // example, failures on tries 1 and 2 are retried, and a failure on try 3 is rethrown
            // to the caller of LoadFromXml. The GUID parsed from the persist string is then
            // written onto the screen, so that LoadPage can match the page's stored properties to
            // it.
            int tries = 0;
            int maxTries = 3;
            while ((content == null) && (tries < maxTries))
            {
                try
                {
                    tries++;
                    content = this.CreateNewContent(strType);
                }
                catch (Exception)
                {
                    if (tries == maxTries)
                    {
                        throw;
                    }
                    Thread.Sleep(100);
                }
            }
            ((IScreen)content).WindowGUID = strArray[1];
            return content;
        }

        /// <summary>
        /// Returns true only for the two type names compared below; every other type is restorable.
        /// </summary>
        private bool IsScreenRemoved(string windowType)
        {
            if ((windowType != ajj.tE1kD1vbB(1229286)) && (windowType != ajj.tE1kD1vbB(1229382)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// New screens start floating; LoadFromXml then places them as the saved layout says.
        /// </summary>
        private TCDockContent CreateNewContent(string windowType)
        {
            return DockContentCreationHelper.Instance.GetDockContent(windowType, this.mdiForm, DockState.Float);
        }

        /// <summary>
        /// Saves the current layout and screens to filePath through the ordinary write, the one
        /// SavePage names withBackup.
        /// </summary>
        public void SavePage(string filePath)
        {
            clsPageProperties currentPage = this.GetCurrentPage();
            this.SavePage(currentPage, filePath, true);
        }

        /// <summary>
        /// Same as SavePage(string) but writes through the secured-workspace writer instead of the
        /// backup path.
        /// </summary>
        public void SavePageForSecuredWorkSpace(string filePath)
        {
            clsPageProperties currentPage = this.GetCurrentPage();
            this.SavePage(currentPage, filePath, false);
        }

        public void SavePage(clsPageProperties myPageProperties, string filePath, bool withBackup = true)
        {
            // An empty or null path saves to the current workspace's draft page.
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = DEFAULT_PAGE_PATH;
            }
            clsProperties tmpMyPageProperties = myPageProperties;
            if (withBackup)
            {
                clsPropertiesReadWrite.WriteProperties(ref tmpMyPageProperties, filePath);
            }
            else
            {
                clsPropertiesReadWrite.WritePropertiesForSecuredWorkSpace(ref tmpMyPageProperties, filePath);
            }
        }

        /// <summary>
        /// Snapshot of the live page: the layout XML plus each screen's Properties, in the order
        /// the dock panel lists its contents. Any failure is logged and null is returned.
        /// </summary>
        private clsPageProperties GetCurrentPage()
        {
            try
            {
                clsPageProperties _page = new clsPageProperties
                {
                    PageLayout = this.mdiForm.dockPanel.SaveAsXml(),
                    ScreensProperties = new List<clsProperties>()
                };
                // Every dock content is cast to IScreen, so a content that does not implement it
                // ends the snapshot with a logged error.
                IEnumerator<IDockContent> enumerator = this.mdiForm.dockPanel.Contents.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        IScreen screen = (IScreen)enumerator.Current;
                        _page.ScreensProperties.Add(screen.Properties);
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
                return _page;
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err, new object[0]);
            }
            return null;
        }

        /// <summary>
        /// Builds the starting layout: one docked chart of the first market's general index, with a
        /// market watch and a detailed quote docked beside it in the chart's pane.
        /// </summary>
        public void LoadDefaultPage()
        {
            this.CloseAll_OpenedScreens();
            string firstMarketGeneralIndexSymbol = "";
            // With no markets, the symbol stays empty and the chart and detailed quote open
            // without a company.
            MarketRowInfo mrw = WatchlistsService.Instance.GetAllMarkets().FirstOrDefault<MarketRowInfo>();
            if (mrw != null)
            {
                firstMarketGeneralIndexSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(mrw.Abrv);
            }
            // The chart opens as a document with the daily interval, the ONE_HUNDRED_20_DAYS
            // period and no auto-link colour.
            ChartScreenParams chartScreenParams = new ChartScreenParams
            {
                CompanySymbol = firstMarketGeneralIndexSymbol,
                Interval = EnumIntervals.Daily,
                Period = new PeriodInfo(EnumPeriods.ONE_HUNDRED_20_DAYS),
                DockState = DockState.Document,
                AutoLink = AutoLinkColor.None
            };
            DockableScreensService.Instance.OpenDockableWindow(chartScreenParams);
            // The market watch and detailed quote are docked into the pane of the first chart
            // found among the open contents.
            ChartLiveScreen FirstChartScreen = null;
            IEnumerator<IDockContent> enumerator = this.mdiForm.dockPanel.Contents.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TCDockContent screen = (TCDockContent)enumerator.Current;
                    if (screen.Type == ScreenType.ChartLive)
                    {
                        FirstChartScreen = (ChartLiveScreen)screen;
                        break;
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            // Divides 550 by the width of the working area holding the dock panel. For example, a
            // width of 1920 gives about 0.286, so the market watch gets (1 - 0.286) / 2 ≈ 0.357
            // and the detailed quote 0.286.
            float marketWatchProportion = 550f / Screen.GetWorkingArea(this.mdiForm.dockPanel.ClientRectangle).Width;
            MarketWatchScreenParams marketWatchParams = new MarketWatchScreenParams
            {
                WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID(),
                DockPane = FirstChartScreen.Pane,
                Alignment = Common.GlobalFlags.IsArabic ? DockAlignment.Right : DockAlignment.Left,
                DockProportion = (1f - marketWatchProportion) / 2f,
                AutoLink = AutoLinkColor.None
            };
            DockableScreensService.Instance.OpenDockableWindow(marketWatchParams);
            DetailedQuoteScreenParams detailedQuoteParams = new DetailedQuoteScreenParams
            {
                CompanySymbol = firstMarketGeneralIndexSymbol,
                DockPane = FirstChartScreen.Pane,
                Alignment = Common.GlobalFlags.IsArabic ? DockAlignment.Left : DockAlignment.Right,
                DockProportion = marketWatchProportion,
                AutoLink = AutoLinkColor.None
            };
            DockableScreensService.Instance.OpenDockableWindow(detailedQuoteParams);
        }

        /// <summary>
        /// Closes every docked screen and then every floating window, and leaves no active child;
        /// an exception is logged and skips the remaining steps.
        /// </summary>
        public void CloseAll_OpenedScreens()
        {
            try
            {
                // Iterates over a copy, because each Close removes the screen from the live
                // Contents collection.
                IEnumerator enumerator = new ArrayList(this.mdiForm.dockPanel.Contents).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        TCDockContent screen = (TCDockContent)enumerator.Current;
                        screen.DockHandler.Close();
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        ((IDisposable)enumerator).Dispose();
                    }
                }
                // Floating windows are closed in a second pass, also over a copy, because closing
                // a window changes FloatWindows.
                enumerator = new ArrayList(this.mdiForm.dockPanel.FloatWindows).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        FloatWindow floatWindow = (FloatWindow)enumerator.Current;
                        floatWindow.Close();
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        ((IDisposable)enumerator).Dispose();
                    }
                }
                this.mdiForm.ActiveChild = null;
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err, new object[0]);
            }
        }

        /// <summary>
        /// Keeps the recent-pages list at no more than 6 entries, with lastLoadedPath first, and
        /// rebuilds the application menu's recent-page items from it. With the default empty path
        /// the list is only trimmed and the menu rebuilt.
        /// </summary>
        public void Maintain_LastLoadedPages(string lastLoadedPath = "")
        {
            try
            {
                // Trimming first makes room, so inserting one more path can push the count to at
                // most 7 before the second trim.
                while (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Count > 6)
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.RemoveAt(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Count - 1);
                }
                // A new path is added only if the file exists, is not already listed and does not
                // contain the draft page path. An existing entry is moved to the front by the loop
                // below instead.
                if (File.Exists(lastLoadedPath) && (!ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Contains(lastLoadedPath) && !lastLoadedPath.Contains(DEFAULT_PAGE_PATH)))
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Insert(0, lastLoadedPath);
                    while (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Count > 6)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.RemoveAt(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Count - 1);
                    }
                }
                // Loops over a copy because the matching entry is removed and reinserted at index
                // 0 while it is found.
                IEnumerator enumerator = new ArrayList(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        string tmp = (string)enumerator.Current;
                        if (string.Equals(lastLoadedPath, tmp))
                        {
                            ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Remove(tmp);
                            ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Insert(0, tmp);
                            break;
                        }
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        ((IDisposable)enumerator).Dispose();
                    }
                }
                // Every current header item is collected first and then removed, so the live menu
                // collection is not changed while it is being enumerated.
                List<ApplicationMenuHeaderFlatMenuSubItem> lstObjs = new List<ApplicationMenuHeaderFlatMenuSubItem>();
                foreach (ApplicationMenuHeaderFlatMenuSubItem flat in this.mdiForm.MainMenu._MainMenuApplicationItem_ApplicationHeader.Items)
                {
                    ApplicationMenuHeaderFlatMenuSubItem item = flat;
                    lstObjs.Add(item);
                }
                foreach (ApplicationMenuHeaderFlatMenuSubItem mitem in lstObjs)
                {
                    this.mdiForm.MainMenu._MainMenuApplicationItem_ApplicationHeader.Items.Remove(mitem);
                }
                // Paths whose files no longer exist get no menu item and are removed from the list
                // after the loop, since the loop enumerates the live list.
                List<string> lstWrongPaths = new List<string>();
                enumerator = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        string lp = (string)enumerator.Current;
                        if (!File.Exists(lp))
                        {
                            lstWrongPaths.Add(lp);
                        }
                        else
                        {
                            FileInfo fi = new FileInfo(lp);
                            ApplicationMenuHeaderFlatMenuSubItem mi = new ApplicationMenuHeaderFlatMenuSubItem
                            {
                                ItemText = fi.Name.Replace(fi.Extension, ""),
                                Tag = lp,
                                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Page,
                                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Page_MouseEnter
                            };
                            mi.Click += new EventHandler(this.mdiForm.MainMenu.MBI_OpenRecentPage_Activate);
                            string selectedPagePath = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage;
                            // Every page except the one currently selected gets a remove-recent
                            // icon wired to RemoveRecentPage.
                            if (!string.Equals(lp, selectedPagePath))
                            {
                                mi.CustomPurposeImage = new FenvoVo.CustomPurposeImage
                                {
                                    HighlightedImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent,
                                    InactiveImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent_MouseEnter
                                };
                                mi.OnCustomPurposeImageClickEvent += new EventHandler(this.RemoveRecentPage);
                            }
                            this.mdiForm.MainMenu._MainMenuApplicationItem_ApplicationHeader.Items.Add(mi);
                        }
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        ((IDisposable)enumerator).Dispose();
                    }
                }
                foreach (string wrongPath in lstWrongPaths)
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Remove(wrongPath);
                }
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err, new object[0]);
            }
        }

        /// <summary>
        /// Removes the clicked item's page path, read from its Tag, from the recent-pages list; a
        /// path not in the list is ignored.
        /// </summary>
        private void RemoveRecentPage(object sender, EventArgs e)
        {
            try
            {
                string pagePath = ConversionUtils.ToString(((ApplicationMenuHeaderFlatMenuSubItem)sender).Tag);
                if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.IndexOf(pagePath) != -1)
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages.Remove(pagePath);
                }
            }
            catch (Exception err)
            {
                ServerLogger.Instance.LogError(err, new object[0]);
            }
        }

        /// <summary>
        /// Reports true when the page file is missing, cannot be read, throws, or differs from the
        /// live page. The comparison uses clsPageProperties.Equals against a fresh GetCurrentPage
        /// snapshot.
        /// </summary>
        public bool IsPageContentChanged(string pagePath)
        {
            clsProperties myPageProperties;
            try
            {
                if (!File.Exists(pagePath))
                {
                    return true;
                }
                if (clsPropertiesReadWrite.ReadProperties(typeof(clsPageProperties), pagePath, out myPageProperties))
                {
                    return !(myPageProperties as clsPageProperties).Equals(this.GetCurrentPage());
                }
            }
            catch (Exception er)
            {
                ServerLogger.Instance.LogError(er);
            }
            return true;
        }

        /// <summary>
        /// Replays Maintain_LastLoadedPages for each stored path, which rebuilds the menu and drops
        /// missing files.
        /// </summary>
        public void SetLastLoadedPages()
        {
            try
            {
                ArrayList lpl = new ArrayList();
                lpl.AddRange(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedPages);
                // Walks from the last entry to the first because each call moves its path to the
                // front. For example, [A, B, C] becomes [C, A, B], then [B, C, A], then [A, B, C],
                // so the original order is kept.
                for (int i = lpl.Count - 1; i >= 0; i--)
                {
                    this.Maintain_LastLoadedPages(ConversionUtils.ToString(lpl[i]));
                }
            }
            catch (Exception er)
            {
                ServerLogger.Instance.LogError(er, new object[0]);
            }
        }
    }
}
