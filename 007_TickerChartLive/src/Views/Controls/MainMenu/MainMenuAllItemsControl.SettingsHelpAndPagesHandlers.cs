/*
 * Handles the main menu's commands: showing or hiding the announcements tape, tiling docked
 * windows in a grid, settings items (font-size check mark, language switch, settings-dialog tabs,
 * the upgrader), link and help items, securing dialogs, and reloading, reopening and saving pages.
 * State is shared through singletons: MDI.Instance for toolbars, the dock panel and the page
 * manager, ApplicationStateService.Instance.ApplicationProperties for the selected page, language
 * and font, and AppConfiguration for URLs and the last save folder. Gated commands check
 * AuthorizationService first and show the unauthorized message instead of running. Most handlers
 * log the action and catch exceptions into ServerLogger; several skip error logging on Mac. When
 * GlobalFlags.IsTrendPlus is set, window and page commands act on chart screens and
 * ChartCenterScreen instead of the MDI page manager.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ApplicationMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AutoSave;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Dialogs.ShortcutsHelp;
using TickerChartLive.Views.Dialogs.TeamViewer;
using TickerChartLive.Views.Dialogs.TickerChartUpgrader;
using TickerChartLive.Views.Dialogs.WorkSpace;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.MainMenu
{
    /// <summary>
    /// all non-autoGenrated methods of main menu
    /// </summary>
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        #region Show/Hide Tape
        /// <summary>
        /// Toggles the announcements tape from its holder's current Shown flag. Hiding clears
        /// Shown, redraws the docked area and stops the blink. The show branch never sets Shown
        /// itself; it calls InforceDefaultToolBarsLocation for the tape type and then starts the
        /// blink.
        /// </summary>
        private void MBI_Toolbars_NewsTape_Activate(object sender, EventArgs e)
        {
            // The holder is looked up again on each use rather than kept in a local, so all three
            // accesses go through GetHolder for the same tape control.
            if (MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl).Shown)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.HideAnnouncementsTape, "", "");
                MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl).Shown = false;
                // Invalidating the preferred docked area makes it repaint without the tape that
                // was just hidden.
                MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl).PreferredDockedArea.InvaildateArea();
                // hide announcements tape Blink
                MDI.Instance._AnnouncementsTapeControl.OnHideToolbar();
                // This return keeps the hide path from running on into the show logic below.
                return;
            }
            ServerLogger.Instance.LogAction(ServerLogMessageType.ShowAnnouncementsTape, "", "");

            // re calculate each toolbar area sizes ..
            MDI.Instance.InforceDefaultToolBarsLocation(ToolBarType.AnnouncementsTape);

            // show annoucements tape Blink
            MDI.Instance._AnnouncementsTapeControl.OnShowToolbar();
        }
        #endregion

        #region Automatic Arrange MDI Child Windows
        /// <summary>
        /// Tiles the open windows into a grid of about sqrt(n) rows, filling each row from right to
        /// left. Example with 5 windows: rows = ceil(sqrt(5)) = 3 and per-row = ceil(5/3) = 2, so
        /// windows 0, 1 and 2 head the three rows, 3 and 4 go to the left of rows 0 and 1, and row
        /// 2 keeps a single window.
        /// </summary>
        private void MBI_Horizontally_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.HorizontalArrangement, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.HorizontalArrangement, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }
            ServerLogger.Instance.LogAction(ServerLogMessageType.HorizontalArrangement, "", "");
            try
            {
                var dockContents = new List<TCDockContent>();
                // In TrendPlus only windows whose exact runtime type is ChartScreen are arranged,
                // so subclasses of it are left where they are. Otherwise every content of the MDI
                // dock panel is taken.
                if (GlobalFlags.IsTrendPlus)
                {
                    foreach (TCDockContent dockContent in TcAppSharedMethods.MainForm_DockPanel.Contents)
                    {
                        if (dockContent.GetType() == typeof(ChartScreen))
                            dockContents.Add(dockContent);
                    }
                }
                else
                {
                    foreach (TCDockContent dockContent in MDI.Instance.dockPanel.Contents)
                        dockContents.Add(dockContent);
                }
                int count = dockContents.Count;
                // With no windows there is nothing to arrange. For any count of at least 1,
                // ceil(sqrt(count)) never exceeds count, so the first loop's indexing stays in
                // range.
                if (count < 1)
                    return;
                var containersCount = (int)Math.Ceiling(Math.Sqrt(count));
                var index = 0;
                TCDockContent main = null;
                // The first loop builds the rows. Window 0 becomes a document and each later head
                // is docked below the previous one. The factor 1 - 1/(rows - (ic - 1)) gives 2/3
                // then 1/2 for 3 rows.
                for (var ic = 0; ic <= containersCount - 1; ic++)
                {
                    var dockContent = dockContents[ic];
                    if (ic == 0)
                        dockContent.DockState = DockState.Document;
                    else
                    {
                        // main is assigned at the end of the first pass, so from ic = 1 on it is
                        // never null here.
                        if (main != null)
                            dockContent.Show(main.Pane, DockAlignment.Bottom, 1d - 1d / (containersCount - (ic - 1)));
                    }
                    main = dockContent;
                    // After this loop index equals rows - 1, the last row head, so the second loop
                    // continues from the next unused window.
                    index = ic;
                }
                // containerPages is the number of windows per row, rounded up. The inner loop adds
                // containerPages - 1 more windows to each row, since the row head counts as the
                // first.
                int containerPages = (int)Math.Ceiling((double)count / containersCount);
                for (var ic = 0; ic <= containersCount - 1; ic++)
                {
                    main = dockContents[ic];
                    for (var ip = 0; ip <= containerPages - 2; ip++)
                    {
                        index = index + 1;
                        // The last rows can run short when count does not fill the grid evenly.
                        // Once every window has been placed the handler returns, ending both
                        // loops.
                        if (dockContents.Count <= index)
                            return;
                        var dockContent = dockContents[index];
                        // Each extra window docks to the left of the one placed before it. The
                        // factor is 1 - 1/(containerPages - ip), which gives 1/2 for 2 per row, or
                        // 2/3 then 1/2 for 3 per row.
                        dockContent.Show(main.Pane, DockAlignment.Left, 1d - 1d / (containerPages - ip));
                        main = dockContent;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same grid algorithm as the horizontal arrangement with the axes swapped. Heads are
        /// docked to the left of one another to form columns, and the rest of each column is
        /// stacked below its head, with the same split factors.
        /// </summary>
        private void MBI_Vertically_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.VerticalArrangement, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.VerticalArrangement, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }
            ServerLogger.Instance.LogAction(ServerLogMessageType.VerticalArrangement, "", "");
            try
            {
                var dockContents = new List<TCDockContent>();
                if (GlobalFlags.IsTrendPlus)
                {
                    foreach (TCDockContent dockContent in TcAppSharedMethods.MainForm_DockPanel.Contents)
                    {
                        if (dockContent.GetType() == typeof(ChartScreen))
                            dockContents.Add(dockContent);
                    }
                }
                else
                {
                    foreach (TCDockContent dockContent in MDI.Instance.dockPanel.Contents)
                        dockContents.Add(dockContent);
                }
                var count = dockContents.Count;
                if (count < 1)
                    return;
                var containersCount = (int)Math.Ceiling(Math.Sqrt(count));
                var index = 0;
                TCDockContent main = null;
                for (var ic = 0; ic <= containersCount - 1; ic++)
                {
                    var dockContent = dockContents[ic];
                    if (ic == 0)
                        dockContent.DockState = DockState.Document;
                    else
                    {
                        // Left instead of Bottom here turns the heads into side-by-side columns.
                        if (main != null)
                            dockContent.Show(main.Pane, DockAlignment.Left, 1d - 1d / (containersCount - (ic - 1)));
                    }
                    main = dockContent;
                    index = ic;
                }
                int containerPages = (int)Math.Ceiling((double)count / containersCount);
                for (var ic = 0; ic <= containersCount - 1; ic++)
                {
                    main = dockContents[ic];
                    for (var ip = 0; ip <= containerPages - 2; ip++)
                    {
                        index = index + 1;
                        if (dockContents.Count <= index)
                            return;
                        var dockContent = dockContents[index];
                        // Bottom instead of Left stacks the remaining windows inside each column.
                        dockContent.Show(main.Pane, DockAlignment.Bottom, 1d - 1d / (containerPages - ip));
                        main = dockContent;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Settings
        /// <summary>
        /// Runs as the font-size submenu opens. It first removes the mark image from all five size
        /// items, then gives the theme's mark and hover images to the item matching the saved
        /// CurrentFontSize. A value outside the five cases leaves no item marked.
        /// </summary>
        private void MBI_ApplicationFont_Opening(object sender, EventArgs e)
        {
            try
            {
                // clear previous selection images
                _MainMenuSettingsItem_ApplicationFont_Small.ItemImage = null;
                _MainMenuSettingsItem_ApplicationFont_Small.ItemHoverImage = null;

                _MainMenuSettingsItem_ApplicationFont_Normal.ItemImage = null;
                _MainMenuSettingsItem_ApplicationFont_Normal.ItemHoverImage = null;

                _MainMenuSettingsItem_ApplicationFont_Large.ItemImage = null;
                _MainMenuSettingsItem_ApplicationFont_Large.ItemHoverImage = null;

                _MainMenuSettingsItem_ApplicationFont_Xlarge.ItemImage = null;
                _MainMenuSettingsItem_ApplicationFont_Xlarge.ItemHoverImage = null;

                _MainMenuSettingsItem_ApplicationFont_XXlarge.ItemImage = null;
                _MainMenuSettingsItem_ApplicationFont_XXlarge.ItemHoverImage = null;

                // add selection image to current font type
                clsFontController.FontSizeType selectedLang = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize;
                // The toolbars image from the current theme is reused as the selection mark, so
                // the mark follows theme changes each time the submenu opens.
                switch (selectedLang)
                {
                    case clsFontController.FontSizeType.SMALL:
                        {
                            _MainMenuSettingsItem_ApplicationFont_Small.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                            _MainMenuSettingsItem_ApplicationFont_Small.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
                        }
                        break;
                    case clsFontController.FontSizeType.NORMAL:
                        {
                            _MainMenuSettingsItem_ApplicationFont_Normal.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                            _MainMenuSettingsItem_ApplicationFont_Normal.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
                        }
                        break;
                    case clsFontController.FontSizeType.LARGE:
                        {
                            _MainMenuSettingsItem_ApplicationFont_Large.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                            _MainMenuSettingsItem_ApplicationFont_Large.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
                        }
                        break;
                    case clsFontController.FontSizeType.XLARGE:
                        {
                            _MainMenuSettingsItem_ApplicationFont_Xlarge.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                            _MainMenuSettingsItem_ApplicationFont_Xlarge.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
                        }
                        break;
                    case clsFontController.FontSizeType.XXLARGE:
                        {
                            _MainMenuSettingsItem_ApplicationFont_XXlarge.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                            _MainMenuSettingsItem_ApplicationFont_XXlarge.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Flips the stored language between Arabic and English based on the language now in use.
        /// It then writes the properties to storage and shows a warning that the application has to
        /// be restarted. Nothing in this handler switches the running UI text.
        /// </summary>
        private void MBI_SwitchLanguage_Activate(object sender, EventArgs e)
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage = ApplicationLanguage.ENGLISH;
                    ServerLogger.Instance.LogAction(ServerLogMessageType.SwitchLanguageToEnglish, "", "");
                }
                else
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage = ApplicationLanguage.ARABIC;
                    ServerLogger.Instance.LogAction(ServerLogMessageType.SwitchLanguageToArabic, "", "");
                }
                // The properties are written before the message box, so the new language is
                // already stored even if the user does not restart at once.
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
                // The message text is translated under the MainMenu class name, but the button
                // text uses the PreLoader class name entry for Restart. The message box is given
                // the main form as owner.
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText(Locale.TickerChartLive.ApplicationHasToBeRestarted, ClassName.MainMenu),
                                                                              string.Empty,
                                                                              TcTextTranslation.ArabizingFormText(Locale.TickerChartLive.Restart, ClassName.PreLoader)),
                                                                              TcAppSharedMethods.MainForm,
                                                                              false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Opens the shared application settings dialog on the theme tab. Errors are logged on
        /// Windows only.
        /// </summary>
        private void MBI_ApplicationTheme_Activate(object sender, EventArgs e)
        {
            try
            {
                TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.ThemeSettings);
            }
            catch (Exception ex)
            {
                if (!GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        /// <summary>
        /// Shows the single upgrader dialog without blocking, owned by this menu, then starts the
        /// update check. The action is logged before the try, so it is recorded even if showing the
        /// dialog throws.
        /// </summary>
        private void MBI_AutoUpdate_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MainFormSettingsClick_AutoUpdate, "", "");

            try
            {
                TickerChartUpgraderDialog frm = TickerChartUpgraderDialog.Instance;
                frm.Show(this);
                frm.CheckForNewUpdate();
            }
            catch (Exception ex)
            {
                if (!GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        /// <summary>
        /// Opens the settings dialog on the internet settings tab. As with the other tab handlers,
        /// exceptions are written to the log except on Mac.
        /// </summary>
        private void MBI_InternetSettings_Activate(object sender, EventArgs e)
        {
            try
            {
                TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.InternetSettings);
            }
            catch (Exception ex)
            {
                if (!GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        /// <summary>
        /// Unlike the window arrangement handlers, the authorization check here sits inside the
        /// try. An exception from the check is therefore logged instead of escaping the handler.
        /// </summary>
        private void MBI_ZenraNixSettings_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ZenraNixSettings, out unAuthorizedReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ZenraNixSettings, TcAppSharedMethods.MainForm, unAuthorizedReason);
                    return;
                }
                TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.ZenraNixSettings);
            }
            catch (Exception ex)
            {
                if (!GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        #endregion

        #region Links

        /// <summary>
        /// The link items all follow one pattern: they log a distinct action type, then open the
        /// matching URL from AppConfiguration.Links directly in the browser service.
        /// </summary>
        private void MBI_LinkWithZenraNix_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SendSelectedItemToZenraNix, "", "");
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.LiveZenraNixMsgURL);
        }

        private void MBI_LinkWithAmiBroker_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SendSelectedItemToAmiBroker, "", "");
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.LiveAmiBrokerMsgURL);
        }

        private void MBI_LinkWithExcel_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SendSelectedItemToExcel, "", "");
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.LiveExcelMsgURL);
        }
        private void MBI_LinkWithOtherApplications_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SendSelectedItemToOtherPrograms, "", "");
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.LiveOtherProgramsMsgURL);
        }
        #endregion

        #region Help
        /// <summary>
        /// Opens the tutorials URL without logging an action, unlike the link items above.
        /// </summary>
        private void MBI_videoTutorial_Activate(object sender, EventArgs e)
        {
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.LiveVideoTutorialsURL);
        }
        /// <summary>
        /// Shows the shortcuts help screen modally over the main form. A new screen instance is
        /// created on each click.
        /// </summary>
        private void MBI_ShortcutsHelp_Activate(object sender, EventArgs e)
        {
            var shortcutsHelpFrm = new ShortcutsHelpScreen();
            shortcutsHelpFrm.ShowDialog(TcAppSharedMethods.MainForm);
        }
        /// <summary>
        /// On Windows, any running remote support process is ended first. If AppUtils reports the
        /// program must be downloaded, a download dialog runs, and anything other than OK cancels.
        /// The local program at PATH_SUPPORT_PROGRAM is then started. On Mac, the external
        /// remote-support link is opened instead.
        /// </summary>
        private void MBI_RemoteSupportProgram_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.RemoteSupportClick, "", "");
            try
            {
                if (!GlobalFlags.IsMac)
                {
                    KillPreTeamViewerSession();
                    if (AppUtils.NeedToDownloadTeamViewer)
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.RemoteSupportNeedToDownload, "", "");
                        var downloadTeamViewerDialog = new DownloadTeamViewerDialog();
                        // Returning on any result other than OK means Process.Start is reached
                        // only after a confirmed download, or when no download was needed.
                        if (downloadTeamViewerDialog.ShowDialog(TcAppSharedMethods.MainForm) != DialogResult.OK)
                            return;
                    }
                    Process.Start(FilesPaths.PATH_SUPPORT_PROGRAM);
                }
                else
                {
                    OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.Link_TeamViewerMacExternal);
                }
            }
            catch (Exception ex)
            {
                if (!GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }

        }
        /// <summary>
        /// Ends every running process whose name contains the support program's name. The match is
        /// by substring, so longer names that contain it are ended too.
        /// </summary>
        private void KillPreTeamViewerSession()
        {
            // The try encloses the whole loop, so an exception raised for one process stops the
            // scan there; it is logged and the remaining processes are not checked.
            try
            {
                Process[] ar = Process.GetProcesses();
                foreach (var process in ar)
                {
                    if (process.ProcessName.Contains("TickerChartRemoteSupport"))
                        process.Kill();
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Preferences

        /// <summary>
        /// Gated by the SecuringWorkSpace feature. When authorized, it logs the action and shows
        /// the workspace securing dialog modally, centered on the screen and owned by this menu.
        /// </summary>
        private void SecuringWorkSpaceActivate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SecuringWorkSpace, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.SecuringWorkSpace, TcAppSharedMethods.MainForm, unAuthorizedReason);
                return;
            }
            ServerLogger.Instance.LogAction(ServerLogMessageType.SecuringWorkSpace, "", "");
            try
            {
                var securingForm = new WorkSpaceSecuringDialog();
                securingForm.StartPosition = FormStartPosition.CenterScreen;
                securingForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// This command needs an internet connection. When offline, the manual login dialog is
        /// shown and the command ends; the user must choose the menu item again afterwards.
        /// </summary>
        private void SecuringTradingStrategyActivate(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                return;
            }
            ServerLogger.Instance.LogAction(ServerLogMessageType.SecuringTradingStrategy, "", "");
            try
            {
                var dialog = new SelectBackTestingStrategyDialog();
                // Only the user's own strategies are offered for selection. Securing continues
                // only when the selection dialog closes with OK.
                dialog.ShowUserStrategiesOnly = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The selected StrategyId is passed to the securing dialog. That dialog is shown
                // modally and centered, like the workspace securing dialog.
                Form securingForm = new BackTestingSecuringStrategyDialog(dialog.StrategyId);
                securingForm.StartPosition = FormStartPosition.CenterScreen;
                securingForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Pages

        /// <summary>
        /// Reloads the current page from disk. In TrendPlus the chart center reopens the path in
        /// its own properties. Otherwise the MDI page manager reopens the stored SelectedPage.
        /// </summary>
        private void MBI_ReloadPage_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ReloadPageClick, "", "");
            try
            {
                if (GlobalFlags.IsTrendPlus)
                {
                    ChartCenterScreen.Instance.OpenChartCenterPage(ChartCenterScreen.Instance._Properties.PagePath);
                }
                else
                    MDI.Instance.PageManager.OpenPage(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Public, unlike the other handlers. The sender must be an ApplicationMenuSubItem whose
        /// Tag holds the page path; any other sender makes the cast throw, and the exception is
        /// logged.
        /// </summary>
        public void MBI_OpenRecentPage_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpenRecentPageClick, "", "");
            try
            {
                var pageToOpen = ConversionUtils.ToString(((ApplicationMenuSubItem)sender).Tag);
                if (GlobalFlags.IsTrendPlus)
                {
                    ChartCenterScreen.Instance.OpenRecentChartCenterPage(pageToOpen);
                }
                else
                {
                    // Outside TrendPlus the page is opened first, then stored as SelectedPage. If
                    // opening throws, the stored selection and the autosave timer stay unchanged.
                    MDI.Instance.PageManager.OpenPage(pageToOpen);
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage = pageToOpen;
                    // The autosave timer is restarted after the selected page changes, so the next
                    // autosave interval starts from this switch.
                    AutoSaveService.Instance.ReStartAutoSaveTimer();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Saves the current layout under a user-chosen file name. In TrendPlus the chart center
        /// handles the whole save. Otherwise a save dialog is prepared here, and the page is
        /// written only if the user accepts it.
        /// </summary>
        private void MBI_SavePageAs_Activate(object sender, EventArgs e)
        {
            // Filled by the save dialog helper, and read only when the helper reports that the
            // save was accepted.
            string pageSavedPath;
            ServerLogger.Instance.LogAction(ServerLogMessageType.SavePageAsClick, "", "");
            try
            {
                if (GlobalFlags.IsTrendPlus)
                {
                    ChartCenterScreen.Instance.SaveAsChartCenterPage();
                }
                else
                {
                    // hide menu popup
                    _MainMenuApplicationItem.HideDropDown();

                    // create dir if not exist
                    FileUtils.CreateDirectoryIfNotExist(WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_PAGES));

                    // open savedialog and prepare all parameters
                    var fileExtensions = string.Format("ChartTouch Page (*{0})|*{0}", FilesPaths.LIVE_PAGE_EXTENSION);
                    // The suggested name is "Page 1" when no page is selected yet, or otherwise
                    // the selected page's file name without its extension, so "Daily.page" is
                    // suggested as "Daily".
                    var fileName = string.Empty;
                    if (string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage))
                    {
                        fileName = "Page 1";
                    }
                    else
                    {
                        var pageFile = new FileInfo(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage);
                        fileName = pageFile.Name.Replace(pageFile.Extension, "");
                    }

                    // The dialog starts in the folder of the last successful save, or on the
                    // user's desktop when no folder has been stored yet.
                    var filePath = AppConfiguration.GetInstance.MdiPageSaveDir;
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        filePath = filePath;
                    }
                    else
                    {
                        filePath = FilesPaths.UserDeskTopPath;
                    }


                    // save is accepted
                    if (FileUtils.TrySaveFileUsingSaveFileDialog(this, fileName, filePath, fileExtensions, out pageSavedPath))
                    {
                        // store last directory used for next time
                        AppConfiguration.GetInstance.MdiPageSaveDir = Path.GetDirectoryName(pageSavedPath);

                        // The saved path becomes the selected page before the page manager writes
                        // it. Reload and later saves then target the new file.
                        ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.SelectedPage = pageSavedPath;
                        MDI.Instance.PageManager.SavePage(pageSavedPath);
                        // The saved path is then passed to the page manager's list of last loaded
                        // pages, and the autosave timer is restarted. If the dialog is cancelled,
                        // none of these steps run and the previous selection stays.
                        MDI.Instance.PageManager.Maintain_LastLoadedPages(pageSavedPath);
                        AutoSaveService.Instance.ReStartAutoSaveTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
    }
}
