using Common;
using Common.ServerLogger;
using static Common.Win32Functions;
using Microsoft.VisualBasic.ApplicationServices;
using StreamHub;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomGridControl;
using static FenvoVo.CustomControls.CustomMainForm;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ApplicationMenu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Http.TCRestSharp;
using TickerChartLive.Properties;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.DataStreaming.Streamers;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.GUID;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Recorder.Utils;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Controls.CompanySummary;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.MainMenu;
using TickerChartLive.Views.Controls.ShareHolders;
using TickerChartLive.Views.Controls.StatusBar;
using TickerChartLive.Views.Dailogs.ApplicationSettings;
using TickerChartLive.Views.Dialogs;
using TickerChartLive.Views.Dialogs.AmiBroker;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Dialogs.Community.PublishChart;
using TickerChartLive.Views.Dialogs.CurrentSubscriptions;
using TickerChartLive.Views.Dialogs.ZenraNix;
using TickerChartLive.Views.Dialogs.Recorder;
using TickerChartLive.Views.Dialogs.TechnicalSupport;
using TickerChartLive.Views.Dialogs.TickerChartSplash;
using TickerChartLive.Views.Dialogs.Trading.LorriLix;
using TickerChartLive.Views.Dialogs.Trading.Nordevio;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive.Views.Dialogs.Trading.TalsaTro;
using TickerChartLive.Views.Dialogs.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.Dialogs.WhatsNew;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens.ShareHolders;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive_Properties;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Views.Dialogs.CloudWorkSpaces;
using ObtaRia;

#pragma warning disable SA1300
using TickerChartMedia;
namespace TickerChartLive.Services.ApplicationsSharedMethods
{
    /// <summary>
    /// represents custom methods that are shared for TrendPlusComplete-Trader applications.
    /// </summary>
    public class TcAppSharedMethods
    {
        #region Variables

        /// <summary>
        /// Stream Hub Update
        /// </summary>
        public static StreamHubUpdate StreamHubUpdate;

        /// <summary>
        /// represents the periodical AmiBroker update on demand.
        /// </summary>
        public static AmiBrokerDialog AmiBrokerOnDemand;

        /// <summary>
        /// represents the periodical ZenraNix update on demand.
        /// </summary>
        public static ZenraNixDialog ZenraNixOnDemand;

        /// <summary>
        /// represents the variable to get the reference of the main form
        /// </summary>
        private static Form mainForm;

        /// <summary>
        /// represents the token taken from the tickerchart URL protocol
        /// </summary>
        private static string tickerChartUrlToken;

        /// <summary>
        /// represents the status bar control of the mdi form
        /// </summary>
        private static MDIStatusBarControl mainFormStatusBar;

        /// <summary>
        /// represents the mutex object used to restrict to one instance of the application
        /// </summary>
        public static Mutex ApplicationMutex;

        private static RecordScreenDialog recordScreenDialog;

        /// <summary>
        /// represents the event handler used when the record screen successfully started
        /// </summary>
        private static RecordStartedEventHandler recordingStartedHandler;

        /// <summary>
        /// represents the event handler used when the recording screen is finished and threads are joined
        /// </summary>
        private static EventHandler recordingFinishedHandler;

        /// <summary>
        /// represents the event handler to update an event status.
        /// </summary>
        private static RecordingEventHandler recordingHandler;

        private static bool isRecording = false;

        /// <summary>
        /// used to track for si users
        /// </summary>
        private static bool isSuperUser = false;

        /// <summary>
        /// Determines whether the current user is an expert one or not. 
        /// </summary>
        private static bool isExpertMode;

        #endregion

        #region Properties

        /// <summary>
        /// gets or sets the reference of the main form 
        /// </summary>
        public static Form MainForm
        {
            get
            {
                return mainForm;
            }

            set
            {
                mainForm = value;
            }
        }

        /// <summary>
        /// gets or sets the token taken from the tickerchart URL protocol
        /// </summary>
        public static string TokenTakenFromTickerChartURLPortocol
        {
            get
            {
                return tickerChartUrlToken;
            }

            set
            {
                tickerChartUrlToken = value;
            }
        }

        /// <summary>
        /// gets the dock panel of the MDI form.
        /// </summary>
        public static DockPanel MainForm_DockPanel
        {
            get
            {
                DockPanel result = null;
                // TrendPlus and the live MDI always have a panel. Quant returns null until the
                // backtesting dialog exists.
                if (GlobalFlags.IsTrendPlus)
                {
                    result = ChartCenterScreen.Instance.DockPanel1;
                }
                else if (GlobalFlags.IsQuant)
                {
                    if (StrategyBackTestingDialog.Instance == null)
                    {
                        return null;
                    }

                    result = StrategyBackTestingDialog.Instance.GetActiveDockPanel();
                }
                else
                {
                    result = MDI.Instance.dockPanel;
                }

                return result;
            }
        }

        /// <summary>
        /// gets the status bar control of the mdi form
        /// </summary>
        public static MDIStatusBarControl MainForm_StatusBar
        {
            get
            {
                return mainFormStatusBar;
            }

            set
            {
                mainFormStatusBar = value;
            }
        }
        #endregion

        #region InitMethods

