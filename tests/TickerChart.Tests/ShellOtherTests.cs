using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Loaders.Community.Analysis;
using TickerChartLive.Loaders.Community.PublishChart;
using TickerChartLive.Loaders.CurrentSubscriptions;
using TickerChartLive.Loaders.DataStreaming;
using TickerChartLive.Loaders.OpenLinkInBrowser;
using TickerChartLive.Loaders.TechnicalSupport;
using TickerChartLive.Loaders.TickerChartAccount;
using TickerChartLive.Loaders.WorkSpace;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.AutoSave;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Page;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Server;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Dialogs.TickerChartUpgrader;
using TickerChartLive.Views.Screens.TickerChartMDI;
using Xunit;
using Args = System.Collections.Generic.Dictionary<string, object>;

namespace TickerChart.Tests
{
    // The main window's other jobs (workspaces, the account, updates, the login's other paths, the
    // URL protocol, DDE), through the program's services, loaders and dialogs, against the sign-in
    // stand-in (StandIn).
    public class ShellOtherTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        class DelayedMarkets : Common.Authorizations.IMarketsSubscriptionInfo
        {
            public bool HasRealTimeData(string marketAbrv) => false;
        }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Private).Invoke(target, args);
        }

        static string TempFile(string name, string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), "tcshell-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name), text);
            return Path.Combine(dir, name);
        }

        // Save As writes each workspace's folder to its archive; Open extracts an archive into its
        // own folder and makes it current, and the draft page is then read from that folder.
        [Fact]
        public void TwoWorkspacesSavedAndOpenedEachBringBackItsOwnPage()
        {
            WorkSpaceService service = WorkSpaceService.Manager;
            service.Init();
            string current = WorkSpaceUtils.CurrentWorkingSpaceName;
            string dir = Path.GetDirectoryName(TempFile("x", ""));
            try
            {
                foreach (string name in new[] { "A", "B" })
                {
                    WorkSpaceUtils.CurrentWorkingSpaceName = "shell-" + name + Guid.NewGuid().ToString("N");
                    Directory.CreateDirectory(Path.GetDirectoryName(clsPage.DEFAULT_PAGE_PATH));
                    File.WriteAllText(clsPage.DEFAULT_PAGE_PATH, "screens of " + name);
                    Call(service, "CreateWorkSpaceFolderImTmp", WorkSpaceUtils.GetCurrentWorkSpaceFolderPath(), true);
                    Call(service, "InternalSaveWorkSpace_To_TAR", FilesPaths.PATH_TMP, Path.Combine(dir, name + FilesPaths.WORKSPACE_EXTENSION));
                }
                foreach (string name in new[] { "A", "B" })
                {
                    string archive = Path.Combine(dir, name + FilesPaths.WORKSPACE_EXTENSION);
                    Call(service, "Extract_TAR_To_Folder", archive);
                    WorkSpaceUtils.CurrentWorkingSpaceName = WorkSpaceUtils.GetWorkspaceTarHash(archive);
                    Assert.Equal("screens of " + name, File.ReadAllText(clsPage.DEFAULT_PAGE_PATH));
                }
            }
            finally
            {
                WorkSpaceUtils.CurrentWorkingSpaceName = current;
            }
        }

        // Reload and the cloud's reload back the workspace's folder up first: a folder holding only
        // files is copied whole into its backup.
        [Fact]
        public void WorkspaceBackupCopiesTheFilesOfItsFolder()
        {
            WorkSpaceService.Manager.Init();
            string archive = TempFile("backup" + FilesPaths.WORKSPACE_EXTENSION, Guid.NewGuid().ToString("N"));
            string hash = WorkSpaceUtils.GetWorkspaceTarHash(archive);
            string folder = WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + hash;
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "page.xml"), "screens");

            WorkSpaceUtils.BackupWorkspace(archive);

            string backup = Assert.Single(Directory.GetDirectories(WorkSpaceUtils.GetPathWorkSpacesBackup(), hash + "@*"));
            Assert.Equal("screens", File.ReadAllText(Path.Combine(backup, "page.xml")));
        }

        // The page as the workspace's Save and the auto-save write it (clsPage.SavePage), with the
        // tools toolbar's trades summary (on 1010, a column moved) and movers open, is written, and
        // opened again gives both screens back with their columns.
        [Fact]
        public void APageWithGridScreensIsSavedAndOpenedWithTheirColumns()
        {
            MarketHistoryTests.SignIn();
            BrokersTests.InMainWindow((window, panel) =>
            {
                Func<string> columns = () => string.Join("; ", panel.Contents.Cast<Control>().Select(screen => screen.GetType().Name + ": " + string.Join(",",
                    MarketHistoryTests.All(screen).OfType<iGrid>().First(g => g.Name == "CustomIGrid1").Cols.Cast<EvteRio.Windows.iGridLib.Collections.iGCol>().OrderBy(c => c.Order).Select(c => c.Key))));
                Call(new TickerChartLive.Views.Controls.ToolsToolBar.ToolbarToolsControl_Companies(DockStyle.Left, 40), "TradeSummary_Click", null, EventArgs.Empty);
                Call(new TickerChartLive.Views.Controls.ToolsToolBar.ToolbarToolsControl_Market(DockStyle.Left, 40), "MarketMovers_Click", null, EventArgs.Empty);
                var summary = panel.Contents.OfType<TickerChartLive.Views.Screens.CompanyTradeSummary.CompanyTradeSummaryScreen>().Single();
                summary.CompanySymbol = "1010.SMP";
                MarketHistoryTests.All(summary).OfType<iGrid>().First(g => g.Name == "CustomIGrid1").Cols["Last"].Move(1);
                string saved = columns();
                var page = new clsPage(MDI.Instance);
                string path = TempFile("grids" + FilesPaths.LIVE_PAGE_EXTENSION, "");
                page.SavePage(path);
                page.CloseAll_OpenedScreens();
                Assert.Empty(panel.Contents);
                page.OpenPage(path);
                Assert.Equal(saved, columns());
                Assert.Equal("1010.SMP", panel.Contents.OfType<TickerChartLive.Views.Screens.CompanyTradeSummary.CompanyTradeSummaryScreen>().Single().CompanySymbol);
            });
        }

        // A cloud workspace uploaded is listed with its download address, gives back its file, and
        // is gone from the list once deleted; a secured workspace goes to a receiver's e-mail.
        [Fact]
        public void CloudAndSecuredWorkspacesAreKeptOnTheServer()
        {
            StandIn.SignIn();
            var loader = new CloudWorkSpacesLoader();
            string file = TempFile("ws" + FilesPaths.WORKSPACE_EXTENSION, "workspace " + Guid.NewGuid());
            string title = "Cloud " + Guid.NewGuid().ToString("N");
            Assert.True(loader.UploadWorkSpaceRequest(title, "two screens", file, "", "png", new CancellationTokenSource(), "demo").IsSuccess);
            var uploaded = loader.RefreshWorkSpacesListRequest().Data.Values.Single(w => w.Title == title);
            string copy = file + ".down";
            Assert.True(loader.DownloadWorkSpaceRequest(uploaded.URL, uploaded.Name, copy, new CancellationTokenSource()).IsSuccess);
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(copy));
            Assert.True(loader.DeleteWorkSpaceRequest(uploaded).IsSuccess);
            Assert.DoesNotContain(loader.RefreshWorkSpacesListRequest().Data.Values, w => w.Title == title);

            var secured = new WorkSpaceLoader();
            Assert.True(secured.UploadSecuredWorkSpaceFile(file, "Secured", File.ReadAllBytes(file), "friend@mail.test").IsSuccess);
            Assert.False(secured.UploadSecuredWorkSpaceFile(file, "Secured", File.ReadAllBytes(file), "no address").IsSuccess);
        }

        // The start's cloud check asks to download the workspace only when the cloud copy is newer
        // than the one the local record came from: not right after its upload (the cloud list's
        // dates carry milliseconds, which the record dropped), once another upload changed it.
        [Fact]
        public void TheCloudCheckAsksOnlyWhenTheCloudCopyChangedSinceTheRecord()
        {
            StandIn.SignIn();
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            var service = TickerChartLive.Services.CloudWorkSpaces.WorkSpaceOnCloudService.Instance;
            var loader = new CloudWorkSpacesLoader();
            string file = TempFile("ws" + FilesPaths.WORKSPACE_EXTENSION, "workspace");
            string title = "Checked " + Guid.NewGuid().ToString("N");
            Assert.True(loader.UploadWorkSpaceRequest(title, "", file, "", "png", new CancellationTokenSource()).IsSuccess);
            service.LoginInternally();
            var uploaded = service.GetCloudWorkSpaces().Single(w => w.Title == title);
            // As the upload records it (UpdateCloudWorkSpaceInfoFile).
            Call(service, "WriteCloudWorkSpaceInfoFile", new TickerChartLive.Services.CloudWorkSpaces.LocalCloudWorkSpaceFileInfo { Name = uploaded.Name, LastUpdatedDate = uploaded.LastUpdatedDate, Title = title });
            int questions = 0;
            try
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.OfType<FenvoVo.Forms.MessageBox.MessageBoxDialog>().ToList()) { questions++; box.Close(); } };
                    timer.Start();
                    service.CheckForUpdateForCurrentWorkspace();
                    Assert.Equal(0, questions);
                    Assert.True(loader.ReUploadWorkSpaceRequest(uploaded.Name, uploaded.LastUpdatedDate, file, "", "png", new CancellationTokenSource()).IsSuccess);
                    service.LoginInternally();
                    service.CheckForUpdateForCurrentWorkspace();
                    Assert.Equal(1, questions);
                }
            }
            finally
            {
                service.DeleteCloudWorkSpaceInfoFile();
            }
        }

        // Help → About shows the program's version as its build states it (the hash file's), which
        // the cloud workspaces carry too (AssemblyInfo.TC_VERSION reads the same); it was 0.0.0.0.
        [Fact]
        public void AboutShowsTheVersionTheBuildStates()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            using (var about = new TickerChartLive.Views.Dialogs.ApplicationSettings.AboutTickerChartDialog())
                Assert.Contains(about.Controls.OfType<Label>(), label => label.Text == "4.0.0.0");
        }

        // Help → Upgrade: the check sends the program's hash file, the update of another version
        // is downloaded where the updater (part 001) reads it, with its actions file.
        [Fact]
        public void UpgradeDownloadsTheServersUpdateWhereTheUpdaterReadsIt()
        {
            StandIn.SignIn();
            string updates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignInServerData", "Updates");
            Directory.CreateDirectory(updates);
            File.WriteAllText(Path.Combine(updates, "HashFiles.txt"), "4.0.0.9");
            File.WriteAllText(Path.Combine(updates, "Data.dll"), "new data");
            bool ownHashFile = !File.Exists(FilesPaths.PATH_HASH_FILE);
            if (ownHashFile)
                File.WriteAllText(FilesPaths.PATH_HASH_FILE, "4.0.0.0");
            try
            {
                Assert.Equal(TickerChartUpdater.frmUpdater.m_HashFilePath, FilesPaths.PATH_HASH_FILE);
                Assert.Equal(TickerChartUpdater.frmUpdater.m_ActionsFilePath, FilesPaths.PATH_ACTIONS_FILE);
                ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
                TickerChartUpgraderDialog dialog = TickerChartUpgraderDialog.Instance;
                Assert.NotEqual(IntPtr.Zero, dialog.Handle);
                dialog.CheckForNewUpdate();
                for (int i = 0; i < 300 && !File.Exists(FilesPaths.PATH_ACTIONS_FILE); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.Contains("CCOPY_FILE|DData.dll|H", File.ReadAllText(FilesPaths.PATH_ACTIONS_FILE));
                Assert.Equal("new data", File.ReadAllText(Path.Combine(FilesPaths.PATH_NEW_UPDATERS_FOLDER, "Data.dll")));
            }
            finally
            {
                Directory.Delete(updates, true);
                if (Directory.Exists(FilesPaths.PATH_NEW_UPDATERS_FOLDER))
                    Directory.Delete(FilesPaths.PATH_NEW_UPDATERS_FOLDER, true);
                if (ownHashFile)
                    File.Delete(FilesPaths.PATH_HASH_FILE);
            }
        }

        // My Account → current subscriptions; the same user signing in elsewhere ends this
        // session, which the next request tells as expired.
        [Fact]
        public void CurrentSubscriptionsThenASessionEndedElsewhereIsToldExpired()
        {
            StandIn.SignIn();
            var subscriptions = new CurrentSubscriptionsLoader().GetCurrentSubscriptionsDetails();
            Assert.True(subscriptions.IsSuccess);
            Assert.Contains(subscriptions.Data, s => s.Market == "SMP" && s.Type == "Free" && s.PaidStatus == "false");

            string token = AuthorizationSessionService.Instance.AuthorizationToken;
            Assert.True(AuthorizationSessionService.Instance.LoginInThisThread().IsSuccess);
            string newer = AuthorizationSessionService.Instance.AuthorizationToken;
            AuthorizationSessionService.Instance.AuthorizationToken = token;
            var expired = new CurrentSubscriptionsLoader().GetCurrentSubscriptionsDetails();
            // Offline before the queued disconnect runs (a second later), which then does nothing.
            ApplicationStateService.Instance.IsConnectedToInternet = false;
            Thread.Sleep(1500);
            ApplicationStateService.Instance.IsConnectedToInternet = true;
            AuthorizationSessionService.Instance.AuthorizationToken = newer;
            Assert.False(expired.IsSuccess);
            Assert.True(expired.IsSessionExpired);
            // A request with no token left (offline, so no disconnect is queued) is told expired too.
            ApplicationStateService.Instance.IsConnectedToInternet = false;
            AuthorizationSessionService.Instance.AuthorizationToken = "";
            var tokenless = new CurrentSubscriptionsLoader().GetCurrentSubscriptionsDetails();
            ApplicationStateService.Instance.IsConnectedToInternet = true;
            AuthorizationSessionService.Instance.AuthorizationToken = newer;
            Assert.True(tokenless.IsSessionExpired);
        }

        // Help → technical support: a message is sent; one without text is refused.
        [Fact]
        public void TechnicalSupportTakesAMessageAndRefusesAnEmptyOne()
        {
            StandIn.SignIn();
            var support = new TechnicalSupportLoader();
            Assert.True(support.SendMessageToSupport("966500000001", "Charts do not open", "demo@mail.test", "demo").IsSuccess);
            Assert.False(support.SendMessageToSupport("966500000001", "", "demo@mail.test", "demo").IsSuccess);
        }

        // Its dialog's phone number: a digit typed over selected digits takes their place (the first
        // same digits elsewhere were deleted, and the caret went to the start).
        [Fact]
        public void TechnicalSupportPhoneNumberTypedOverASelectionLosesTheSelectedDigits()
        {
            StandIn.SignIn();
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            using (var dialog = new TickerChartLive.Views.Dialogs.TechnicalSupport.SendEmailToTechnicalSupportDialog())
            {
                var phone = (FenvoVo.CustomControls.CustomTextBox)dialog.GetType().GetField("customTxtPhoneNumber", Private).GetValue(dialog);
                phone.Text = "121345";
                phone.SelectionStart = 2;
                phone.SelectionLength = 1;
                Call(dialog, "TxtPhoneNumber_KeyPress", phone, new KeyPressEventArgs('9'));
                Assert.Equal("12345", phone.Text);
                Assert.Equal(2, phone.SelectionStart);
            }
        }

        // The publisher profile dialog's Save: the profile is kept by the server and given back.
        [Fact]
        public void PublisherProfileIsSavedAndGivenBack()
        {
            StandIn.SignIn();
            var loader = new PublishChartLoader();
            Assert.True(loader.SavePublisherProfile(new PublisherProfile { NickName = "demo", Name = "demo", Experiences = "Ten years of charts" }).IsSuccess);
            var profile = loader.LoadPublisherProfile().Data;
            Assert.Equal("demo", profile.NickName);
            Assert.Equal("Ten years of charts", profile.Experiences);
        }

        // The analysis center: a market's analysts, an analyst's profile, following one, and the
        // notifications.
        [Fact]
        public void CommunityListsAnalystsAndFollowsOne()
        {
            StandIn.SignIn();
            var community = new AnalysisLoader();
            var analysts = community.GetAnalystsByMarketId("SMP");
            Assert.True(analysts.IsSuccess);
            Assert.Contains(analysts.Data, a => a.NickName == "sampleanalyst");
            Assert.Equal("Sample Analyst", community.LoadPublisherProfileById("sampleanalyst").Data.Name);
            Assert.True(community.FollowAuthor("sampleanalyst").IsSuccess);
            Assert.True(community.AnalysisNotification().IsSuccess);
        }

        // The analysis center's lists of ideas (its requests read a page size or a publisher group
        // that no loader gives): the market's (the center's default: every analyst's), an
        // analyst's, the user's own and the followed analysts' (the feed).
        [Fact]
        public void AnalysisCenterListsTheIdeasOfTheMarketAnAnalystTheUserAndTheFeed()
        {
            MarketHistoryTests.SignIn();
            using (var center = new TickerChartLive.Views.Screens.AnalysisCenter.AnalysisCenterScreen())
            {
                Assert.NotEqual(IntPtr.Zero, center.Handle);
                for (int i = 0; !StandIn.Lines().Any(l => l.Contains("/Community/Market/101?")) && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
            }
            Assert.Contains(StandIn.Lines(), l => l.Contains("/Community/Market/101?"));
            var community = new AnalysisLoader();
            Assert.Equal(4, community.MarketAnalysis("SMP", "", 1).Data.Count);
            Assert.Equal(new[] { "sampleanalyst", "sampleanalyst" }, community.AnalystAnalysis("sampleanalyst", "", 1).Data.Select(idea => idea.AuthorNickName));
            Assert.Single(community.MyAnalysis(1).Data);
            Assert.True(community.FollowAuthor("secondanalyst").IsSuccess);
            Assert.Contains(community.AnalysisFeed(1).Data, idea => idea.AuthorNickName == "secondanalyst");
        }

        // The analysis center's cards: a page past the first that holds a single idea keeps its
        // pagination bar, so the user can go back to the other pages.
        [Fact]
        public void AnAnalysisPagePastTheFirstWithOneIdeaKeepsItsPaginationBar()
        {
            MarketHistoryTests.SignIn();
            var ideas = new AnalysisLoader().MarketAnalysis("SMP", "", 1).Data.Take(1).ToList();
            using (var container = new TickerChartLive.Views.Controls.Community.Analysis.AnalysisContainerControl())
            {
                var bar = (FenvoVo.CustomControls.PaginationBarControl)container.GetType().GetField("paginationBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(container);
                var second = bar.Controls.OfType<FenvoVo.CustomControls.PaginationBarPageControl>().Single(page => page.PageNumber == 2);
                bar.GetType().GetMethod("PageMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { second });
                container.FillAnalysis(ideas);
                Assert.Equal(2, bar.SelectedPage);
                Assert.NotNull(bar.Parent);
            }
        }

        // A new account's login (Retail, set after sign-up) and the URL protocol's are a
        // registered user's: the registered login, and a subscribers' feature refused as to a
        // registered user (it threw for these kinds); the login dialog's login under way (Silent)
        // is refused as a visitor (it threw, so after a wrong password Connect sent nothing).
        [Fact]
        public void SignUpAndBrowserTokenLoginsAreRegisteredLogins()
        {
            AuthorizationService.CreateInstance(new DelayedMarkets());
            GlobalFlags.SetAppType(AppType.Live);
            AppLoginType kind = GlobalFlags.LoginType;
            try
            {
                foreach (AppLoginType login in new[] { AppLoginType.Retail, AppLoginType.TickerChartURLPortocol })
                {
                    GlobalFlags.LoginType = login;
                    Assert.IsType<LiveRegisterdLogin>(LoginBase.CreateLoginObject(null, null, null));
                    Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.ProfileInTickerChartCommunity));
                    Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.SubscriptionExpiryInStatusBar, out UnAuthorizedFeatureReason reason));
                    Assert.Equal(UnAuthorizedFeatureReason.LoggedRegistered, reason);
                }
                // A retry after a wrong password: the login under way is refused as a visitor.
                GlobalFlags.LoginType = AppLoginType.Silent;
                Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.ADVANCED_CHARTS, out UnAuthorizedFeatureReason silent));
                Assert.Equal(UnAuthorizedFeatureReason.LoggedVisitor, silent);
            }
            finally
            {
                GlobalFlags.LoginType = kind;
            }
        }

        // Cancel in the login dialog: the visitor's login answer (no session token) is applied and
        // the markets' streamers load without a token.
        [Fact]
        public void VisitorSignsInWithoutASessionToken()
        {
            StandIn.SignIn();
            AppLoginType kind = GlobalFlags.LoginType;
            string token = AuthorizationSessionService.Instance.AuthorizationToken;
            try
            {
                GlobalFlags.LoginType = AppLoginType.Visitor;
                AuthorizationSessionService.Instance.AuthorizationToken = "";
                var info = LoginService.Instance.GetLiveFreemiumLoginInfo();
                Assert.True(info.IsSuccess);
                LiveVisitorLoadEssentialDataService.Instance.LoadData(info.Data);
                Assert.True(new MarketsStreamersLoader().GetStreamersData().IsSuccess);
            }
            finally
            {
                GlobalFlags.LoginType = kind;
                AuthorizationSessionService.Instance.AuthorizationToken = token;
            }
        }

        // A login after a visitor's start: the login chain's workspace step leaves the visitor's
        // workspace for the user's own archive (MyWorkspace). The test has no main window, so the
        // switch stops at the status bar's update (the step logs that error) before the load.
        [Fact]
        public void LoginAfterVisitorStartSwitchesToTheUsersWorkspace()
        {
            StandIn.Start();
            WorkSpaceService service = WorkSpaceService.Manager;
            service.Init();
            var properties = ApplicationStateService.Instance.ApplicationProperties;
            AppLoginType kind = GlobalFlags.LoginType;
            string current = WorkSpaceUtils.CurrentWorkingSpaceName, currentName = properties.CurrentWorkSpaceName, last = properties.LastSubcribedWorkSpaceName;
            try
            {
                // As MDI_Load and the visitor's start leave them.
                if (!File.Exists(service.MY_WORKSPACE_TAR_PATH)) service.CreateDefaultWorkSpaceTAR();
                // Its folder, extracted once as OpenTarWorkSpace extracts it (an earlier run or test may have made it).
                if (!Directory.Exists(WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + WorkSpaceUtils.GetWorkspaceTarHash(service.MY_WORKSPACE_TAR_PATH)))
                    Call(service, "Extract_TAR_To_Folder", service.MY_WORKSPACE_TAR_PATH);
                WorkSpaceUtils.CurrentWorkingSpaceName = properties.CurrentWorkSpaceName = "visitor-" + Guid.NewGuid().ToString("N");
                properties.LastSubcribedWorkSpaceName = "";
                // The signed-in user's login type, as LoginService.Login sets it, in this program's edition.
                AuthorizationService.CreateInstance(new DelayedMarkets());
                GlobalFlags.SetAppType(AppType.Live);
                GlobalFlags.LoginType = AppLoginType.Subscribed;
                Call(LiveSubscribedAfterLoginService.Instance, "LoadLastLoadedWorkspace");
                // The settings in use now (a settings read may have replaced them meanwhile).
                Assert.Equal(WorkSpaceUtils.GetWorkspaceTarHash(service.MY_WORKSPACE_TAR_PATH), ApplicationStateService.Instance.ApplicationProperties.CurrentWorkSpaceName);
            }
            finally
            {
                GlobalFlags.LoginType = kind;
                WorkSpaceUtils.CurrentWorkingSpaceName = current;
                properties.CurrentWorkSpaceName = currentName;
                properties.LastSubcribedWorkSpaceName = last;
            }
        }

        // Forgot password: a code is sent to the user's mobile (the stand-in's log), a wrong code
        // is refused, the right one lets the password be set.
        [Fact]
        public void ForgotPasswordCodeIsCheckedBeforeThePasswordChanges()
        {
            StandIn.SignIn();
            var account = new TickerChartAccountHttpRequest();
            var sent = account.ForgetPasswordSendOTP(new Args { ["uid"] = "", ["mobile"] = "966500000001", ["email"] = "", ["username"] = "", ["email_otp_verified"] = false });
            Assert.True((bool)sent["success"]);
            string code;
            code = Regex.Match(StandIn.Lines().Last(l => l.StartsWith("Code for 966500000001")), @"\d+$").Value;
            string uid = (string)sent["token"];
            Assert.False((bool)account.ForgetPasswordVerfiyOTP(new Args { ["uid"] = uid, ["username"] = "", ["otp"] = code == "1000" ? "1001" : "1000" })["success"]);
            Assert.True((bool)account.ForgetPasswordVerfiyOTP(new Args { ["uid"] = uid, ["username"] = "", ["otp"] = code })["success"]);
            Assert.True((bool)account.ChangePassword(new Args { ["uid"] = uid, ["password"] = "demo" })["success"]);
        }

        // The auto-save as the main window's Load starts it: once its interval has passed, its
        // timer's handler writes the settings (a registered user's; the page is a subscriber's).
        [Fact]
        public void AutoSaveWritesTheSettingsOnceItsIntervalHasPassed()
        {
            AuthorizationService.CreateInstance(new DelayedMarkets());
            GlobalFlags.SetAppType(AppType.Live);
            AppLoginType kind = GlobalFlags.LoginType;
            GlobalFlags.LoginType = AppLoginType.Registered;
            // The settings and the main window's parts that the handler reads for a registered
            // user, as the program's start gives them (BuildToolbarMarketSummary, the ticker tape).
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            if (ApplicationStateService.Instance.ApplicationProperties == null)
                ApplicationStateService.Instance.ApplicationProperties = TickerChartLive_Properties.clsPropertiesReadWrite.ReadApplicationProperties();
            ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets = new System.Collections.Generic.List<string>();
            TcAppSharedMethods.InitPropertiesInExternalComponents();
            var mdi = (MDI)FormatterServices.GetUninitializedObject(typeof(MDI));
            mdi.ToolbarMarketSummaries = new System.Collections.Generic.List<TickerChartLive.Views.Controls.MarketSummary.MarketSummaryControl>();
            mdi.CustomTickerTape = new TickerChartLive.Views.Controls.TickerTape.TickerTapeControl();
            typeof(MDI).GetProperty("Instance").SetValue(null, mdi);
            string settings = WorkSpaceUtils.GetApplicationPropertiesPath();
            if (File.Exists(settings))
                File.SetLastWriteTimeUtc(settings, new DateTime(2000, 1, 1));
            try
            {
                AutoSaveService.Instance.InitAutoSaveTimer();
                AutoSaveService.Instance.StartAutoSaveTimer();
                // Its 5 minutes, made short.
                var timer = (System.Windows.Forms.Timer)typeof(AutoSaveService).GetField("AutoSaveInternalTimer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                timer.Interval = 50;
                for (int i = 0; i < 300 && !(File.Exists(settings) && File.GetLastWriteTimeUtc(settings).Year > 2000); i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.True(File.Exists(settings) && File.GetLastWriteTimeUtc(settings).Year > 2000, "the auto-save wrote the settings");
            }
            finally
            {
                AutoSaveService.Instance.StopAutoSaveTimer();
                typeof(MDI).GetProperty("Instance").SetValue(null, null);
                mdi.CustomTickerTape.Dispose();
                GlobalFlags.LoginType = kind;
            }
        }

        // A link of the website (tickerchartlive:?token=...) given at the start: the registered
        // scheme is the one handled, its token is taken for the login and renewed as the user's.
        [Fact]
        public void UrlProtocolLinkGivesTheLoginItsBrowserToken()
        {
            StandIn.SignIn();
            AppLoginType kind = GlobalFlags.LoginType;
            var redirect = new OpenLinkInBrowserLoader().GetRedirectAuthenticationToken();
            Assert.True(redirect.IsSuccess);
            string token = redirect.Data;
            string link = "tickerchartlive:?token=" + token;
            // As the forms' table (Ui.lang) gives it, at this run's stand-in.
            AppConfiguration.GetInstance.Links.Link_AuthorizationSession_RenewBrowserToken = StandIn.Folder + "RenewBrowserToken/{0}";
            try
            {
                var mdi = FormatterServices.GetUninitializedObject(typeof(TickerChartLive.Views.Screens.TickerChartMDI.MDI));
                mdi.GetType().GetMethod("RegisterApplicationURLPortocol").Invoke(mdi, null);
                Assert.NotNull(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(new Uri(link).Scheme + @"\Shell\open\Command"));

                TickerChartFilesService.ProcessApplicationParameters(new[] { link }, false, false);
                Assert.Equal(token, TcAppSharedMethods.TokenTakenFromTickerChartURLPortocol);
                Assert.Equal(AppLoginType.TickerChartURLPortocol, GlobalFlags.LoginType);
                Assert.Equal("demo", AuthorizationSessionService.Instance.RenewBrowserTempToken(token).Data.UserName);
            }
            finally
            {
                TcAppSharedMethods.TokenTakenFromTickerChartURLPortocol = null;
                GlobalFlags.LoginType = kind;
            }
        }

        // A grid's To Excel writes each cell as the DDE server's item, which the server answers
        // from the symbol's quote.
        [Fact]
        public void GridToExcelItemIsAnsweredByTheDdeServer()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            var grid = new CustomGrid();
            grid.Cols.Add("Last", "Last", 80);
            grid.Rows.Add("1010.SMP").Cells[0].Value = 12.5;
            var exported = Call(grid, "GetExportedData", GridExportingData.ExportGridDataOption.ExportToExcel);
            string item = ((string)exported.GetType().GetMethod("ExportDataString").Invoke(exported, null)).Trim();
            Assert.Equal("RS.1010.SMP$Last", item);

            QuotesTopicService.Instance.Start();
            var quote = new ConcurrentDictionary<string, TickerChartLive.Services.DataStreaming.FieldInfo>();
            quote["Last"] = new TickerChartLive.Services.DataStreaming.FieldInfo(TickerChartLive.Services.DataStreaming.FieldType.Double, "Last", "12.5");
            object snapshots = typeof(QuotesTopicService).GetField("_snapshotManager", Private).GetValue(QuotesTopicService.Instance);
            snapshots.GetType().GetMethod("Add").Invoke(snapshots, new object[] { "/0.1010.SMP", quote });
            var server = (nDdeServer)FormatterServices.GetUninitializedObject(typeof(nDdeServer));
            typeof(nDdeServer).GetField("quoteColumns", Private).SetValue(server, new System.Collections.Generic.HashSet<string> { "Last" });
            byte[] answer = server.Request(null, item, (int)NDde.Server.NDdeFormats.CF_TEXT);
            Assert.Equal(quote["Last"].FormattedValue, System.Text.Encoding.ASCII.GetString(answer));
        }

        // A DDE client's advise of a second column of a symbol it already advises asks the quotes
        // service for that column too (the server told the service only of a new symbol).
        [Fact]
        public void ADdeAdviseOfAnotherColumnOfTheSameSymbolAsksForThatColumn()
        {
            MarketHistoryTests.SignIn();
            var server = (nDdeServer)FormatterServices.GetUninitializedObject(typeof(nDdeServer));
            foreach (string set in new[] { "repository", "quoteColumns" })
                typeof(nDdeServer).GetField(set, Private).SetValue(server, new System.Collections.Generic.HashSet<string>());
            typeof(nDdeServer).GetField("adviseCounts", Private).SetValue(server, new System.Collections.Generic.Dictionary<string, int>());
            typeof(nDdeServer).GetField("syncLock", Private).SetValue(server, new object());
            typeof(nDdeServer).GetField("pendingUpdates", Private).SetValue(server, new System.Collections.Queue());
            QuotesTopicService.Instance.RegisterSubscriber(server);
            try
            {
                Assert.True((bool)Call(server, "OnStartAdvise", null, "RS.1120.TDWL$Last", (int)NDde.Server.NDdeFormats.CF_TEXT));
                Assert.True((bool)Call(server, "OnStartAdvise", null, "RS.1120.TDWL$Bid", (int)NDde.Server.NDdeFormats.CF_TEXT));
                var registered = (System.Collections.IDictionary)typeof(QuotesTopicService).GetField("_registeredSubscribers", Private).GetValue(QuotesTopicService.Instance);
                object info = registered[server];
                Assert.True(((System.Collections.IDictionary)info.GetType().GetProperty("Columns").GetValue(info)).Contains("Bid"));
            }
            finally
            {
                QuotesTopicService.Instance.UnRegisterSubscriber(server);
            }
        }

        // Ctrl+S (saving the workspace) and the other keys find their form through the focused
        // control; without a window manager Mono knows no active form, so the form holding the
        // keyboard focus stands for it (none was found, and every key did nothing).
        [Fact]
        public void ShortcutKeysFindTheFocusedControlOfTheFormThatHoldsTheFocus()
        {
            var form = new Form();
            var box = new TextBox { Name = "box" };
            form.Controls.Add(box);
            form.Show();
            try
            {
                box.Focus();
                Assert.Same(box, Win32Functions.Helpers.GetFocusControl());
            }
            finally
            {
                form.Close();
            }
        }

        // A form maximized on a monitor whose taskbar stands on its left takes the working area:
        // placed right of the taskbar and as wide as what is left (it was as wide as the monitor,
        // so it ran past the right edge by the taskbar's width).
        static bool ScreenWithLeftTaskbar(ref Screen __result)
        {
            __result = (Screen)typeof(Screen).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(bool), typeof(string), typeof(System.Drawing.Rectangle), typeof(System.Drawing.Rectangle) }, null)
                .Invoke(new object[] { true, "left-taskbar", new System.Drawing.Rectangle(0, 0, 1920, 1080), new System.Drawing.Rectangle(40, 0, 1880, 1080) });
            return false;
        }

        [Fact]
        public void MaximizedFormFitsTheWorkingAreaBesideALeftTaskbar()
        {
            var harmony = new HarmonyLib.Harmony("tests.left-taskbar");
            harmony.Patch(typeof(Screen).GetMethod("FromHandle"), new HarmonyLib.HarmonyMethod(typeof(ShellOtherTests).GetMethod(nameof(ScreenWithLeftTaskbar), BindingFlags.Static | BindingFlags.NonPublic)));
            IntPtr info = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32Functions.MINMAXINFO)));
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(new Win32Functions.MINMAXINFO(), info, false);
                Win32Functions.Helpers.WmGetMinMaxInfo(IntPtr.Zero, info);
                var maximized = (Win32Functions.MINMAXINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(info, typeof(Win32Functions.MINMAXINFO));
                Assert.Equal(new System.Drawing.Point(40, 0), maximized.ptMaxPosition);
                Assert.Equal(new System.Drawing.Point(1880, 1080), maximized.ptMaxSize);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(info);
                harmony.UnpatchAll("tests.left-taskbar");
            }
        }

        // The title bar's record button: the record dialog opens on a machine without the sound
        // input library (winmm), with the microphone off (its constructor threw there).
        [Fact]
        public void RecordDialogOpensWithoutASoundInputLibrary()
        {
            StandIn.Start();
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            using (var dialog = new TickerChartLive.Views.Dialogs.Recorder.RecordScreenDialog(TcAppSharedMethods.MainForm, null))
                Assert.False(TickerChartLive.Services.Recorder.ScreenRecorder.MicConnected);
        }

        // A recording with sound (a machine with a microphone, its input not opened here) makes its
        // video once both the screen capture and the microphone have stopped, whichever stops
        // first (the capture stopping first made it at once, closing the sound file while sound
        // still came; the microphone stopping first made it while frames still came).
        static int videosMade;
        static bool MadeAVideo() { videosMade++; return false; }
        static bool OneDevice(ref int __result) { __result = 1; return false; }
        static bool Skip() { return false; }

        [Fact]
        public void ARecordingWithSoundIsMadeOnceBothItsCaptureAndMicrophoneStopped()
        {
            var harmony = new HarmonyLib.Harmony("tests.video-recorder");
            Func<string, HarmonyLib.HarmonyMethod> prefix = name => new HarmonyLib.HarmonyMethod(typeof(ShellOtherTests).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic));
            Type recorderType = typeof(TickerChartLive.Services.Recorder.VideoRecorder), input = typeof(NAudio.Wave.WaveInEvent);
            harmony.Patch(input.GetProperty("DeviceCount").GetGetMethod(), prefix(nameof(OneDevice)));
            harmony.Patch(input.GetMethod("GetCapabilities"), prefix(nameof(Skip)));
            harmony.Patch(input.GetMethod("StartRecording"), prefix(nameof(Skip)));
            harmony.Patch(recorderType.GetMethod("ProduceTheVideo", Private), prefix(nameof(MadeAVideo)));
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                var recorder = TickerChartLive.Services.Recorder.VideoRecorder.Create();
                recorder.recordingBaseDir = Directory.CreateDirectory(Path.Combine(folder, "r")).FullName;
                recorder.RecordArea = new System.Drawing.Rectangle(0, 0, 8, 8);
                object audio = recorderType.GetField("_audio", Private).GetValue(recorder);
                Action microphoneStops = () => ((EventHandler<NAudio.Wave.StoppedEventArgs>)input.GetField("RecordingStopped", Private).GetValue(audio))(audio, new NAudio.Wave.StoppedEventArgs());
                Action captureStops = () =>
                {
                    recorder.StopRecording();
                    var capture = (TickerChartMedia.Video.ScreenCaptureStream)recorderType.GetField("_frameSelector", Private).GetValue(recorder);
                    while (capture.IsRunning) Thread.Sleep(10);
                };

                videosMade = 0;
                recorder.StartRecording();
                captureStops();
                Assert.Equal(0, videosMade);
                microphoneStops();
                Assert.Equal(1, videosMade);

                // The sound file is closed, as the production (not run here) does.
                ((IDisposable)recorderType.GetField("_waveWriter", Private).GetValue(recorder)).Dispose();
                videosMade = 0;
                recorder.StartRecording();
                microphoneStops();
                Assert.Equal(0, videosMade);
                captureStops();
                Assert.Equal(1, videosMade);
            }
            finally
            {
                harmony.UnpatchAll("tests.video-recorder");
                Directory.Delete(folder, true);
            }
        }

        // A cloud workspace's author card lists the author's mobile number among the contact rows,
        // as entered (the card filled it only in Arabic, so its row stayed hidden).
        [Fact]
        public void CloudWorkspaceAuthorCardListsTheMobileNumber()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            var card = TickerChartLive.Views.ToolTips.CloudWorkSpace.CloudWorkSpaceAuthorToolTip.Instance;
            card.AuthorIdentifier = "author1";
            Assert.NotEqual(IntPtr.Zero, card.Handle);
            // The control it is shown over, as ToolTipService.Show gives it.
            typeof(FenvoVo.ToolTips.CustomToolTipBase).GetProperty("ParentControl", Private).SetValue(card, new Form());
            var profile = new TickerChartLive.Services.CloudWorkSpaces.CloudWorkSpaceAuthorProfileInfo { Identifier = "author1", Name = "Author", Mobile = "+965-1234" };
            Call(card, "GetProfileByIdentifier_CallBack", new CloudWorkSpacesResponse<TickerChartLive.Services.CloudWorkSpaces.CloudWorkSpaceAuthorProfileInfo>(true, false, profile, TickerChartLive.Services.CloudWorkSpaces.CloudWorkSpacesErrorCode.NONE));
            Assert.Equal("+965-1234", ((Control)card.GetType().GetField("lblMobileNumber", Private).GetValue(card)).Text);
        }
    }
}