        /// <summary>
        /// method used for: 
        /// - create workspace folder and its associated folders
        /// - initialize the workspace inner xml file which has the dockpanel components of the dock-forms in it.
        /// </summary>
        public static void InitWorkSpace()
        {
            try
            {
                // Must run before the properties path check because it sets up the workspace
                // folders.
                WorkSpaceService.Manager.Init();

                // A missing properties file means first run: the user picks language, theme and
                // font before anything else loads.
                if (!File.Exists(WorkSpaceUtils.GetApplicationPropertiesPath()))
                {
                    // The first-run dialog uses the Dark theme, or DarkArabic for Arabic, until
                    // the user chooses.
                    ApplicationTheme theme = ApplicationTheme.DarkTheme;

                    if (GlobalFlags.IsArabic)
                    {
                        theme = ApplicationTheme.DarkArabic;
                    }

                    Main.SetTheme(theme);

                    ApplicationMainSettingsDialog applicationMainSettingsDialog = ApplicationMainSettingsDialog.Instance(TcAppSharedMethods.MainForm);

                    // Only an OK from the first-run dialog stores settings. Cancelling closes the
                    // mutex and exits the process.
                    if (applicationMainSettingsDialog.ApplicationMainSettings.LastInstance.DialogResult == DialogResult.OK)
                    {
                        ApplicationStateService.Instance.ApplicationProperties = TickerChartLive_Properties.clsPropertiesReadWrite.ReadApplicationProperties();

                        #region SetApplicationProperties

                        ApplicationMainSettingsDialog.clsApplicationMainSettings applicationSettings = applicationMainSettingsDialog.ApplicationMainSettings;

                        // Form direction decides the language: LTR selects English and RTL selects
                        // Arabic. Other values keep what was read.
                        switch (applicationSettings.FormDirection)
                        {
                            case "LTR":
                                ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage = ApplicationLanguage.ENGLISH;
                                break;
                            case "RTL":
                                ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage = ApplicationLanguage.ARABIC;
                                break;
                        }

                        // Unknown theme names fall through, leaving the theme of the read
                        // properties.
                        switch (applicationSettings.FormTheme)
                        {
                            case "Classic":
                                {
                                    Main.SetTheme(ApplicationTheme.Classic);
                                    ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme = ApplicationTheme.Classic;
                                    break;
                                }

                            case "Dark":
                                {
                                    Main.SetTheme(ApplicationTheme.DarkTheme);
                                    ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme = ApplicationTheme.DarkTheme;
                                    break;
                                }

                            case "Blue":
                                {
                                    Main.SetTheme(ApplicationTheme.LightBlueTheme);
                                    ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme = ApplicationTheme.LightBlueTheme;
                                    break;
                                }

                            case "Light":
                                {
                                    Main.SetTheme(ApplicationTheme.LightTheme);
                                    ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme = ApplicationTheme.LightTheme;
                                    break;
                                }
                        }

                        switch (applicationSettings.FormFont)
                        {
                            case "Small":
                                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.SMALL;
                                break;
                            case "Normal":
                                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.NORMAL;
                                break;
                            case "Large":
                                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.LARGE;
                                break;
                            case "XLarge":
                                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.XLARGE;
                                break;
                        }

                        // Theme colours are derived after theme and font are set, so they match
                        // the chosen theme.
                        ApplicationStateService.Instance.ApplicationProperties.SetThemeColors();

                        #endregion

                        // save the settings in local database
                        clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
                    }
                    else
                    {
                        CloseApplicationMutex();
                    }
                }
                else
                {
                    #region Collect properties from database
                    ApplicationStateService.Instance.ApplicationProperties = TickerChartLive_Properties.clsPropertiesReadWrite.ReadApplicationProperties();

                    // set the theme (Dark/Light/Classic/Blue ..Etc) of the application.
                    Main.SetTheme(ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme);

                    // A stored screen theme that differs from the current theme means the colours
                    // are stale and are recomputed.
                    if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.SetThemeColors();

                        // reset the chart colors in backtesting also
                        if (GlobalFlags.IsQuant)
                        {
                            // Backtesting charts are flagged here and reset later by the
                            // backtesting dialog.
                            StrategyBackTestingDialog.NeedToResetChartColors = true;
                        }
                    }
                    #endregion
                }

                // An empty selection border colour, as in older stored settings, takes the theme
                // default.
                if (ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor == Color.Empty)
                {
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor = Main.CurrentTheme.Grid_SelectedRow_BorderColor;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used for: 
        /// - set the culture info of the application.
        /// - log error in crash settings of the application
        /// - handles the error shown to the user.
        /// </summary>
        public static void InitApplication()
        {
            try
            {
                // to solve this exception: When I tries to send xml via http protocol to server I got this error-> 
                // The request was aborted: Could not create SSL/TLS secure channel.
                SecurityProtocolType tls12 = SecurityProtocolType.Tls12;
                // Enables TLS 1.0, 1.1 and 1.2 for every HTTP request in the process; servers that
                // refuse the older protocols still negotiate 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | tls12;

                #region set app culture
                // set the culture of the application.
                new WindowsFormsApplicationBase().Culture.ClearCachedData();
                new WindowsFormsApplicationBase().ChangeCulture("en-US");
                new WindowsFormsApplicationBase().ChangeUICulture("en-US");

                // Dates are formatted day first with no padding, for example day 5 of month 3
                // becomes "5/3/yyyy".
                CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern = "d/M/yyyy";
                CultureInfo.CurrentCulture.DateTimeFormat.FullDateTimePattern = "d/M/yyyy hh:mm:ss tt";
                // New threads take the application culture instead of the machine culture.
                CultureInfo.DefaultThreadCurrentCulture = CultureUtils.AppInvariantCulture;
                #endregion

                InternetExplorer.SetLatestBrowserEmulation(InternetExplorer.RegistryRoot.HKEY_CURRENT_USER);

                // read the current version of the application from the hash file of the application.
                ApplicationStateService.Instance.ApplicationVersion = AppUtils.ReadVersionFromHashFile();

                // setting of the application language.
                GlobalFlags.ApplicationLanguage = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage;

                // setting the font of the application.
                clsFontController.Instance().FontSize = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize;
                // Font type 0 is default, 1 is bold and 2 is a custom family, style and size
                // adjustment.
                if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 0)
                {
                    clsFontController.Instance().DefaultSettings();
                }
                else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 1)
                {
                    clsFontController.Instance().BoldSettings();
                }
                else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 2)
                {
                    string CurrentFontFamily;
                    System.Drawing.FontStyle CurrentFontStyle;
                    int CurrentFontAdjustment;

                    CurrentFontFamily = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontFamily;
                    CurrentFontStyle = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontStyle;
                    CurrentFontAdjustment = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontAdjustment;

                    clsFontController.Instance().CustomSettings(CurrentFontFamily, CurrentFontStyle, CurrentFontAdjustment);
                }

                clsFontController.Instance().ApplyFontSettings();

                FloatWindow.DefaultShowAlwaysScreenIcon = ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ShowAlwaysScreenIcon;

                ServerLogger.Instance.Application_UserName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                ServerLogger.Instance.Application_Language = GlobalFlags.ApplicationLanguageString;
                ServerLogger.Instance.Application_Version = ApplicationStateService.Instance.ApplicationVersion;

                // A fresh historical data service is created before the splash screen shows.
                HistoricalDataService.CreateNewInstance();

                // show splash screen.
                SplashDialog.ShowSplashDialog();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            try
            {
                // A crash message left by an earlier run is deleted first and then thrown, so it
                // is logged once through the normal error logger.
                if (File.Exists("excErrorTicker.txt"))
                {
                    string crashMessage = File.ReadAllText("excErrorTicker.txt");
                    File.Delete("excErrorTicker.txt");
                    throw new Exception(crashMessage);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// closes the application mutex object.
        /// </summary>
        public static void CloseApplicationMutex()
        {
            try
            {
                // Releasing the mutex lets a new instance start. If releasing or closing throws,
                // the error is logged and Environment.Exit is not reached.
                ApplicationMutex.ReleaseMutex();
                ApplicationMutex.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Events

        #region ApplicationMenu
        /// <summary>
        /// opens the account information page on the director website.
        /// internally used only.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_AccountInformation_Activate(object sender, EventArgs e)		
        {
            // check if the user is subscribed to view the account details and transactions internally
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_AccountInformation,
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_AccountInformation, MainForm, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.WebSiteMenu_AccountInformation_CLick, "", "");
            OpenLinkInBrowserService.Instance.OpenWebsiteLink(AppConfiguration.GetInstance.Links.WebsiteAccountInformationURL);
            
        }
        /// <summary>
        /// opens the analyst account in Community Portal on the director website.
        /// internally used only.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_OpenAnalystAccountInCommunity_Activate(object sender, EventArgs e)			
        {
            try
            {
                // check if the user is subscribed to link publisher in COMMUNITY
                if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.AppMenu_LinkPublisherInCommunity,
                    out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.AppMenu_LinkPublisherInCommunity, MainForm, unAuthorizedFeatureReason);
                    return;
                }

                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                   TcTextTranslation.ArabizingFormText("No internet connection", 0),
                   "",
                   TcTextTranslation.ArabizingFormText("You can't perform this action until you connect to the internet,\r\nPlease check your connection.", 6)),
                   MainForm);
                    return;
                }

                // Users without a publisher profile are shown the profile dialog first. The check
                // repeats afterwards, and the method stops unless a profile now exists.
                if (!PublishChartService.IsUserHavePublisherProfile)
                {
                    {
                        PublishChartPublisherProfileDialog diag = new PublishChartPublisherProfileDialog();
                        diag.ShowDialog(MainForm);
                    }// go to create a request to ask about permissions if user inactive or deleted
                    if (!PublishChartService.IsUserHavePublisherProfile)
                    {
                        return;
                    }
                }

                // go to open news analyst wall in the community
                string communityAnalystURL = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_PublisherProfile, "ar",PublishChartService.PublisherProfileNickName);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(communityAnalystURL);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// opens my account on the director website.
        /// internally used only.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_MyAccount_Activate(object sender, EventArgs e)
        {
            // check if the user is subscribed to link publisher in COMMUNITY
            if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.AppMenu_LinkPublisherInCommunity,
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.AppMenu_LinkPublisherInCommunity, MainForm, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
               TcTextTranslation.ArabizingFormText("No internet connection", 0),
               "",
               TcTextTranslation.ArabizingFormText("You can't perform this action until you connect to the internet,\r\nPlease check your connection.", 6)),
               MainForm);
                return;
            }

            PublishChartPublisherProfileDialog diag = new PublishChartPublisherProfileDialog();
            diag.ShowDialog(MainForm);
        }
        /// <summary>
        /// method used to apply the application font to be small in all the application.
        /// </summary>
        /// <param name="sender">represents the sender of this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_ApplicationFont_Small_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SettingsMenuOption_SmallFont, "", "");
            try
            {
                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.SMALL;
                // Apply runs before the write so that isFontPropertiesChanged still reads the old
                // size from storage and refreshes fonts.
                ApplyApplicationProperties();
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used to apply the application font to be normal in all the application.
        /// </summary>
        /// <param name="sender">represents the sender of this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_ApplicationFont_Normal_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SettingsMenuOption_NormalFont, "", "");

            try
            {
                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.NORMAL;
                // Apply runs before the write so that the stored size still differs and a font
                // refresh is triggered.
                ApplyApplicationProperties();
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used to apply the application font to be large in all the application.
        /// </summary>
        /// <param name="sender">represents the sender of this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_ApplicationFont_Large_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SettingsMenuOption_LargeFont, "", "");
            try
            {
                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.LARGE;
                // Apply runs before the write so that the stored size still differs and a font
                // refresh is triggered.
                ApplyApplicationProperties();
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used to apply the application font to be xlarge in all the application.
        /// </summary>
        /// <param name="sender">represents the sender of this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_ApplicationFont_Xlarge_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SettingsMenuOption_XLargeFont, "", "");
            try
            {
                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.XLARGE;
                // Apply runs before the write so that the stored size still differs and a font
                // refresh is triggered.
                ApplyApplicationProperties();
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used to apply the application font to be xxlarge in all the application.
        /// </summary>
        /// <param name="sender">represents the sender of this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_ApplicationFont_XXLarge_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.SettingsMenuOption_XXLargeFont, "", "");
            try
            {
                ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize = clsFontController.FontSizeType.XXLARGE;
                // Apply runs before the write so that the stored size still differs and a font
                // refresh is triggered.
                ApplyApplicationProperties();
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used for showing the current subscription dialog to the user.
        /// </summary>
        /// <param name="sender">used to get the sender of this event</param>
        /// <param name="e">used to get the event arguments</param>
        public static void MBI_ViewCurrentSubscriptions(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_ViewCurrentSubscriptions_Click, "", "");
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_UserSubscriptions, 
                    out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_UserSubscriptions, MainForm, unAuthorizedFeatureReason);
                    return;
                }

                var viewCurrentSubscriptionDialog = new CurrentSubscriptionsDialog();
                _ = viewCurrentSubscriptionDialog.ShowDialog(MainForm);
            }
            catch (Exception ex)
            {
                if (GlobalFlags.IsMac == false)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// opens the user points internet page.
        /// internally used only.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_UserPoints_Activate(object sender, EventArgs e)
        {
            // check if user authorized to view the claiming reward in director website.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_UserPoints,
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_UserPoints, MainForm, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_UserPoints_Click, "", "");
            OpenLinkInBrowserService.Instance.OpenWebsiteLink(AppConfiguration.GetInstance.Links.WebsiteAccountRewardURL);
        }

        /// <summary>
        /// opens the user points internet page.
        /// internally used only.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_RenewSubscription_Activate(object sender, EventArgs e)
        {
            // check if user authorized to renew his subscription by redirect him to the suitable page in the director website.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_RenewSubscription,
               out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_RenewSubscription, MainForm, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_RenewSubscription_Click, "", "");
            OpenLinkInBrowserService.Instance.OpenWebsiteLink(AppConfiguration.GetInstance.Links.Link_Subscribe);
        }

        /// <summary>
        /// contacts the technical support of the website.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_TechnicalSupport_Activate(object sender, EventArgs e)
        {
            // no need to check if he is authorized to contact technical support as anyone can contact us.
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_TechnicalSupport_Click, "", "");

            TechnicalSupportDialog diag = new TechnicalSupportDialog();
            // The email dialog opens only after the support dialog returns OK.
            if (diag.ShowDialog(MainForm) != DialogResult.OK)
            {
                return;
            }
            var emailDialog = new SendEmailToTechnicalSupportDialog();
            _ = emailDialog.ShowDialog(MainForm);
        }

        /// <summary>
        /// stops the record screen dialog.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_RecordStop_Activate(object sender, EventArgs e)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_RecordStop, out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_RecordStop, MainForm, unAuthorizedFeatureReason);
                return;
            }

            // Does nothing when no recording dialog was ever created.
            if (recordScreenDialog != null)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.RecordScreen_RecordStop, "", "");
                recordScreenDialog.StopRecording(sender, e);
            }
        }

        /// <summary>
        /// quickly checks whether the ffmepg dlls are available or not
        /// </summary>
        /// <returns>false or true.</returns>
        private static bool CheckFFmpegAvailable()
        {
            // check if the dlls are available
            if (AppUtils.AreVideoRecording_Dlls_Exist() == true && TickerChartMedia.Wrapper.Loader.Load(FilesPaths.PATH_VideoRecording_Dlls) == true)
            {
                // video dlls are available
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.RecordScreen_SelectWindowToStart, "", "");
                if (new GetRecorderDllsDialog().ShowDialog(MainForm) != DialogResult.OK)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// represents the event handler used when the record started successfully.
        /// </summary>
        public static event RecordStartedEventHandler RecordingStarted
        {
            add
            {
                RecordStartedEventHandler recordStartedEventHandler;
                // Lock-free add: take the current handler list, build a combined copy, and swap it
                // in with CompareExchange only if the field still holds the list that was read. If
                // another thread changed the field in between, the loop retries with the newer
                // list, so no subscription is lost.
                RecordStartedEventHandler recordStartedEventHandler2 = recordingStartedHandler;
                do
                {
                    recordStartedEventHandler = recordStartedEventHandler2;
                    RecordStartedEventHandler value2 = (RecordStartedEventHandler)Delegate.Combine(recordStartedEventHandler, value);
                    recordStartedEventHandler2 = Interlocked.CompareExchange(ref recordingStartedHandler, value2, recordStartedEventHandler);
                }
                while ((object)recordStartedEventHandler2 != recordStartedEventHandler);
            }
            remove
            {
                // Lock-free remove, using the same compare-and-retry pattern as add.
                // Delegate.Remove returns null once the last handler is gone, which leaves the
                // field null.
                RecordStartedEventHandler recordStartedEventHandler;
                RecordStartedEventHandler recordStartedEventHandler2 = recordingStartedHandler;
                do
                {
                    recordStartedEventHandler = recordStartedEventHandler2;
                    RecordStartedEventHandler value2 = (RecordStartedEventHandler)Delegate.Remove(recordStartedEventHandler, value);
                    recordStartedEventHandler2 = Interlocked.CompareExchange(ref recordingStartedHandler, value2, recordStartedEventHandler);
                }
                while ((object)recordStartedEventHandler2 != recordStartedEventHandler);
            }
        }

        /// <summary>
        /// represents the event handler that is used when the record and all its thread finished.
        /// </summary>
        public static event EventHandler RecordingFinished
        {
            add
            {
                // Same compare-and-retry subscription pattern as RecordingStarted, applied to the
                // finished handler list.
                EventHandler eventHandler;
                EventHandler eventHandler2 = recordingFinishedHandler;
                do
                {
                    eventHandler = eventHandler2;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler, value);
                    eventHandler2 = Interlocked.CompareExchange(ref recordingFinishedHandler, value2, eventHandler);
                }
                while ((object)eventHandler2 != eventHandler);
            }
            remove
            {
                // Lock-free removal from the finished handler list; the loop repeats until no
                // other thread has changed the field.
                EventHandler eventHandler;
                EventHandler eventHandler2 = recordingFinishedHandler;
                do
                {
                    eventHandler = eventHandler2;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler, value);
                    eventHandler2 = Interlocked.CompareExchange(ref recordingFinishedHandler, value2, eventHandler);
                }
                while ((object)eventHandler2 != eventHandler);
            }
        }

        /// <summary>
        /// represents the event handler used to set the progress status
        /// </summary>
        public static event RecordingEventHandler Recording
        {
            add
            {
                // Same compare-and-retry subscription pattern, applied to the progress handler
                // list.
                RecordingEventHandler recordingEventHandler;
                RecordingEventHandler recordingEventHandler2 = recordingHandler;
                do
                {
                    recordingEventHandler = recordingEventHandler2;
                    RecordingEventHandler value2 = (RecordingEventHandler)Delegate.Combine(recordingEventHandler, value);
                    recordingEventHandler2 = Interlocked.CompareExchange(ref recordingHandler, value2, recordingEventHandler);
                }
                while ((object)recordingEventHandler2 != recordingEventHandler);
            }
            remove
            {
                // Lock-free removal from the progress handler list; the loop repeats until no
                // other thread has changed the field.
                RecordingEventHandler recordingEventHandler;
                RecordingEventHandler recordingEventHandler2 = recordingHandler;
                do
                {
                    recordingEventHandler = recordingEventHandler2;
                    RecordingEventHandler value2 = (RecordingEventHandler)Delegate.Remove(recordingEventHandler, value);
                    recordingEventHandler2 = Interlocked.CompareExchange(ref recordingHandler, value2, recordingEventHandler);
                }
                while ((object)recordingEventHandler2 != recordingEventHandler);
            }
        }

        /// <summary>
        /// gets a value indicating whether the record screen is running or not
        /// </summary>
        public static bool IsRecording
        {
            get
            {
                return isRecording;
            }

            private set
            {
                isRecording = value;
            }
        }

        /// <summary>
        /// gets whether the current user invoked the main menu and entered the si mod or not
        /// </summary>
        public static bool IsSuperUser 
        { 
            get
            {
                return isSuperUser;
            }

            set
            {
                isSuperUser = value;
            }
        }

        /// <summary>
        /// Get record dialog and start recording specific window
        /// </summary>
        /// <param name="content"></param>
        /// <param name="recorderWindowOwner"></param>
        /// <param name="dc"></param>
        public static void RecordSpecificWindow(TCDockContent content, Form recorderWindowOwner = null, DockPanel dc = null)
        {
            // no need to check for si charts as it's windows specific. don't have to check whether the user has permission to record or not
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_RecordStart, out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_RecordStart, MainForm, unAuthorizedFeatureReason);
                return;
            }

            // check if platform is not windows
            if (GlobalFlags.IsMac)
            {
                return;
            }

            // May show a download dialog; recording continues only if the dlls were already
            // present or the user confirmed with OK.
            if (!CheckFFmpegAvailable())
            {
                return;
            }

            if (IsRecording)
            {
                return;
            }

            // If the recording viewer is already open, it is restored and focused instead of
            // starting a recording.
            if (ShowRecordingDialog.IsInstanceRunning)
            {
                ShowRecordingDialog.Instance.Show();
                ShowRecordingDialog.Instance.WindowState = FormWindowState.Normal;
                ShowRecordingDialog.Instance.BringToFront();
                return;
            }

            DockPanel dockPanel;
            dockPanel = MainForm_DockPanel;

            // Quant always takes the active dock panel of the backtesting dialog, overriding
            // MainForm_DockPanel.
            if (GlobalFlags.IsQuant)
            {
                dockPanel = StrategyBackTestingDialog.Instance.GetActiveDockPanel();
            }

            // A null owner falls back to MainForm; a null dock panel falls back to the panel
            // chosen above.
            Form recordWindowOwnerForm = recorderWindowOwner;
            if (recorderWindowOwner == null)
            {
                recordWindowOwnerForm = MainForm;
            }

            DockPanel dockPanelForScreen = dc;
            if (dc == null)
            {
                dockPanelForScreen = dockPanel;
            }

            recordScreenDialog = new RecordScreenDialog(recordWindowOwnerForm, dockPanelForScreen);
            // IsRecording is set before the outside handlers run, so subscribers and any
            // re-entrant RecordSpecificWindow call already see a running recording.
            recordScreenDialog.RecordingStarted += delegate (object o, RecordStartedEventArgs args)
            {
                // While this is true, RecordSpecificWindow and MBI_RecordScreen_Activate return
                // early, which blocks a second recording.
                IsRecording = true;
                if (recordingStartedHandler != null)
                {
                    recordingStartedHandler(o, args);
                }

                // A specific screen is brought to the front only after recording has started, so
                // that screen is what gets captured.
                if (content != null)
                {
                    content.BringToFront();
                }
            };

            // IsRecording is cleared here, not in MBI_RecordStop_Activate, so the flag stays true
            // until the dialog reports that the recording has finished.
            recordScreenDialog.RecordingFinished += delegate (object o, EventArgs args)
            {
                IsRecording = false;
                if (recordingFinishedHandler != null)
                {
                    recordingFinishedHandler(o, args);
                }
            };

            recordScreenDialog.Recording += delegate (object o, RecordingEventArgs args)
            {
                if (recordingHandler != null)
                {
                    recordingHandler(o, args);
                }
            };

            // With a given screen, the dialog stays invisible (opacity 0) and recording of that
            // screen starts at once. The method returns without ShowDialog, so no window picker is
            // shown.
            if (content != null)
            {
                recordScreenDialog.Opacity = 0;
                recordScreenDialog.StartRecodingWindow(content);
                return;
            }

            // With no screen given, the dialog is shown modally and the user picks the window to
            // record.
            recordScreenDialog.ShowDialog(recordWindowOwnerForm);
        }

        /// <summary>
        /// starts the recording screen dialog.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_RecordScreen_Activate(object sender, EventArgs e)
        {
            try
            {
                // no need to check if a user is si or not as this method handled windows forms specifically nor whether the user is authorized or not.
                ServerLogger.Instance.LogAction(ServerLogMessageType.RecordScreen_SelectWindowToStart, "", "");

                if (GlobalFlags.IsMac)
                {
                    return;
                }

                if (IsRecording)
                {
                    return;
                }

                RecordSpecificWindow(null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// starts the view library dialog.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_VideoLibrary_Activate(object sender, EventArgs e)
        {
            try
            {
                // check if the user has permission to record a video.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_VideoRecordings, out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_VideoRecordings, MainForm, unAuthorizedFeatureReason);
                    return;
                }

                // check if ffmpeg is available
                if (!CheckFFmpegAvailable())
                {
                    return;
                }

                ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_ViewMyVideoRecording_CLick, "", "");

                if (GlobalFlags.IsMac)
                {
                    return;
                }

                ViewLibraryDialog diag = new ViewLibraryDialog(null);
                _ = diag.ShowDialog(MainForm);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// opens the application settings dialog.
        /// </summary>
        /// <param name="settingTab">represents the settings tab to be opened when the dialog is shown.</param>
        public static void OpenApplicationSettingsDialog(ApplicationSettingsTab settingTab)
        {
            // Keeps a reference to the live properties; the dialog edits a clone, so cancelling
            // leaves the running settings untouched.
            clsApplicationProperties previousApplicationProperties = ApplicationStateService.Instance.ApplicationProperties;

            ApplicationPropertiesDialog appSettingsDialog = new ApplicationPropertiesDialog((clsApplicationProperties)clsPropertiesReadWrite.CloneProperties(previousApplicationProperties));
            appSettingsDialog.SelectedTab = settingTab;

            if (appSettingsDialog.ShowDialog(MainForm) != DialogResult.OK)
            {
                return;
            }

            // When the edited clone equals the live properties, nothing is applied or written.
            if (clsPropertiesReadWrite.IsEqualXML(previousApplicationProperties, appSettingsDialog.Properties))
            {
                return;
            }

            // Any change to proxy use, host, port, username or password makes the HTTP client pick
            // up the new proxy once the properties are replaced.
            bool isProxyChanged =
            ApplicationStateService.Instance.ApplicationProperties.InternetSettings.IUseProxy != appSettingsDialog.Properties.InternetSettings.IUseProxy ||
            ApplicationStateService.Instance.ApplicationProperties.InternetSettings.ProxyName != appSettingsDialog.Properties.InternetSettings.ProxyName ||
            ApplicationStateService.Instance.ApplicationProperties.InternetSettings.ProxyPort != appSettingsDialog.Properties.InternetSettings.ProxyPort ||
            ApplicationStateService.Instance.ApplicationProperties.InternetSettings.Username != appSettingsDialog.Properties.InternetSettings.Username ||
            ApplicationStateService.Instance.ApplicationProperties.InternetSettings.Password != appSettingsDialog.Properties.InternetSettings.Password;

            // Order matters: the properties are replaced, then applied, then written.
            // ApplyApplicationProperties compares against the stored copy to detect font changes,
            // so writing first would hide the change.
            ApplicationStateService.Instance.ApplicationProperties = appSettingsDialog.Properties;
            if (isProxyChanged)
            {
                RestSharpService.Instance.HandleProxySettingsChanged();
            }
            ApplyApplicationProperties();
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
        }

        /// <summary>
        /// show the application settings on the recorder tab.
        /// </summary>
        /// <param name="sender">gets the sender to this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_VideoSettings_Activate(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_RecordSettings_CLick, "", "");

                // video recorder window needs ffmpeg dlls
                if (GlobalFlags.IsMac)
                {
                    return;
                }

                OpenApplicationSettingsDialog(ApplicationSettingsTab.RecorderSettings);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// resets the application styling and restarts all the opened screens.
        /// </summary>
        /// <param name="afterLogin">indicates whether the restarting is after login or not</param>
        public static void RestartAllOpenedScreens(bool afterLogin = false)
        {
            try
            {
                if (GlobalFlags.IsTrendPlus)
                {
                    ChartCenterScreen.Instance.ReFillMarkets();
                    ChartCenterScreen.Instance.ResetCharts(afterLogin);
                    ChartCenterScreen.Instance.RerefreshToolbars();
                }
                else if (GlobalFlags.IsQuant)
                {
                    StrategyBackTestingDialog.Instance.RestartAllOpenedScreens();
                }
                else
                {
                    MDI.Instance.RestartAllOpenedScreens(afterLogin);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// disconnects user form the server and redirect him to login form.
        /// internally used.
        /// </summary>
        /// <param name="sender">gets the sender to this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_ConnectDisconnect_Activate(object sender, EventArgs e)
        {
            try
            {
                // CanDisconnect false shows a warning and leaves the connection as it is.
                if (LoginService.Instance.CanDisconnect == false)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                   TcTextTranslation.ArabizingFormText("Warning !!", 0),
                   "",
                   TcTextTranslation.ArabizingFormText("In Offline Mode,\r\nYou can not perform this action !!.", 15)),
                   MainForm);
                    return;
                }

                LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectRequestedByUser(true));
            }
            catch (Exception ex)
            {
                if (GlobalFlags.IsMac == false)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// connects user from the server and redirect him to login form.
        /// internally used.
        /// </summary>
        /// <param name="sender">gets the sender to this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void ReConnect_Activate(object sender, EventArgs e)
        {
            if (LoginService.Instance.CanDisconnect == false)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
               TcTextTranslation.ArabizingFormText("Warning !!", 0),
               "",
               TcTextTranslation.ArabizingFormText("In Offline Mode,\r\nYou can not perform this action !!.", 15)),
               MainForm);
                return;
            }
            LoginService.Instance.DisconnectWithShowLoginDialog(new DisconnectedByReconnectParams());
        }

        /// <summary>
        /// disconnects the user from the server and enters offline mode.
        /// internally used.
        /// </summary>
        /// <param name="sender">gets the sender to this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void OfflineMode_Activate(object sender, EventArgs e)
        {
            if (LoginService.Instance.CanDisconnect == false)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
               TcTextTranslation.ArabizingFormText("Warning !!", 0),
               "",
               TcTextTranslation.ArabizingFormText("You can not enter the offline mode now.", 15)),
               MainForm);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.OfflineMode, "", "");

            LoginService.Instance.Disconnect(DisconnectReason.OfflineMode);
            // The status bar is switched to offline only after the disconnect call returns.
            MainForm_StatusBar.OfflineModeStarted();
        }

        /// <summary>
        /// reconnect to the online mode.
        /// internally used.
        /// </summary>
        /// <param name="sender">gets the sender to this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void OnlineMode_Activate(object sender, EventArgs e)
        {
            LoginService.Instance.ShowLoginDialog(LoginProcess.Auto);
        }
        #endregion

        #region Open Recent WorkSpaces
        /// <summary>
        /// method used to disconnect giving a disconnect reason.
        /// </summary>
        public static void DisconnectFromDataStreamingServer()
        {
            try
            {
                StreamHubUpdate.LiveConnectionManager.Stop();
            }
            catch (Exception ex)
            {
                // log the error only in windows as ClosePagesUpdatesComm method causes freeze in unix in the gracefull close.
                if (GlobalFlags.IsMac == false)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// method called when the user clicked on a workspace to open it from "Open recent workspaces" menu item.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_OpenRecentWorkSpace_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpenRecentWorkSpaces_CLick, "", "");
            try
            {
                string tmpPath = "";
                if (sender is ApplicationMenuSubItem)
                {
                    tmpPath = Common.ConversionUtils.ToString(((ApplicationMenuSubItem)sender).Tag);
                }
                else if (sender is FlatMenuSubItem)
                {
                    tmpPath = Common.ConversionUtils.ToString(((FlatMenuSubItem)sender).Tag);
                }

                // Nothing happens for an empty path or for the workspace that is already open.
                if (string.IsNullOrEmpty(tmpPath) || WorkSpaceUtils.GetOriginalTarPath == tmpPath)
                {
                    return;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ManageWorkSpaces, 
                    out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_ManageWorkSpaces, MainForm, unAuthorizedFeatureReason);
                    return;
                }

                // user trying to open a recent workspace from the "Open recent workspaces" menu item
                WorkSpaceService.Manager.SaveCurrentWorkSpace();

                // handle saving workspace.tar and from my workspaces prompt 
                WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out bool showCancelResult);
                // The user cancelled the save prompt, so the current workspace stays open.
                if (showCancelResult)
                {
                    return;
                }

                // open the recent one
                WorkSpaceService.Manager.OpenTarWorkSpace(tmpPath, true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        ///  method used to assign properties of work space to menu item "Open Recent workspaces"
        /// </summary>
        public static void SetLastLoadedWorkSpaces()
        {
            try
            {
                MDI.Instance.MainMenu._MainMenuApplicationItem_ApplicationHeader.Items.Clear();

                // Iterates over a copy because missing files are removed from the live list inside
                // the loop. Removing from the list being enumerated would throw.
                foreach (string path in new ArrayList(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces))
                {
                    // Paths whose file no longer exists are dropped from the stored list and get
                    // no menu item.
                    if (File.Exists(path) == false)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces.Remove(path);
                    }
                    else if (GlobalFlags.LoginType != AppLoginType.NormalUser &&
                             path == WorkSpaceService.Manager.VISITOR_WORKSPACE_TAR_PATH)
                    {
                        // For any login type other than a normal user, the visitor workspace is
                        // never listed.
                        continue; // visitor can't open visitor workspace.
                    }
                    else
                    {
                        FileInfo fileInfo = new FileInfo(path);
                        ApplicationMenuHeaderFlatMenuSubItem mbi = new ApplicationMenuHeaderFlatMenuSubItem();
                        // Shows the file name without its extension; for example "Trading.tar" is
                        // shown as "Trading".
                        mbi.ItemText = fileInfo.Name.Replace(fileInfo.Extension, "");

                        if (string.Equals(path, WorkSpaceService.Manager.MY_WORKSPACE_TAR_PATH))
                        {
                            mbi.ItemText = TcTextTranslation.ArabizingFormText("My workspace", 9);
                        }
                        else if (string.Equals(path, WorkSpaceService.Manager.VISITOR_WORKSPACE_TAR_PATH))
                        {
                            mbi.ItemText = TcTextTranslation.ArabizingFormText("Visitor workspace", 7);
                        }
                        else if (string.Equals(WorkSpaceUtils.GetOriginalTarPath, path) == false)
                        {
                            mbi.CustomPurposeImage = new FenvoVo.CustomPurposeImage();
                            mbi.CustomPurposeImage.HighlightedImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent_MouseEnter;
                            mbi.CustomPurposeImage.InactiveImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent;
                            mbi.OnCustomPurposeImageClickEvent += new EventHandler(RemoveRecentWorkSpace);
                        }

                        // Every item except the workspace opened now is tagged with the workspaces
                        // feature, so the menu can gate it by authorization.
                        if (WorkSpaceUtils.GetOriginalTarPath != path)
                        {
                            mbi.FeatureType = FeatureType.AppMenu_ManageWorkSpaces;
                        }

                        // The Tag carries the full path that MBI_OpenRecentWorkSpace_Activate and
                        // RemoveRecentWorkSpace read back.
                        mbi.Tag = path;
                        mbi.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                        mbi.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                        mbi.TextFont = Main.CurrentTheme.NormalFont;
                        mbi.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace;
                        mbi.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace_MouseEnter;
                        mbi.Click += new EventHandler(MBI_OpenRecentWorkSpace_Activate);
                        MDI.Instance.MainMenu._MainMenuApplicationItem_ApplicationHeader.Items.Add(mbi);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used to update the workspace tar by removing it from the last loaded recent work spaces application properties list and updated the xml in the database.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get event arguments.</param>
        private static void RemoveRecentWorkSpace(object sender, EventArgs e)
        {
            try
            {
                string path = Common.ConversionUtils.ToString(((ApplicationMenuHeaderFlatMenuSubItem)sender).Tag);
                // Removal is skipped when the path is no longer listed. The menu is not rebuilt
                // here and the list is not written to storage.
                int index = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces.IndexOf(path);
                if (index != -1)
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces.Remove(path);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Pages and auto linked screens

        /// <summary>
        /// keeps the last loaded pages of the live or chartcenter application.
        /// </summary>
        public static void Maintain_LastLoadedPages()
        {
            // Quant keeps no page list, so nothing is maintained.
            if (GlobalFlags.IsQuant)
            {
                return;
            }

            if (GlobalFlags.IsTrendPlus)
            {
                ChartCenterScreen.Instance.Maintain_LastLoadedChartCenterPages("");
                return;
            }

            MDI.Instance.PageManager.Maintain_LastLoadedPages("");
        }

        /// <summary>
        /// closes all the opened screens.
        /// </summary>
        public static void CloseAll_OpenedScreens()
        {
            if (GlobalFlags.IsTrendPlus)
            {
                try
                {
                    // Iterates over a copy because closing a screen removes it from the panel
                    // contents. Only chart screens are closed in TrendPlus.
                    foreach (TCDockContent content in new ArrayList(ChartCenterScreen.Instance.DockPanel1.Contents))
                    {
                        if (content is ChartScreen)
                        {
                            content.DockHandler.Close();
                        }
                    }

                    // Clears the active chart so nothing points at a closed screen.
                    ChartCenterScreen.Instance.ActiveChartScreen = null;
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }

                return;
            }

            MDI.Instance.PageManager.CloseAll_OpenedScreens();
        }

        /// <summary>
        /// updates the screens auto linked with the caller screen on the main thread.
        /// </summary>
        /// <param name="parameters">the caller screen and the symbol.</param>
        public static void UpdateAutoLinkedScreen(object[] parameters)
        {
            try
            {
                if (GlobalFlags.IsQuant)
                {
                    return;
                }

                // parameters holds [0] the caller form and [1] the symbol; the symbol is converted
                // to a string.
                Form caller = (Form)parameters[0];
                string symbol = Common.ConversionUtils.ToString(parameters[1]);
                DelegateUpdateAutoLinkedScreen updateDelegate = new DelegateUpdateAutoLinkedScreen(OnUpdateAutoLinkedScreen);
                // Invoke runs the update on the UI thread that owns MainForm and blocks the
                // calling thread until it finishes. Exceptions from the update are caught inside
                // OnUpdateAutoLinkedScreen.
                MainForm.Invoke(updateDelegate, new object[] { caller, symbol });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// updates the trading dialogs and the screens that have the same auto link color as the caller.
        /// </summary>
        /// <param name="caller">the screen that changed its symbol.</param>
        /// <param name="symbol">the new symbol.</param>
        public static void OnUpdateAutoLinkedScreen(TCDockContent caller, string symbol)
        {
            try
            {
                // Screens that are closing, disposed or not yet shown are ignored, so no disposed
                // controls are touched.
                if (caller == null || !caller.IsHandleCreated || caller.IsDisposed)
                {
                    return;
                }

                // An unknown symbol is logged and stops the whole update, so neither the trading
                // dialogs nor the linked screens receive it.
                if (MarketsInfoService.Instance.GetCompanyInfo(symbol) == null)
                {
                    ServerLogger.Instance.LogErrorMessage(string.Format("Auto link skipped for screen {0}, unknown symbol {1}", caller.GetType(), symbol));
                    return;
                }

                // Open floating buy/sell dialogs follow the caller even when it has no link
                // colour; only the screen linking below depends on the colour.
                if (NordevioFloatingBuySellDialog.Instance != null)
                {
                    NordevioFloatingBuySellDialog.Instance.SetActiveWindow(caller);
                }

                if (TradeStationFloatingBuySellDialog.Instance != null)
                {
                    TradeStationFloatingBuySellDialog.Instance.SetActiveWindow(caller);
                }

                if (CYVIVELFloatingBuySellDialog.Instance != null)
                {
                    CYVIVELFloatingBuySellDialog.Instance.SetActiveWindow(caller);
                }

                if (TalsaTroFloatingBuySellDialog.Instance != null)
                {
                    TalsaTroFloatingBuySellDialog.Instance.SetActiveWindow(caller);
                }

                if (LorriLixFloatingBuySellDialog.Instance != null)
                {
                    LorriLixFloatingBuySellDialog.Instance.SetActiveWindow(caller);
                }

                if (caller.AutoLink == AutoLinkColor.None)
                {
                    return;
                }

                // Only screens in the caller's own dock panel are updated, and only those with the
                // same link colour as the caller.
                foreach (IDockContent dockContent in caller.DockPanel.Contents)
                {
                    // Hash codes are compared to skip the caller itself, so it does not update
                    // itself again.
                    if (dockContent is IScreen &&
                        dockContent.GetHashCode() != caller.GetHashCode() &&
                        ((TCDockContent)dockContent).AutoLink == caller.AutoLink)
                    {
                        ((IScreen)dockContent).UpdateAutoLinkScreen(symbol);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// opens the draft page of the live application.
        /// </summary>
        public static void OpenDraftPage()
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.LiveTrader_MainScreens))
            {
                MDI.Instance.PageManager.OpenDraftPage();
            }
        }

        /// <summary>
        /// saves the current page for a secured workspace.
        /// </summary>
        /// <param name="filePath">the path of the page file.</param>
        public static void SavePageForSecuredWorkSpace(string filePath)
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.LiveTrader_MainScreens))
            {
                MDI.Instance.PageManager.SavePageForSecuredWorkSpace(filePath);
            }
        }

        /// <summary>
        /// shows the what's new dialog once for each application version.
        /// </summary>
        public static void ShowWhatsNewGif()
        {
            string currentVersion = "";
            if (ApplicationStateService.Instance.ApplicationVersion.Contains("."))
            {
                currentVersion = ApplicationStateService.Instance.ApplicationVersion.Substring(0, ApplicationStateService.Instance.ApplicationVersion.LastIndexOf(".", StringComparison.InvariantCultureIgnoreCase));
            }

            string dontShowVersion = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.DontShowWhatsNewForThisVersion;
            // The stored "don't show" version is trimmed the same way, so both sides compare at
            // the same precision.
            if (dontShowVersion.Contains("."))
            {
                dontShowVersion = dontShowVersion.Substring(0, dontShowVersion.LastIndexOf(".", StringComparison.InvariantCultureIgnoreCase));
            }

            // Returns early when the user opted out for this version.
            if (currentVersion == dontShowVersion)
            {
                return;
            }

            string response = TcDataLoader.ShowWhatsNewGif();
            if (string.IsNullOrEmpty(response))
            {
                return;
            }

            // The response may carry text before the JSON object, so parsing starts at the first
            // "{". Without a brace, nothing is shown.
            int jsonStart = response.IndexOf('{');
            if (jsonStart < 0)
            {
                return;
            }

            Dictionary<string, string> fields = JSONPayload.createFromHandlingNonStringData(response.Substring(jsonStart)).GetFields();
            // A missing Width or Height stays 0 and is passed to the dialog as 0.
            int width = 0;
            int height = 0;
            if (fields.ContainsKey("Width"))
            {
                width = Common.ConversionUtils.ToInt(fields["Width"]);
            }

            if (fields.ContainsKey("Height"))
            {
                height = Common.ConversionUtils.ToInt(fields["Height"]);
            }

            new WhatsNewDialog(width, height).ShowDialog();
        }
        #endregion

        #region External components properties

        /// <summary>
        /// copies the chart global settings from the charting components into the application properties.
        /// </summary>
        public static void CollectPropertiesFromExternalComponents()
        {
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.DrawingsToolbarDefaultLocation = clsChartGlobaleProperties.QuickDrawingEditToolbarLocation;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowAreaToolbar = clsChartGlobaleProperties.ShowAreaToolbar;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowDrawingIconWithCursor = clsChartGlobaleProperties.ShowDrawingIconWithCursor;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowMyDrawingsButton = clsChartGlobaleProperties.ShowMyDrawingsButton;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowMyTradesButton = clsChartGlobaleProperties.ShowMyTradesButton;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPublishChartButton = clsChartGlobaleProperties.ShowPublishChartButton;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowQuickDrawingsEditToolbar = clsChartGlobaleProperties.ShowQuickDrawingsEditToolbar;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.IntervalRepeat = clsChartGlobaleProperties.IntervalRepeat;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.DefaultInterval = clsChartGlobaleProperties.DefaultInterval;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.DefaultPeriod = clsChartGlobaleProperties.DefaultPeriod;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.NumberOfDigitsInChart = clsChartGlobaleProperties.NumberOfDigitsInChart;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ChartFavouriteIndicatorsXML = ChartIndicatorsService.Instance.GetFavoriteIndicatorsXml();
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.UseValueOfSharesInCalculatingVolume = clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign = clsChartGlobaleProperties.ShowPlusSign;
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.AdjustData = clsChartGlobaleProperties.AdjustData;
        }

        /// <summary>
        /// passes the chart global settings of the application properties to the charting components.
        /// </summary>
        public static void InitPropertiesInExternalComponents()
        {
            clsChartGlobaleProperties.QuickDrawingEditToolbarLocation = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.DrawingsToolbarDefaultLocation;
            clsChartGlobaleProperties.ShowQuickDrawingsEditToolbar = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowQuickDrawingsEditToolbar;
            clsChartGlobaleProperties.ShowAreaToolbar = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowAreaToolbar;
            clsChartGlobaleProperties.ShowDrawingIconWithCursor = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowDrawingIconWithCursor;
            clsChartGlobaleProperties.ShowMyDrawingsButton = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowMyDrawingsButton;
            clsChartGlobaleProperties.ShowMyTradesButton = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowMyTradesButton;
            clsChartGlobaleProperties.ShowPublishChartButton = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPublishChartButton;
            clsChartGlobaleProperties.DefaultInterval = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.DefaultInterval;
            clsChartGlobaleProperties.DefaultPeriod = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.DefaultPeriod;
            clsChartGlobaleProperties.IntervalRepeat = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.IntervalRepeat;
            clsChartGlobaleProperties.NumberOfDigitsInChart = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.NumberOfDigitsInChart;
            clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.UseValueOfSharesInCalculatingVolume;
            clsChartGlobaleProperties.ShowPlusSign = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign;
            clsChartGlobaleProperties.PreserveZoom = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.PreserveZoom;
            clsChartGlobaleProperties.AdjustData = ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.AdjustData;
        }
        #endregion

        #region Initial settings tracking

        /// <summary>
        /// logs the initial settings of the user's application and machine.
        /// </summary>
        public static void TrackInitialSettings()
        {
            if (OsUtils.IsAdminstratorUser())
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_AdministratorUser, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_StandardUser, "", "");
            }

            if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility == ToolbarVisibleState.AlwaysShown)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_AutoHideToolbarAlwaysShown, "", "");
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility == ToolbarVisibleState.AutoHide)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_AutoHideToolbarAutoHide, "", "");
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility == ToolbarVisibleState.AlwaysHidden)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_AutoHideToolbarAlwaysHidden, "", "");
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.TickerTape))
            {
                if (MDI.Instance.ToolBarManager.GetHolder(MDI.Instance.CustomTickerTape).Shown)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_TickerTapeShown, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_TickerTapeHidden, "", "");
                }
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.AnnouncementsTape))
            {
                if (MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl).Shown)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_AnnouncementsTapeShown, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_AnnouncementsTapeHidden, "", "");
                }
            }

            if (ApplicationStateService.Instance.ApplicationProperties.InternetSettings.IUseProxy)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ProxyEnabled, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ProxyDisabled, "", "");
            }

            if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme == ApplicationTheme.Classic)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ClassicTheme, "", "");
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme == ApplicationTheme.DarkTheme)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_DarkTheme, "", "");
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme == ApplicationTheme.LightBlueTheme)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_BlueTheme, "", "");
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme == ApplicationTheme.LightTheme)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_LightTheme, "", "");
            }

            clsFontController.FontSizeType fontSize = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize;
            ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_FontSize, fontSize.ToString(), "");

            if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 0)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_DefaultFont, "", "");
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 1)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_BoldFont, "", "");
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 2)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_CustomFont, "", "");
            }

            if (GlobalFlags.IsArabic)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ArabicLanguage, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_EnglishLanguage, "", "");
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ShowZenraNixUpdatesControls))
            {
                if (ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ZenraNixUpdateEnabled, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ZenraNixUpdateDisabled, "", "");
                }

                if (ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ZenraNixOnDemandEnabled, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ZenraNixOnDemandDisabled, "", "");
                }
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch_CustomFilters))
            {
                int customFiltersCount = MarketWatchFilterService.Instance.NotSecuredCustomFilters().Count;
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_CustomFiltersCount, Common.ConversionUtils.ToString(customFiltersCount) ?? "", "");
            }

            int watchlistsCount = WatchlistsService.Instance.GetUserWatchlists(true).Length;
            ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_WatchlistsCount, Common.ConversionUtils.ToString(watchlistsCount) ?? "", "");

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.CustomColumns))
            {
                int customColumnsCount = CustomColumnService.Instance.GetAllAvailableCustomColumns(CustomColumnsIncludedType.NonSecuredCustomColumns).Length;
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_CustomColumnsCount, Common.ConversionUtils.ToString(customColumnsCount) ?? "", "");
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch_SecuredFilters))
            {
                int encryptedFiltersCount = MarketWatchFilterService.Instance.EncryptedFiltersCount();
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_EncryptedFiltersCount, Common.ConversionUtils.ToString(encryptedFiltersCount) ?? "", "");
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_OperatingSystem, OsUtils.GetOSFriendlyName(), "");
            ServerLogger.Instance.LogAction(ServerLogMessageType.ApplicationStarted, "", "");

            bool hasChartSignature = !string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat);
            ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ChartSignatureUsed, hasChartSignature.ToString(), "");

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ConditionalFormatting))
            {
                int conditionalFormatsCount = ConditionalFormattingService.Instance.GetAllConditionalFormatKeys().Count;
                // The count is passed through MathUtils.RoundValue with 10, so the logged value is
                // a rounded bucket rather than the exact count.
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ConditionalFormatsCount, MathUtils.RoundValue(conditionalFormatsCount, 10).ToString(), "");
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalStrategies))
            {
                List<TechnicalStrategyInfo> strategies = TechnicalStrategyService.Instance.GetAllTechnicalStrategies(TechnicalStrategyiesIncludedType.AllStrategies);
                // A null strategy list counts as 0.
                int strategiesCount = strategies == null ? 0 : strategies.Count;
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_TechnicalStrategiesCount, MathUtils.RoundValue(strategiesCount, 10).ToString(), "");
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch_InstantDetailedQuote))
            {
                if (ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.IsToolTipEnabled)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_InstantDetailedQuoteToolTipEnabled, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_InstantDetailedQuoteToolTipDisabled, "", "");
                }
            }

            int formulasCount = 0;
            if (ZenraNixFormulasOperation.Instance != null && ZenraNixFormulasOperation.Instance.Formulas != null)
            {
                formulasCount = ZenraNixFormulasOperation.Instance.Formulas.Count;
            }

            int securedFormulasCount = 0;
            if (ZenraNixFormulasOperation.Instance != null && ZenraNixFormulasOperation.Instance.SecuredFormulas != null)
            {
                securedFormulasCount = ZenraNixFormulasOperation.Instance.SecuredFormulas.Count;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ZenraNixFormulasCount, Common.ConversionUtils.ToString(MathUtils.RoundValue(formulasCount, 10)), "");
            ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_SecuredZenraNixFormulasCount, Common.ConversionUtils.ToString(MathUtils.RoundValue(securedFormulasCount, 10)), "");

            LogDotNetVersion();
            LogDotNetCoreVersion();

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.WebViewBrowser))
            {
                if (!OsUtils.IsWebViewInstalled)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_WebViewNotInstalled, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_WebViewInstalled, "", "");
                }
            }

            if (OsUtils.Is_Windows8_OrLater())
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_Windows8OrLater, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_OlderThanWindows8, "", "");
            }

            // Logged as available when either condition holds.
            if (AppUtils.AreVideoRecording_Dlls_Exist() || !TickerChartMedia.Wrapper.Loader.Load(FilesPaths.PATH_VideoRecording_Dlls))
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_VideoRecordingDllsAvailable, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_VideoRecordingDllsNotAvailable, "", "");
            }

            try
            {
                Screen screen = Screen.FromControl(MainForm);
                float scalingFactor = Common.Win32Functions.Helpers.GetScreenScalingFactor(screen);
                // Resolution is scaled by the display factor; for example a 1920×1080 bound at
                // 1.25 is logged as 2400×1350.
                int screenWidth = (int)(screen.Bounds.Width * scalingFactor);
                int screenHeight = (int)(screen.Bounds.Height * scalingFactor);

                if (!GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_TouchEnabled, Common.Win32Functions.Helpers.IsTouchEnabled().ToString(), "");
                    ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ScreenScalingFactor, Common.ConversionUtils.ToString(Markets.MarketRoundingManagementService.Instance.RoundAccordingToMarket(null, scalingFactor, 2)), "");
                }

                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ScreenResolution, Common.ConversionUtils.ToString(screenWidth), Common.ConversionUtils.ToString(screenHeight));
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_ScreensCount, Common.ConversionUtils.ToString(Screen.AllScreens.Length), "");
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_CorruptedFilesCount, Common.ConversionUtils.ToString(CountCorruptedFiles()), "");

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
                {
                    BrokersController.LogCurrentBroker();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            if (GlobalFlags.IsQuant)
            {
                int userStrategiesCount = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.UserStrategiesCount;
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_UserStrategiesCount, Common.ConversionUtils.ToString(userStrategiesCount), "");

                int userAlertsCount = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.UserAlertsCount;
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_UserAlertsCount, Common.ConversionUtils.ToString(userAlertsCount), "");

                int strategiesWatchlistsCount = cls_StrategiesWatchlistOperation.Instance.GetAllAvailableWatchlists().Count;
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_StrategiesWatchlistsCount, Common.ConversionUtils.ToString(strategiesWatchlistsCount), "");

                int watchedStrategiesCount = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.WatchedStrategiesCount;
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_WatchedStrategiesCount, Common.ConversionUtils.ToString(watchedStrategiesCount), "");

                // Logged as 1 when the setting differs from its default and 0 otherwise; the
                // comparison is ordinal on strings.
                bool isInitialCapitalChanged = !string.Equals(ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital, clsApplicationProperties_StrategyBackTesting.DefaultInitialCapital);
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_InitialCapitalChanged, Common.ConversionUtils.ToString(Common.ConversionUtils.ToInt(isInitialCapitalChanged)), "");

                bool isCommissionChanged = !string.Equals(ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.Commission, clsApplicationProperties_StrategyBackTesting.DefaultCommission);
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_CommissionChanged, Common.ConversionUtils.ToString(Common.ConversionUtils.ToInt(isCommissionChanged)), "");
            }
        }

        /// <summary>
        /// counts the files marked as corrupted.
        /// </summary>
        /// <returns>the number of corrupted files.</returns>
        private static int CountCorruptedFiles()
        {
            try
            {
                DirectoryInfo corruptedFilesDirectory = new DirectoryInfo(FilesPaths.PATH_MarkAsCorruptedFiles);
                if (!corruptedFilesDirectory.Exists)
                {
                    return 0;
                }

                // Counts only files directly in the folder, not files in subfolders. A missing
                // folder or any error gives 0.
                return corruptedFilesDirectory.GetFiles().Length;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return 0;
        }

        /// <summary>
        /// logs the installed .net framework version.
        /// </summary>
        private static void LogDotNetVersion()
        {
            try
            {
                string version = OsUtils.GetDotNetVersion();
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_DotNetVersion, version, "");
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// logs the installed .net core version.
        /// </summary>
        private static void LogDotNetCoreVersion()
        {
            try
            {
                string version = OsUtils.GetDotNetCoreVersion();
                // An empty or null version is logged as "Not installed".
                ServerLogger.Instance.LogAction(ServerLogMessageType.InitialSettings_DotNetCoreVersion, !string.IsNullOrEmpty(version) ? version : "Not installed", "");
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region ApplicationSettings and ApplyApplicationProperties

        /// <summary>
        /// refresh the application components according to the new settings.
        /// </summary>
        public static void ApplyApplicationProperties()
        {
            try
            {
                clsFontController.Instance().FontSize = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize;

                if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 0)
                {
                    clsFontController.Instance().DefaultSettings();
                }
                else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 1)
                {
                    clsFontController.Instance().BoldSettings();
                }
                else if (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontType == 2)
                {
                    string CurrentFontFamily;
                    System.Drawing.FontStyle CurrentFontStyle;
                    int CurrentFontAdjustment;

                    CurrentFontFamily = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontFamily;
                    CurrentFontStyle = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontStyle;
                    CurrentFontAdjustment = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontAdjustment;

                    clsFontController.Instance().CustomSettings(CurrentFontFamily, CurrentFontStyle, CurrentFontAdjustment);
                }

                // note: not opened windows ins't be effected
                foreach (CustomGrid tmpGrid in CustomGrid.Grids())
                {
                    // Grids that opt out of the global settings keep their own gridline and
                    // selection colours.
                    if (tmpGrid.FollowGlobalSettings) // to not edit custom watchlist style
                    {
                        tmpGrid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                        tmpGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                        tmpGrid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                        tmpGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                        tmpGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                        tmpGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                        tmpGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                        tmpGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
                        tmpGrid.Refresh();
                    }
                }

                // Set summary for status bar
                foreach (CompanySummaryBarControl sum in CompanySummaryBarControl.SummaryBars())
                {
                    sum.RecalculateItemsWidth();
                }

                // Compares the properties saved in storage with the live ones. This detects a font
                // change only while the new values have not yet been written.
                if (isFontPropertiesChanged(clsPropertiesReadWrite.ReadApplicationProperties(), ApplicationStateService.Instance.ApplicationProperties))
                {
                    // apply font properties to all windows
                    clsFontController.Instance().ApplyFontSettings();
                    RedrawApplicationAndRecomputeToolbarAndMenuSizes();

                    //// resize grids
                    foreach (CustomGrid tmpGrid in CustomGrid.Grids())
                    {
                        try
                        {
                            // Grids with their own style are not resized either.
                            if (tmpGrid.FollowGlobalSettings == false)
                            {
                                continue;
                            }

                            tmpGrid.RecalculateRowHeight();
                            // A market watch grid inside a container also passes its new row
                            // height to the screen and recalculates column widths.
                            if (tmpGrid.Parent is CustomGridContainerControl)
                            {
                                CustomGridContainerControl contGrid = ((CustomGridContainerControl)tmpGrid.Parent);
                                if (contGrid.ParentForm is MarketWatchScreen)
                                {
                                    ((MarketWatchScreen)contGrid.ParentForm).RowHeight = tmpGrid.DefaultRow.Height;
                                    ((MarketWatchScreen)contGrid.ParentForm).RecalculateColWidth();
                                }
                            }

                            // shareholders screen in custom grid container
                            if (tmpGrid.FindForm() is ShareHoldersScreen &&
                                tmpGrid.Parent.Parent.Parent is ShareHoldersLeftContentControl)
                            {
                                ((ShareHoldersLeftContentControl)tmpGrid.Parent.Parent.Parent).UpdateGridHeight(tmpGrid);
                            }
                            if (tmpGrid.FindForm() is CompanyStrategyReportsScreen)
                            {
                                ((CompanyStrategyReportsScreen)tmpGrid.Parent.Parent.Parent).UpdateGridHeight(tmpGrid);
                            }
                            tmpGrid.Refresh();
                        }
                        catch (Exception ex)
                        {
                            ServerLogger.Instance.LogError(ex);
                        }
                    }
                }

                MDI.Instance.MarketSummaryPropertiesChanged();
                MainForm_StatusBar.NeedToRefreshVisibleItems();

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.TickerTape))
                {
                    MDI.Instance.CustomTickerTape.Properties = ApplicationStateService.Instance.ApplicationProperties.TickerTapeProperties;
                }

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.AnnouncementsTape))
                {
                    MDI.Instance._AnnouncementsTapeControl.Properties = ApplicationStateService.Instance.ApplicationProperties.AnnouncementsTapeProperties;
                }
                
                // refresh the docks of the live and chartcenter if it's actual window, update the window titles
                IEnumerator<IDockContent> iEnum;
                // In live mode, floating screens refresh their host window as well
                // (Parent.Parent), so the frame redraws with the new fonts and colours.
                if (GlobalFlags.IsLive)
                {
                    iEnum = MainForm_DockPanel.Contents.GetEnumerator();
                    while (iEnum.MoveNext())
                    {
                        TCDockContent content = (TCDockContent)iEnum.Current;
                        content.UpdateWindowTitle();

                        if (content.GetType() == typeof(ChartLiveScreen))
                        {
                            ((ChartLiveScreen)content).Data_UltraChart.ApplyChartColors();
                        }

                        if (content.IsFloat)
                        {
                            content.Refresh();
                            content.Parent.Parent.Refresh();
                        }
                    }
                }
                else if (GlobalFlags.IsQuant)
                {
                    // Quant has several dock panels, and every one of them is walked.
                    foreach (DockPanel dockPanel in StrategyBackTestingDialog.Instance.DockPanels)
                    {
                        iEnum = dockPanel.Contents.GetEnumerator();
                        while (iEnum.MoveNext())
                        {
                            TCDockContent content = (TCDockContent)iEnum.Current;
                            content.UpdateWindowTitle();

                            if (content is ChartScreen)
                            {
                                ((ChartScreen)content).Data_UltraChart.ApplyChartColors();
                            }
                        }
                    }
                }

                // Chart center screens are refreshed whenever that screen exists, whatever the
                // application mode.
                if (ChartCenterScreen.IsInitialized)
                {
                    iEnum = ChartCenterScreen.Instance.DockPanel1.Contents.GetEnumerator();
                    while (iEnum.MoveNext())
                    {
                        TCDockContent content = (TCDockContent)iEnum.Current;
                        content.UpdateWindowTitle();

                        if (content.GetType() == typeof(ChartScreen))
                        {
                            ((ChartScreen)content).Data_UltraChart.ApplyChartColors();
                        }
                    }
                }

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ShowZenraNixUpdatesControls) &&
                    ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix &&
                    ZenraNixOnDemand != null)
                {
                    ZenraNixOnDemand.StartOnDemandZenraNix();
                }

                FloatWindow.DefaultShowAlwaysScreenIcon = ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ShowAlwaysScreenIcon;

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.LiveTrader_MainScreens))
                {
                    // Loops over a copy of the float window list.
                    foreach (FloatWindow fw in new List<FloatWindow>(MainForm_DockPanel.FloatWindows))
                    {
                        fw.ShowAlwaysScreenIcon = ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ShowAlwaysScreenIcon;
                    }
                }

                QuotesTopicService.Instance.InstantDetaieldQuoteSubscribedTopicsUpdated();

                // Quant screens are restarted last, after all settings have been applied.
                if (GlobalFlags.IsQuant)
                {
                    StrategyBackTestingDialog.Instance.RestartAllOpenedScreens();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// method used to check for the font based application properties.
        /// </summary>
        /// <param name="preApplicationProperties">previous properties from windows registry.</param>
        /// <param name="curApplicationProperties">current properties from release registry values.</param>
        /// <returns>true or false.</returns>
        private static bool isFontPropertiesChanged(clsApplicationProperties preApplicationProperties, clsApplicationProperties curApplicationProperties)
        {
            try
            {
                // Any change in size or type means fonts must be reapplied.
                if (preApplicationProperties.GeneralFormat.CurrentFontSize != curApplicationProperties.GeneralFormat.CurrentFontSize)
                {
                    return true;
                }

                if (preApplicationProperties.GeneralFormat.CurrentFontType != curApplicationProperties.GeneralFormat.CurrentFontType)
                {
                    return true;
                }

                // Family, style and adjustment are compared only for custom fonts (type 2); the
                // default and bold types ignore them.
                if (curApplicationProperties.GeneralFormat.CurrentFontType == 2)
                {
                    if (preApplicationProperties.GeneralFormat.CurrentFontFamily != curApplicationProperties.GeneralFormat.CurrentFontFamily)
                    {
                        return true;
                    }

                    if (preApplicationProperties.GeneralFormat.CurrentFontStyle != curApplicationProperties.GeneralFormat.CurrentFontStyle)
                    {
                        return true;
                    }

                    if (preApplicationProperties.GeneralFormat.CurrentFontAdjustment != curApplicationProperties.GeneralFormat.CurrentFontAdjustment)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // On any error this reports a change, so fonts are refreshed rather than left stale.
            return true;
        }

        /// <summary>
        /// activated when a font is changed from the desgin profiles, activated also on applicationsettings.
        /// </summary>
        private static void RedrawApplicationAndRecomputeToolbarAndMenuSizes()
        {
            // Change the value will enforce re-setting the width for each toolbar and menu
            GenericMenuItem.EnforceSizeRecalculation = true;
            GenericDropDownButton.EnforceSizeRecalculation = true;
            CustomAutoHideToolbar.EnforceSizeRecalculation = true;

            // Redraw
            MainForm.Refresh();
            IEnumerator<IDockContent> iEnum = MainForm_DockPanel.Contents.GetEnumerator();
            while (iEnum.MoveNext())
            {
                TCDockContent content = (TCDockContent)iEnum.Current;
                // Only floating screens are refreshed one by one; docked screens redraw through
                // MainForm.Refresh.
                if (content.IsFloat)
                {
                    content.Refresh();
                }
            }

            if (ChartCenterScreen.IsInitialized)
            {
                ChartCenterScreen.Instance.Refresh();
            }

            GenericMenuItem.EnforceSizeRecalculation = false;
            GenericDropDownButton.EnforceSizeRecalculation = false;
            CustomAutoHideToolbar.EnforceSizeRecalculation = false;
        }

        /// <summary>
        /// refresh the grid according to the new settings.
        /// </summary>
        /// <param name="tmpGrid">Grid to refresh.</param>
        public static void ApplyApplicationProperties(CustomGrid tmpGrid)
        {
            try
            {
                tmpGrid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                tmpGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                tmpGrid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                tmpGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                tmpGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                tmpGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                tmpGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                tmpGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
                tmpGrid.RecalculateRowHeight();
                if (tmpGrid.Parent is MarketWatchScreen)
                {
                    ((MarketWatchScreen)tmpGrid.Parent).RowHeight = tmpGrid.DefaultRow.Height;
                    ((MarketWatchScreen)tmpGrid.Parent).RecalculateColWidth();
                }

                tmpGrid.Refresh();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region watchlist
        /// <summary>
        /// open the dialog used to create a new single or composite watchlist and sets its filter condition(s).        
        /// </summary>
        /// <param name="sender">used to get the sender of this event</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_WatchlistDialog_Activate(object sender, EventArgs e)
        {
            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ManageWatchlists,
                    out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_ManageWatchlists, MainForm, unAuthorizedFeatureReason);
                    return;
                }

                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                   TcTextTranslation.ArabizingFormText("No internet connection", 0),
                   "",
                   TcTextTranslation.ArabizingFormText("You can't perform this action until you connect to the internet,\r\nPlease check your connection.", 6)),
                   MainForm);
                    return;
                }

                UserWatchlistsDialog watchlistsDialog;
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_ManageUserWatchlists_Click, "", "");

                watchlistsDialog = new UserWatchlistsDialog();
                watchlistsDialog.ShowDialog(MainForm);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// opens the application settings dialog from the strategy backtesting.
        /// </summary>
        /// <param name="sender">gets the sender to this event.</param>
        /// <param name="e">gets the event arguments.</param>
        public static void MBI_StrategyBackTesting_Settings(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyBackTestingSettings, "", "");
            OpenApplicationSettingsDialog(ApplicationSettingsTab.StrategyBackTestingSettings);
        }
        #endregion
        /// <summary>
        /// method used to sets the variables related to expert mode settings on cancel expert mode button toggled.
        /// </summary>
        /// <param name="ControlBoxMainContainer">gets the reference of the control box main container</param>
        /// <param name="mainMenu">gets the reference of the main menu.</param>
        /// <param name="btnEnterExpertMode">gets the reference of the expert mode button</param>
        public static void OnExpertModeToggled(
            ControlBoxContainer ControlBoxMainContainer,
            MainMenuAllItemsControl mainMenu,
            InnerButton btnEnterExpertMode)
        {
            // Y is saved because removing or adding the menu and changing the padding can move the
            // control box; it is restored at the end.
            int y = ControlBoxMainContainer.Location.Y;

            // Layout changes are wrapped in begin/end update so the form redraws once.
            DrawingUtils.beginUpdate(MainForm);
            {
                // enter expert mode
                if (isExpertMode == false)
                {
                    // This branch runs when the mode is currently off: it removes the main menu
                    // and shrinks the top padding to the control box height plus 2 pixels.
                    ServerLogger.Instance.LogAction(ServerLogMessageType.LiveAndChartCenterExitAdvanceMode, "", "");
                    MainForm.Controls.Remove(mainMenu);
                    MainForm.Padding = new Padding(MainForm.Padding.Left, ControlBoxMainContainer.Height + 2, MainForm.Padding.Right, 0);

                    btnEnterExpertMode.InactiveImage = Main.CurrentTheme.MainForm_InactiveExitExpertMode;
                    btnEnterExpertMode.ActiveImage = Main.CurrentTheme.MainForm_ActiveExitExpertMode;
                    btnEnterExpertMode.HighlightedImage = Main.CurrentTheme.MainForm_ActiveExitExpertMode;
                }
                else
                {
                    // exit expert mode
                    ServerLogger.Instance.LogAction(ServerLogMessageType.LiveAndChartCenterEnterAdvanceMode, "", "");
                    // This branch restores the fixed padding (5, 45, 5, 5) and adds the main menu
                    // back.
                    MainForm.Padding = new Padding(5, 45, 5, 5);
                    MainForm.Controls.Add(mainMenu);

                    btnEnterExpertMode.InactiveImage = Main.CurrentTheme.MainForm_InactiveEnterExpertMode;
                    btnEnterExpertMode.ActiveImage = Main.CurrentTheme.MainForm_ActiveEnterExperMode;
                    btnEnterExpertMode.HighlightedImage = Main.CurrentTheme.MainForm_ActiveEnterExperMode;
                }

                // The flag flips only after the layout change and is copied into the properties;
                // it is not written to storage here.
                isExpertMode = !isExpertMode;
                ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ExperMode = isExpertMode;

                ControlBoxMainContainer.Location = new Point(ControlBoxMainContainer.Location.X, y);
            }

            DrawingUtils.endUpdate(MainForm);
        }

        #region ConnectToDataStreamingServer
        /// <summary>
        /// method only called in live and chartcenter to handle the restart of the hubconnections for each markets and login guid.
        /// called in: MDI.cs, ChartCenter.cs, LoginService.cs
        /// </summary>
        public static void ConnectToDataStreamingServer()
        {
            // Start comes first, so the streamers below are checked after an attempted connection.
            StreamHubUpdate.LiveConnectionManager.Start();

            foreach (string key in StreamHubUpdate.LiveConnectionManager.StreamingMarkets.Keys)
            {
                MarketStreamer connectionStreamer = StreamHubUpdate.LiveConnectionManager.StreamingMarkets[key];

                ServerLogger.Instance.LogAction(ServerLogMessageType.Try_Connect_StreamingMarket, key, connectionStreamer.ConnectionGUID);

                if (!connectionStreamer.IsConnected)
                {
                    ServerLogger.Instance.LogInfoLocally("The connection is disconnected -> " + key);

                    // For Windows login, only full market and indicator streamers report errors,
                    // and only for known markets with real-time data other than TASI. All other
                    // streamers are skipped silently.
                    if (GlobalFlags.LoginType == AppLoginType.Windows)
                    {
                        if (connectionStreamer.Type != StreamerType.Market
                            && connectionStreamer.Type != StreamerType.Indicator)
                        {
                            continue;
                        }

                        var marketRow = MarketsInfoService.Instance.GetMarketInfo(connectionStreamer.MarketAbrv);
                        if (marketRow == null || marketRow.Abrv == Common.Constants.SAUDI_MARKET_ABRV || !marketRow.HasRealTimeData)
                        {
                            continue;
                        }
                    }

                    // Every disconnected streamer that is not skipped shows its own message box,
                    // so several failures mean several boxes.
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                   TcTextTranslation.ArabizingFormText("Connection error", 0),
                   "",
                   TcTextTranslation.ArabizingFormText("A connection error has occurredم please try again later.", 294)),
                   MainForm);
                }
                else
                {
                    ServerLogger.Instance.LogInfoLocally("The connection is still open -> " + key);
                }
            }

            // start guid services.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Login_StartGUIDTimer))
            {
                GUIDService.Instance.StartGUIDTimer();
            }
        }
        #endregion
        /// <summary>
        /// method used to open the grid colors application properties screen via main mneu control or the toolbox or the context menu.
        /// </summary>
        public static void OpenGridColorsPropertiesScreen()
        {
            OpenApplicationSettingsDialog(ApplicationSettingsTab.GridColorsSettings);
        }

        #region MarketDialogs
        /// <summary>
        /// checks if the active screen can get its active symbol or not.
        /// </summary>
        /// <param name="frm">gets the active windows forms</param>
        /// <returns>true or false</returns>
        public static bool IsValidScreenForGettingTheActiveSymbol(Form frm)
        {
            // only opened sereens only, stop the shareholder due the needing of additional ShareHolder list Watch list.
            if (frm is FloatWindow || frm is MDI || frm is ChartCenterScreen)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// method for subscribing to the director website for the live version only.
        /// internally used only.
        /// </summary>
        /// <param name="sender">used to get the sender of the event.</param>
        /// <param name="e">used to get the event arguments.</param>
        public static void MBI_Subscribe_Activate(object sender, EventArgs e)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_BrokerageSubscribe,
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_BrokerageSubscribe, MainForm, unAuthorizedFeatureReason);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.UserMenu_Subscribe_Click, "", "");
            OpenLinkInBrowserService.Instance.OpenWebsiteLink(AppConfiguration.GetInstance.Links.Link_Subscribe);
        }

        /// <summary>
        /// method used to get the active screen and its symbol to be passed in the market dialogs.
        /// </summary>
        /// <param name="_LastActiveForm"></param>
        /// <returns>returns the ITCScreen</returns>
        public static IScreen GetActiveScreen(Form _LastActiveForm)
        {
            IScreen iScreen = null;

            // gets the active symbol from the opened screen in the mdi form.
            if (IsValidScreenForGettingTheActiveSymbol(_LastActiveForm) == false)
            {
                return null;
            }

            if (_LastActiveForm != null)
            {
                if (_LastActiveForm is FloatWindow)
                {
                    // gets the active screen form the portable window.
                    if (((FloatWindow)_LastActiveForm).ActiveDockContent is IScreen)
                    {
                        iScreen = ((FloatWindow)_LastActiveForm).ActiveDockContent as IScreen;
                    }
                }
                else if (_LastActiveForm is MDI)
                {
                    // get the active screen form the main form.
                    if (((MDI)_LastActiveForm).dockPanel.ActiveAutoHideContent != null)
                    {
                        iScreen = ((MDI)_LastActiveForm).dockPanel.ActiveAutoHideContent as IScreen;
                    }
                    else if (((MDI)_LastActiveForm).dockPanel.ActiveDocument != null)
                    {
                        iScreen = ((MDI)_LastActiveForm).dockPanel.ActiveDocument as IScreen;
                    }
                }
                else if (_LastActiveForm is ChartCenterScreen)
                {
                    // get the active screen form the chart center
                    if (((ChartCenterScreen)_LastActiveForm).DockPanel1.ActiveDocument != null)
                    {
                        iScreen = ((ChartCenterScreen)_LastActiveForm).DockPanel1.ActiveDocument as IScreen;
                    }
                }
            }

            return iScreen;
        }
        
        /// <summary>
        /// method used to get the active symbol.
        /// </summary>
        /// <param name="_LastActiveForm">represents the active form as in clsApp.LastActiveForm</param>
        /// <returns>returns a string</returns>
        public static string GetActiveSymbol(Form _LastActiveForm)
        {
            return GetActiveSymbol(GetActiveScreen(_LastActiveForm));
        }

        /// <summary>
        /// method used to get the active symbol.
        /// </summary>
        /// <param name="activeScreen">represents the active screen.</param>
        /// <returns>returns a string</returns>
        public static string GetActiveSymbol(IScreen activeScreen)
        {
            if (activeScreen == null)
            {
                return null;
            }

            string symbol = activeScreen.GetActiveSymbol();
            // A non-empty symbol also becomes the default symbol for trading.
            if (!string.IsNullOrEmpty(symbol))
            {
                BrokersController.SetTraderDefaultSymbol(symbol);
            }

            return symbol;
        }

        /// <summary>
        /// method used to get default active symbol.
        /// </summary>
        /// <returns>returns a string</returns>
        public static string GetDefaultActiveSymbol()
        {
            Form frm = Form.ActiveForm;
            String symbol = null;

            // With no active form, for example when another application has focus, MainForm is
            // used.
            if (frm == null)
            {
                frm = MainForm;
            }

            // gets the active symbol from the opened screen in the mdi form.
            if (IsValidScreenForGettingTheActiveSymbol(frm))
            {
                symbol = TcAppSharedMethods.GetActiveSymbol(frm);
            }

            // Falls back to the first company of the default watchlist.
            if (string.IsNullOrEmpty(symbol))
            {
                symbol = MarketsInfoService.Instance.GetFirstCompanySymbolInMarket(WatchlistsService.Instance.GetDefaultWatchlistID(), false);
            }

            return symbol;
        }
        #endregion

        /// <summary>
        /// functions used to refill market list and reload opened screens
        /// called from (UserWatchlistsDialog)
        /// </summary>
        public static void FillMarkets()
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.LiveTrader_MainScreens))
            {
                // we need to do this to refresh the filters to reflect possible new added symbols
                MDI.Instance.FillMarkets();
            }
            
            // refresh the watchlist toolbar for live, chartcenter and disposable screens
            WatchlistsService.Instance.NotifyWatchlistToolBarControlSubscribers();

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartCenter_MainScreens) && ChartCenterScreen.IsInitialized)
            {
                ChartCenterScreen.Instance.ReFillMarkets();
            }

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.App_EditAndAddFiltersByTrendPlus))
            {
                // reload backtesting alerts
                clsStrategyBackTestingAlertsOperation.Instance.Init();

                // reload custom column formulas
                StrategyBackTestingDialog.Instance.ReFillMarkets();
            }

            // if user logged out and the watchlist service instance went null
            SearchCompanyService.Instance.Reset();
        }

        /// <summary>
        /// activated when user click on the special option
        /// </summary>
        public static void RunQuant()
        {
            try
            {
                // check if quant exe exists or not
                if (string.IsNullOrEmpty(FileUtils.GetPathOfInstalledApplication("Quant.exe")))
                {
                    DialogResult dlgR = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                    TcTextTranslation.ArabizingFormText("Quant not installed.", 0),
                    "",
                    TcTextTranslation.ArabizingFormText("Quant not found on your machine to run it.", 323),
                    TcTextTranslation.ArabizingFormText("Do you want to install it?", 324),
                    TcTextTranslation.ArabizingFormText("Warning !!", 325)),
                    MainForm);

                    // The download page opens only when the user answers Yes and the configured
                    // link is not empty.
                    string url = BaseHttp.FormatUrl(AppConfiguration.GetInstance.Links.Link_DownloadQuant);

                    if (!string.IsNullOrEmpty(url) &&
                        dlgR == DialogResult.Yes)
                    {
                        // web page to download quant
                        OpenLinkInBrowserService.Instance.OpenLinkDirectly(url);
                    }
                }
                else
                {
                    FileUtils.ShowExternalApplication("Quant.exe", "/run");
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
        #region SaveAsWorkSpaceOnCloud, UpdateCurrentWorkSpaceOnCloud, ManageWorkSpaceOnCloud

        public delegate void DelegateUpdateAutoLinkedScreen(TCDockContent caller, string symbol);

        /// <summary>
        /// update current workspace from cloud
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public static void UpdateCloudWorkSpace_ItemClick(object sender, EventArgs eventArgs)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ManageWorkSpaces, 
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_ManageWorkSpaces, MainForm, unAuthorizedFeatureReason);
                return;
            }

            // Only the app menu and the context menu senders are logged; other senders open the
            // dialog without a log entry.
            if (sender != null && sender is ApplicationMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateCloudWorkSpaces_AppMenu_ItemClicked, "", "");
            }
            else if (sender != null && sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UpdateCloudWorkSpaces_ContextMenu_ItemClicked, "", "");
            }
            UpdateCurrentWorkSpaceFromCloudDialog saveDialog = new UpdateCurrentWorkSpaceFromCloudDialog();
            _ = saveDialog.ShowDialog(MainForm);
        }

        /// <summary>
        /// save workspace on cloud
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public static void SaveWorkSpaceOnCloud_ItemClick(object sender, EventArgs eventArgs)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ManageWorkSpaces,
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_ManageWorkSpaces, MainForm, unAuthorizedFeatureReason);
                return;
            }

            if (sender is ApplicationMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.SaveWorkSpaceOnCloud_AppMenu_ItemClicked, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.SaveWorkSpaceOnCloud_ContextMenu_ItemClicked, "", "");
            }

            // The snapshot is refreshed before the dialog opens, so the cloud copy gets a current
            // thumbnail.
            WorkSpaceOnCloudService.Instance.UpdateThumbnailSnapShot();

            SaveCloudWorkSpaceDialog saveDialog = new SaveCloudWorkSpaceDialog();
            _ = saveDialog.ShowDialog(MainForm);
        }

        /// <summary>
        /// save as workspace on cloud
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void SaveAsWorkSpaceOnCloud_ItemClick(object sender, EventArgs e)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ManageWorkSpaces,
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_ManageWorkSpaces, MainForm, unAuthorizedFeatureReason);
                return;
            }

            if (sender is ApplicationMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.SaveAsWorkSpaceOnCloud_AppMenu_ItemClicked, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.SaveAsWorkSpaceOnCloud_ContextMenu_ItemClicked, "", "");
            }

            // ask the user only if he/she clicked from navigation menu when the currwnt workspace is secured, otherwise ignore
            if (WorkSpaceService.IsSecuredWorkSpace &&
                MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Are you sure?", 0),
                "",
                string.Format(TcTextTranslation.ArabizingFormText("You're going to SaveAs the current work-space ({0}), so you need to save it manually in Cloud.", 17),
                WorkSpaceService.Manager.GetCurrentWorkSpaceName())),
                MainForm) != DialogResult.Yes)
            {
                return;
            }

            // Same as save: the thumbnail is refreshed before the SaveAs dialog.
            WorkSpaceOnCloudService.Instance.UpdateThumbnailSnapShot();

            SaveAsWorkSpaceDetailedDialog saveDialog = new SaveAsWorkSpaceDetailedDialog();
            _ = saveDialog.ShowDialog(MainForm);
        }

        /// <summary>
        /// manage workspace on cloud
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        public static void CloudWorkSpacesManager_ItemClick(object sender, EventArgs eventArgs)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AppMenu_ManageWorkSpaces,
                out UnAuthorizedFeatureReason unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AppMenu_ManageWorkSpaces, MainForm, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                       TcTextTranslation.ArabizingFormText("No internet connection", 0),
                       "",
                       TcTextTranslation.ArabizingFormText(
                           "You can't perform this action until you connect to the internet,\r\nPlease check your connection.", 0)),
                       MainForm);
                return;
            }

            if (sender is ApplicationMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.CloudWorkSpacesManager_AppMenu_ItemClicked, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.CloudWorkSpacesManager_ContextMenu_ItemClicked, "", "");
            }

            CloudWorkSpacesDialog saveDialog = new CloudWorkSpacesDialog();
            _ = saveDialog.ShowDialog(MainForm);
        }

        #endregion
    }
    #endregion
}
#pragma warning restore SA1300
