/*
 * The main multi-document window of the desktop application. Its constructor runs process-wide
 * startup (machine key, updater, subscriptions, URL protocol, workspace) and builds the dock
 * panel, main menu and toolbar strips. MDI_Load then prepares the workspaces, settles the login
 * type, starts the data and feature services, and reveals the form by raising its opacity. The one
 * instance is published through the static Instance and TcAppSharedMethods.MainForm, and several
 * members reach it through those rather than through this. The ticker tape, news tape and one
 * market summary strip per selected market live as dock holders in a ToolBarManager, and closing
 * saves their layout, the pages and the properties before ending the process.
 */
using Common;
using Common.Animation;
using Common.Interfaces;
using Common.ServerLogger;
using Microsoft.Win32;
using My.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.MovableToolbar;
using TickerChartDocking.Docking;
using TickerChartInd;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationUpdater;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AutoSave;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.GUID;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.Notes;
using TickerChartLive.Services.Page;
using TickerChartLive.Services.PendingTasks;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Server;
using TickerChartLive.Services.Shortcut;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Services.UploadFilterEquation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Views.Controls.Announcement;
using TickerChartLive.Views.Controls.MainMenu;
using TickerChartLive.Views.Controls.MarketSummary;
using TickerChartLive.Views.Controls.StatusBar;
using TickerChartLive.Views.Controls.TickerTape;
using TickerChartLive.Views.Controls.ToolsToolBar;
using TickerChartLive.Views.Dialogs.Login;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.ToolTips.MarketWatch;
using TickerChartLive_Properties;
using ObtaRia;
using My;

namespace TickerChartLive.Views.Screens.TickerChartMDI
{
    /// <summary>
    /// The form starts with Opacity 0 in InitializeComponent, and only CloseSplashScreen raises it,
    /// so the window stays invisible while the constructor and MDI_Load run.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class MDI : CustomMainForm
    {
        /// <summary>
        /// Component container released in Dispose when disposing is true; InitDesigner assigns a
        /// new container to this field after InitializeComponent has created one.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Command-line arguments read once in MDI_Load, where they are passed to
        /// ProcessApplicationParameters with isApplicationIsRunning set to false.
        /// </summary>
        public string[] Args;
        /// <summary>
        /// Created in InitDesigner, not in InitializeComponent. Its Contents are the docked screens
        /// that SetAutoHideState walks, RestartAllOpenedScreens resets and MDI_FormClosing counts
        /// before saving the default page.
        /// </summary>
        internal TickerChartDocking.Docking.DockPanel dockPanel;
        /// <summary>
        /// InitializeComponent hooks Resize before it sets ClientSize, so MDI_Layout can run while
        /// this is still null. That is why the layout methods test it before doing anything.
        /// </summary>
        public MainMenuLiveItemsControl MainMenu;
        /// <summary>
        /// Created in BuildToolbars. It holds a dock holder for each tape and market summary strip,
        /// its ToolBarsLayout string is restored from settings during startup, and it is written
        /// back to MainFormSettings on close.
        /// </summary>
        public ToolBarManager ToolBarManager;
        /// <summary>
        /// The Shown flag of this tape's holder is forwarded to SubscribeUnsubscribe through
        /// ToolBarManager_ToolBarVisibleChanged, so showing and hiding the strip drive its
        /// subscription.
        /// </summary>
        public TickerTapeControl CustomTickerTape;
        public AnnouncementsTapeControl _AnnouncementsTapeControl;
        /// <summary>
        /// One control per entry of MarketsSummariesSettings.SelectedMarkets, in the same order.
        /// BuildMarketSummariesToolBars disposes and recreates the whole list, and list position n
        /// gives dock line n + 1.
        /// </summary>
        public List<MarketSummaryControl> ToolbarMarketSummaries;
        /// <summary>
        /// Not managed by ToolBarManager; it is added straight to the form's controls, and its
        /// items follow the broker connection state.
        /// </summary>
        public ToolbarToolsControl ToolsToolBar;
        /// <summary>
        /// Also published as TcAppSharedMethods.MainForm_StatusBar so shared code can reach it.
        /// </summary>
        public MDIStatusBarControl pnlStatusBar;
        /// <summary>
        /// Created in StartTicketChartLiveNeededComponents, after the quote service has started;
        /// MDI_FormClosing uses it to save the default page.
        /// </summary>
        public clsPage PageManager;
        /// <summary>
        /// Created only when GlobalFlags.IsMac is false, so it stays null on that platform.
        /// </summary>
        public nDdeServer NDdeServerOnDemand;

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Resize += new EventHandler(this.MDI_Layout);
            this.Load += new EventHandler(this.MDI_Load);
            this.FormClosing += new FormClosingEventHandler(this.MDI_FormClosing);
            this.MdiChildActivate += new EventHandler(this.MDI_MdiChildActivate);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDI));
            this.SuspendLayout();
            // 
            //MDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.ClientSize = new System.Drawing.Size(1287, 471);
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.IsMdiContainer = true;
            this.Name = "MDI";
            this.Opacity = 0.0D;
            this.Text = "TickerChart Live";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Get Instance of Main Frame
        /// </summary>
        public static MDI Instance { get; private set; }
        /// <summary>
        /// Handles arguments handed to the already running instance. It first checks whether any
        /// modal dialog is open and passes that flag, with isApplicationIsRunning true, to the
        /// files service. Any exception is logged rather than thrown back to the caller.
        /// </summary>
        public void ProcessParameters(object sender, string[] args)
        {
            try
            {
                bool appHasAnOpenDialog = FormUtils.ApplicationHasAnOpenModal();
                TickerChartFilesService.ProcessApplicationParameters(args, isApplicationIsRunning: true, appHasAnOpenDialog);


            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Ctor

        public MDI()
        {
            // The machine key is read first, before the updater, the subscriptions and the
            // workspace are set up below.
            Turkish_Brivebex.BrivebexCompany.ReadMachineKeyFromRegistryWithSplash();


            // The message filter sees mouse messages for every form in the process, not only this
            // one.
            Application.AddMessageFilter(new GlobalMouseHandler());
            // Login starts as Registered; DetermineApplicationLoginType in MDI_Load may later
            // change it to Visitor.
            GlobalFlags.LoginType = AppLoginType.Registered;

            TcAppSharedMethods.MainForm = this;


            // Both updater properties are set before CopyUpdaterAndCheckNewUpdates and
            // CopyWinRosEXE, which run right after and work from them.
            ApplicationUpdaterService.Instance.MutexID = LiveConstants.LIVE_APP_UPDATER_MUTEX_ID;

            ApplicationUpdaterService.Instance.Resources_WinRos = My.Resources.Resources.WinrosEXE;

            ApplicationUpdaterService.Instance.CopyUpdaterAndCheckNewUpdates();
            ApplicationUpdaterService.Instance.CopyWinRosEXE();

            CurrentSubscriptionsService.Instance.Init();

            // Registers the URL scheme in HKEY_CLASSES_ROOT, then the file icons; the method
            // returns without writing when the user is not an administrator.
            RegisterApplicationURLPortocol();
            TickerChartFilesService.RegisterTickerChartFilesIcons();

            // Instance is set before InitializeComponent and the Init methods because members such
            // as SetAutoHideState, GetVisibleMarketSummaryToolbars and
            // MBI_Toolbars_AutoHideAll_DropDownOpen go through Instance rather than this.
            Instance = this;
            TcAppSharedMethods.MainForm = this;
            TcAppSharedMethods.InitWorkSpace();


            // Hooks Resize, Load, FormClosing and MdiChildActivate and sets Opacity to 0. It must
            // come before InitDesigner, which adds the dock panel and menu to the same form.
            InitializeComponent();

            TcAppSharedMethods.InitApplication();
            InitControlBox();

            // InitDesigner must run before InitComponents, which colours dockPanel and whose
            // BuildToolbarToolsBar sets its paddings. A null dockPanel there would throw inside
            // InitComponents' catch and leave every toolbar unbuilt.
            InitDesigner();

            InitComponents();

            // External components receive the application properties only after the toolbars
            // exist; the reverse step, CollectPropertiesFromExternalComponents, runs in
            // MDI_FormClosing.
            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.InitPropertiesInExternalComponents();

            // The open-application action goes to the server log; the matching close entry is sent
            // by SendImmediateLog in MDI_FormClosing.
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpenApplication, "", "");
            // Local-only start and version lines for two further loggers, using the version held
            // by ApplicationStateService.
            ALNORAServerLogger.Instance.LogInfoLocally("ALNORA: App Started  TC Line " + " - Platform: Desktop");
            ALNORAServerLogger.Instance.LogInfoLocally($"ALNORA:    App Version ({ApplicationStateService.Instance.ApplicationVersion})");
            TalsaTroServerLogger.Instance.LogInfoLocally("Renvonex Capital: App Started  TC Line " + " - Platform: Desktop");
            TalsaTroServerLogger.Instance.LogInfoLocally($"Renvonex Capital:    App Version ({ApplicationStateService.Instance.ApplicationVersion})");

            // Captions of the three auto-hide items whose ticks
            // MBI_Toolbars_AutoHideAll_DropDownOpen keeps in step with the saved visibility; the
            // numeric argument is passed to the translator as given.
            expandMenuSubitem.Text = TcTextTranslation.ArabizingFormText(Translations.mnuExpand_Caption, 090);
            autohideMenuSubitem.Text = TcTextTranslation.ArabizingFormText(Translations.mnuAutoHide_Caption, 091);
            collapseMenuSubitem.Text = TcTextTranslation.ArabizingFormText(Translations.mnuCollapse_Caption, 092);
        }

        #endregion

      

        #region Methods
        /// <summary>
        /// Builds the dock panel and the main menu, wires their events and adds both to the form.
        /// Any exception is logged, which leaves dockPanel or MainMenu possibly unassigned for the
        /// steps that follow.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.components = new System.ComponentModel.Container();
                
                dockPanel = new TickerChartDocking.Docking.DockPanel();
                // Keeps ActiveChild pointing at the content the dock panel reports as active.
                this.dockPanel.ActiveContentChanged += new System.EventHandler(DockPanel1_DockControlActivated);
                // Layout stays suspended while both controls are configured and added.
                // ResumeLayout(false) at the end resumes it without forcing an immediate layout
                // pass.
                SuspendLayout();




                dockPanel.ActiveAutoHideContent = null;
                dockPanel.DefaultFloatWindowSize = new System.Drawing.Size(450, 300);
                dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                dockPanel.DockPaddingLeft = 0;
                dockPanel.DockPaddingRight = 0;
                dockPanel.Location = new System.Drawing.Point(5, 45);
                dockPanel.Name = "cew";
                dockPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
                dockPanel.Size = new System.Drawing.Size(1277, 421);
                dockPanel.TabIndex = 4;
                // The dock panel starts with the saved toolbar visibility, the same setting
                // SetAutoHideState writes.
                dockPanel.ToolbarVisibility = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility;

                MainMenu = new MainMenuLiveItemsControl();
                // The four auto-hide menu entries use the same handlers that the base form's
                // screen-bar overrides call, so both paths end in SetAutoHideState.
                this.MainMenu.mnuAutoHideAll.DropDownOpening += new System.EventHandler(this.MBI_Toolbars_AutoHideAll_DropDownOpen);
                this.MainMenu.mnuAutoHideShowAll.Click += new System.EventHandler(this.MBI_Toolbars_AutoHide_ShowAll_Activate);
                this.MainMenu.mnuAutoHideAutoHide.Click += new System.EventHandler(this.MBI_Toolbars_AutoHide_AutoHide_Activate);
                this.MainMenu.mnuAutoHideHideAll.Click += new System.EventHandler(this.MBI_Toolbars_AutoHide_HideAll_Activate);
                // Width changes made by ResizeMenu come back through this event and trigger
                // RepositionMenu.
                this.MainMenu.SizeChanged += new System.EventHandler(MainMenuSizeChanged);

                MainMenu.BackColor = Color.Transparent;
                // With Dock None and AutoSize false the menu is sized and placed only by
                // ResizeMenu and RepositionMenu. Its height equals TitleHeight, so it sits in the
                // title strip beside the control box.
                MainMenu.Dock = DockStyle.None;
                MainMenu.Anchor = AnchorStyles.Top;
                MainMenu.AutoSize = false;
                MainMenu.Height = TitleHeight;

                // Controls added earlier sit higher in the Windows Forms z-order, so the menu is
                // drawn above the dock panel that is added next.
                Controls.Add(MainMenu);
                Controls.Add(dockPanel);
                ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Applies theme colours and the reading direction, then builds the toolbars. Any exception
        /// is logged and the remaining steps are skipped.
        /// </summary>
        private void InitComponents()
        {
            try
            {
                BackColor = ObtaRia.Main.CurrentTheme.MainForm_BackColor;
                dockPanel.DockBackColor = ObtaRia.Main.CurrentTheme.DockPanelBackColor;
                dockPanel.DockInternalBorderColor = ObtaRia.Main.CurrentTheme.DockPanelInternalBorderColor;
                dockPanel.Dock = DockStyle.Fill;
                
                // RightToLeft is set on the form before BuildToolbars because ToolBarManager and
                // each tape and summary strip copy this.RightToLeft when they are created.
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                    dockPanel.RightToLeft = RightToLeft.Yes;
                    dockPanel.RightToLeft = RightToLeft.Yes;
                    dockPanel.RightToLeftLayout = true;


                }
                else
                {
                    // In the left-to-right case the font controller is told the interface is not
                    // Arabic; the Arabic branch leaves it unchanged.
                    clsFontController.Instance().Arabic = false;
                }

                BuildToolbars();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
          
        }

        /// <summary>
        /// Writes the usual Windows URL protocol layout under HKEY_CLASSES_ROOT: a default value of
        /// "URL:tickerchartlive", an empty "URL Protocol" value, and shell\open\command set to the
        /// quoted executable path followed by "%1". A link using that scheme thus starts the
        /// executable with the link as its argument.
        /// </summary>
        public void RegisterApplicationURLPortocol()
        {
            try
            {
                // Writes to HKEY_CLASSES_ROOT normally need elevated rights, so non-administrators
                // skip registration entirely and nothing is logged.
                if (!Common.OsUtils.IsAdminstratorUser()) return;
                string productCode = "tickerchartlive";
                RegistryKey key = Registry.ClassesRoot.CreateSubKey(productCode);

                key.SetValue("", "URL:" + productCode);
                key.SetValue("URL Protocol", "");
                Registry.ClassesRoot.CreateSubKey(productCode + @"\DefaultIcon");
                Registry.ClassesRoot.CreateSubKey(productCode + @"\Shell");
                RegistryKey subKey = Registry.ClassesRoot.CreateSubKey(productCode + @"\Shell\open\Command");
                subKey.SetValue("", "\"" + System.Windows.Forms.Application.ExecutablePath + "\" \"%1\"");
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The base form handles the toggle first; the shared method then adjusts the control box,
        /// the main menu and the expert-mode button.
        /// </summary>
        protected override void OnExpertModeToggled(object sender, EventArgs e)
        {
            base.OnExpertModeToggled(sender, e);
            TcAppSharedMethods.OnExpertModeToggled(ControlBoxMainContainer, MainMenu, btnEnterExpertMode);
        }

        /// <summary>
        /// The base form's expand, auto-hide and collapse requests map to the Expanded, AutoHidden
        /// and Collapsed handlers. The original sender is passed on, so it decides which log action
        /// those handlers record.
        /// </summary>
        protected override void ExpandScreenBarRequested(object sender, EventArgs e)
        {
            base.ExpandScreenBarRequested(sender, e);
            MBI_Toolbars_AutoHide_ShowAll_Activate(sender, e);
        }

        protected override void AutoHideScreenBarRequested(object sender, EventArgs e)
        {
            base.AutoHideScreenBarRequested(sender, e);
            MBI_Toolbars_AutoHide_AutoHide_Activate(sender, e);
        }

        /// <summary>
        /// Refreshes the ticks of the auto-hide items before the base form's context menu shows
        /// them.
        /// </summary>
        protected override void AutoHideContextOpening(object sender, CancelEventArgs e)
        {
            base.AutoHideContextOpening(sender, e);
            MBI_Toolbars_AutoHideAll_DropDownOpen(sender, e);
        }

        /// <summary>
        /// Works as a toggle: with no recording running it starts recording this form and its dock
        /// panel, otherwise it stops the current recording.
        /// </summary>
        protected override void OnExtaClicked(object sender, EventArgs e)
        {
            if (!TcAppSharedMethods.IsRecording)
            {
                TcAppSharedMethods.RecordSpecificWindow(null, this, this.dockPanel);
            }
            else
            {
                TcAppSharedMethods.MBI_RecordStop_Activate(sender, e);
            }
        }

        protected override void CollapsScreenBarRequested(object sender, EventArgs e)
        {
            base.CollapsScreenBarRequested(sender, e);
            MBI_Toolbars_AutoHide_HideAll_Activate(sender, e);
        }

        /// <summary>
        /// Chooses between the menu's natural width and a width clipped to leave room for the
        /// control box plus a 25-pixel margin. The form's Width is used in both directions, and an
        /// exception is logged rather than thrown.
        /// </summary>
        private void ResizeMenu()
        {
            try
            {
                if (this.MainMenu == null)
                {
                    return;
                }

                int menuActualSize = this.MainMenu.MeasureSize().Width;
                int controlBoxWidth = ControlBoxMainContainer.Width + 25;
               
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    // Right-to-left example: Width 1287, measured menu 1000 gives minimumX 287.
                    // With the control box at X 5 and 100 wide, 287 >= 5 + 125, so the natural
                    // width is kept. Otherwise the width becomes 1287 - 130 = 1157.
                    int minimumX = this.Width - menuActualSize;
                    this.MainMenu.UseCalcualtedWidth = minimumX >= ControlBoxMainContainer.Location.X + controlBoxWidth;

                    // The width is left alone while minimized, because the form's Width then does
                    // not reflect its normal size.
                    if (!this.MainMenu.UseCalcualtedWidth && WindowState != FormWindowState.Minimized)
                    {
                        this.MainMenu.Width = this.Width - (ControlBoxMainContainer.Location.X + controlBoxWidth);
                    }
                }
                else
                {
                    // Left-to-right example: Width 1287 and a control box 100 wide give maximumX
                    // 1162. A 900-pixel menu at BorderThickness 4 ends at 904 < 1162 and keeps its
                    // natural width, while a 1200-pixel menu is clipped to 1162.
                    int maximumX = this.Width - controlBoxWidth;

                    // The Y of 1 set here is replaced by 0 when MDI_Layout calls RepositionMenu
                    // right after.
                    this.MainMenu.Location = new Point(BorderThickness, 1);
                    this.MainMenu.UseCalcualtedWidth = this.MainMenu.Location.X + menuActualSize < maximumX;

                    if (!this.MainMenu.UseCalcualtedWidth && WindowState != FormWindowState.Minimized)
                    {
                        this.MainMenu.Width = this.Width - controlBoxWidth;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

      


        /// <summary>
        /// Places the menu at the top edge. In right-to-left mode it is right-aligned, so its X
        /// depends on the width ResizeMenu has just set: a 1157-wide menu in a 1287-wide form goes
        /// to X 130.
        /// </summary>
        private void RepositionMenu()
        {
            try
            {
                if (this.MainMenu == null)
                {
                    return;
                }

                if (this.RightToLeft == RightToLeft.Yes)
                {
                    this.MainMenu.Location = new Point(this.Width - this.MainMenu.Width, 0);
                }
                else
                {
                    this.MainMenu.Location = new Point(BorderThickness, 0);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A width change moves a right-aligned menu, so its position is recomputed first; it is
        /// then measured again and repainted.
        /// </summary>
        private void MainMenuSizeChanged(object sender, EventArgs e)
        {
            RepositionMenu();
            this.MainMenu.MeasureSize();
            this.MainMenu.Refresh();
        }

        /// <summary>
        /// Runs on every Resize. ResizeMenu must come before RepositionMenu because the
        /// right-to-left X is computed from the menu's final width.
        /// </summary>
        public void MDI_Layout(object sender, EventArgs e)
        {
            if (this.MainMenu == null)
            {
                return;
            }

            ResizeMenu();


            RepositionMenu();
        }

        private void BuildToolbars()
        {
            try
            {
                ToolBarManager = new ToolBarManager(this, this, RightToLeft);
                ToolBarManager.ToolBarVisibleChanged += ToolBarManager_ToolBarVisibleChanged;

                BuildTickertape();
                BuildToolbarMarketSummary();
                BuildNewsTape();
                BuildToolbarToolsBar();
                BuildStatusBar();

                // The dock areas are invalidated once, after every holder has been added.
                ToolBarManager.InvalidateDockAreas();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only the ticker tape holder is acted on; events for any other holder pass through
        /// without effect.
        /// </summary>
        private void ToolBarManager_ToolBarVisibleChanged(ToolBarDockHolder holder)
        {
            try
            {
                if (holder.Control == CustomTickerTape)
                {
                    this.CustomTickerTape.SubscribeUnsubscribe(holder.Shown);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the tape holders at their default places and flips the Shown state of the strip
        /// named by type. Example: with TickerTape and the tape shown, the captured flag becomes
        /// false and the new holder is hidden. MarketSummaryTape flips neither tape and only
        /// rebuilds the summaries. Exceptions are not caught here.
        /// </summary>
        public void InforceDefaultToolBarsLocation(ToolBarType type)
        {
           
            // Drawing is suspended for the whole rebuild; the finally block resumes it even when a
            // step throws.
            DrawingUtils.beginUpdate(this);
            try
            {
                // Shown states are read before ClearHolders, since the holders they come from are
                // discarded by it.
                ToolBarDockHolder holder = ToolBarManager.GetHolder(this.CustomTickerTape);
                bool shownOfTickerTape = holder.Shown;
                bool isTickerTape = type == ToolBarType.TickerTape;

                ToolBarDockHolder holderOfAnnouncements = ToolBarManager.GetHolder(this._AnnouncementsTapeControl);
                bool shownOfAnnouncements = holderOfAnnouncements.Shown;
                bool isAnnouncements = type == ToolBarType.AnnouncementsTape;

                if (isTickerTape) shownOfTickerTape = !shownOfTickerTape;
                if(isAnnouncements) shownOfAnnouncements = !shownOfAnnouncements;
                

                ToolBarManager.ClearHolders();

                LineHolder line = new LineHolder(0);
                ToolBarDockHolder tickerTapeHolder = ToolBarManager.AddControl(this.CustomTickerTape, DockStyle.Top);
                tickerTapeHolder.ToolbarTitle = TcTextTranslation.ArabizingFormText(Translations.mhd_Tickertape_Caption, 086);
                tickerTapeHolder.AllowedBorders = AllowedBorders.All & ~(AllowedBorders.Bottom);
                tickerTapeHolder.LineHolder = line;
                tickerTapeHolder.Tag = "بيانات مباشرة";
                ColumnHolder column = new ColumnHolder(0, tickerTapeHolder, 1000);
                tickerTapeHolder.Control.BarSize = 1000;
                tickerTapeHolder.ColumnHolder = column;
                line.AddColumn(column);
                tickerTapeHolder.Resizeable = true;
                tickerTapeHolder.PreferredDockedArea.InvaildateArea();

                LineHolder lineAnnouncements = new LineHolder(2);
                ToolBarDockHolder announcementsHolder = ToolBarManager.AddControl(this._AnnouncementsTapeControl, DockStyle.Bottom);
                announcementsHolder.ToolbarTitle = TcTextTranslation.ArabizingFormText(Translations.NewsTape_Caption, 168);
                announcementsHolder.AllowedBorders = AllowedBorders.All & ~(AllowedBorders.Bottom);
                announcementsHolder.LineHolder = lineAnnouncements;
                announcementsHolder.Tag = "بيانات مباشرة";
                ColumnHolder columnAnnouncemts = new ColumnHolder(0, announcementsHolder, 0);
                // The news tape's bar size is its measured width plus 13 here, while BuildNewsTape
                // starts it at a fixed 1000.
                announcementsHolder.Control.BarSize = this._AnnouncementsTapeControl.ActualSize.Width + 13;
                announcementsHolder.ColumnHolder = columnAnnouncemts;
                lineAnnouncements.AddColumn(columnAnnouncemts);
                announcementsHolder.Resizeable = true;
                announcementsHolder.PreferredDockedArea.InvaildateArea();


                // The holders are fetched again because AddControl created new ones; the
                // references read at the top belong to the cleared holders.
                holder = ToolBarManager.GetHolder(this.CustomTickerTape);
                holderOfAnnouncements = ToolBarManager.GetHolder(this._AnnouncementsTapeControl);

                // Shown is assigned only to hide a strip. When the toggled tape ends up shown, the
                // visibility handler is called directly so its Shown flag still reaches
                // SubscribeUnsubscribe.
                if (!(shownOfTickerTape))
                {
                    holder.Shown = false;
                    holder.PreferredDockedArea.InvaildateArea();
                }
                else if (isTickerTape)
                {
                    ToolBarManager_ToolBarVisibleChanged(holder);
                }

                if (!(shownOfAnnouncements))
                {
                    holderOfAnnouncements.Shown = false;
                    holderOfAnnouncements.PreferredDockedArea.InvaildateArea();
                }
                else if (isAnnouncements)
                {
                    ToolBarManager_ToolBarVisibleChanged(holderOfAnnouncements);
                }

                // Summary strips are rebuilt last, one per entry in SelectedMarkets, which
                // ShowMarketSummary may just have changed.
                BuildMarketSummariesToolBars();
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        private void BuildTickertape()
        {
            try
            {
                this.CustomTickerTape = new TickerTapeControl();
                CustomTickerTape.BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;
                CustomTickerTape.RightToLeft = this.RightToLeft;
                CustomTickerTape.Size = new Size(330, 30);
                Controls.Add(this.CustomTickerTape);

                LineHolder line = new LineHolder(0);
                ToolBarDockHolder tickerTapeHolder = ToolBarManager.AddControl(this.CustomTickerTape, DockStyle.Top);
                tickerTapeHolder.ToolbarTitle = TcTextTranslation.ArabizingFormText(Translations.mhd_Tickertape_Caption, 086);
                tickerTapeHolder.AllowedBorders = AllowedBorders.All & ~(AllowedBorders.Bottom);
                tickerTapeHolder.LineHolder = line;
                tickerTapeHolder.Tag = "بيانات مباشرة";
                ColumnHolder column = new ColumnHolder(401, tickerTapeHolder, 1000);
                tickerTapeHolder.Control.BarSize = 1000;
                tickerTapeHolder.ColumnHolder = column;
                line.AddColumn(column);
                tickerTapeHolder.Resizeable = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void BuildNewsTape()
        {
            try
            {
                this._AnnouncementsTapeControl = new AnnouncementsTapeControl();
                
                _AnnouncementsTapeControl.BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;
                _AnnouncementsTapeControl.RightToLeft = this.RightToLeft;
                _AnnouncementsTapeControl.Size = new Size(1020, 30);
                Controls.Add(this._AnnouncementsTapeControl);


                LineHolder line = new LineHolder(2);
                ToolBarDockHolder announcementsHolder = ToolBarManager.AddControl(this._AnnouncementsTapeControl, DockStyle.Bottom);
                announcementsHolder.ToolbarTitle = TcTextTranslation.ArabizingFormText(Translations.NewsTape_Caption, 168);
                announcementsHolder.AllowedBorders = AllowedBorders.All & ~(AllowedBorders.Bottom);
                announcementsHolder.LineHolder = line;
                announcementsHolder.Tag = "بيانات مباشرة";
                ColumnHolder column = new ColumnHolder(0, announcementsHolder, 1000);
                announcementsHolder.Control.BarSize = 1000;
                announcementsHolder.ColumnHolder = column;
                line.AddColumn(column);
                announcementsHolder.Resizeable = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Converts the single-market setting into the list form. A stored market "X" becomes
        /// SelectedMarkets ["X"] and the old value is cleared, so this runs once. With neither
        /// setting present the list becomes [""], one strip with an empty abbreviation. This method
        /// has no catch, so an exception ends BuildToolbars before the news tape is built.
        /// </summary>
        private void BuildToolbarMarketSummary()
        {
            string marketFromSettings = ApplicationStateService.Instance.ApplicationProperties.MarketSummaryProperties.SelectedMarket;
            if (!string.IsNullOrEmpty(marketFromSettings))
            {
                ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets = new List<string> { marketFromSettings };
                ApplicationStateService.Instance.ApplicationProperties.MarketSummaryProperties.SelectedMarket = string.Empty;
            }
            else if (ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets == null)
            {
                ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets = new List<string> { string.Empty };
            }

            ToolbarMarketSummaries = new List<MarketSummaryControl>();

            BuildMarketSummariesToolBars();
        }

        private void BuildMarketSummariesToolBars()
        {
            foreach (MarketSummaryControl toolbarToBeRemoved in ToolbarMarketSummaries)
            {
                toolbarToBeRemoved.Dispose();
                ToolBarManager.RemoveControl(toolbarToBeRemoved);
            }
            ToolbarMarketSummaries.Clear();

            int lineIndex = 1;
            foreach (string market in ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets)
            {
                MarketSummaryControl marketSummaryControl = AddMarketSummaryControl(lineIndex);

                marketSummaryControl.MarketAbrv = market;
                // Every strip is given the same settings object, not a copy.
                marketSummaryControl.Properties = ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings;

                ++lineIndex;
            }

            foreach (MarketSummaryControl marketSummaryControl in ToolbarMarketSummaries)
            {
                ToolBarManager.GetHolder(marketSummaryControl).PreferredDockedArea.InvaildateArea();
            }
        }

        /// <summary>
        /// Assigns the shared settings again to each strip so every control's Properties setter
        /// runs after a settings change.
        /// </summary>
        public void MarketSummaryPropertiesChanged()
        {
            foreach (MarketSummaryControl marketSummaryControl in ToolbarMarketSummaries)
            {
                marketSummaryControl.Properties = ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings;
            }
        }

        /// <summary>
        /// Rewrites SelectedMarkets from the strips that are visible now and appends the requested
        /// market. Example: A visible, B hidden, show C gives [A, C]. Requesting a market that is
        /// already visible lists it twice. The holders are then rebuilt without toggling either
        /// tape.
        /// </summary>
        public void ShowMarketSummary(string marketAbrv)
        {
            ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Clear();
            foreach (MarketSummaryControl marketSummaryControl in ToolbarMarketSummaries)
            {
                if (marketSummaryControl.Visible)
                {
                    ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Add(marketSummaryControl.MarketAbrv);
                }
            }

            ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Add(marketAbrv);
            InforceDefaultToolBarsLocation(ToolBarType.MarketSummaryTape);
        }

        /// <summary>
        /// Hides only the first strip with that abbreviation and leaves SelectedMarkets untouched,
        /// so MDI_FormClosing still saves the strip; an unknown abbreviation does nothing.
        /// </summary>
        public void HideMarketSummary(string marketAbrv)
        {
            MarketSummaryControl marketSummaryControl = GetMarketSummaryControl(marketAbrv);
            if (marketSummaryControl != null)
            {
                ToolBarManager.GetHolder(marketSummaryControl).Shown = false;
                ToolBarManager.GetHolder(marketSummaryControl).PreferredDockedArea.InvaildateArea();
            }
        }

        /// <summary>
        /// Linear search using ordinal string equality; returns the first match, or null when none
        /// matches or the list is empty.
        /// </summary>
        private MarketSummaryControl GetMarketSummaryControl(string marketAbrv)
        {
            foreach (MarketSummaryControl marketSummaryControl in ToolbarMarketSummaries)
            {
                if (marketSummaryControl.MarketAbrv == marketAbrv)
                {
                    return marketSummaryControl;
                }
            }

            return null;
        }

        /// <summary>
        /// The line index serves as the dock line, as the column argument and in the tag, while the
        /// control's 1020-pixel width is used as the column and bar size. The control is added to
        /// ToolbarMarketSummaries before being returned.
        /// </summary>
        private MarketSummaryControl AddMarketSummaryControl(int lineIndex)
        {
            string name = "شريط بيانات اخري";

            MarketSummaryControl tmpMarketSummaryControl = new MarketSummaryControl();
            tmpMarketSummaryControl.RightToLeft = this.RightToLeft;
            tmpMarketSummaryControl.Size = new Size(1020, 30);
            Controls.Add(tmpMarketSummaryControl);

            LineHolder line = new LineHolder(lineIndex);
            ToolBarDockHolder tmpStatisticsToolbar = ToolBarManager.AddControl(tmpMarketSummaryControl,DockStyle.Top);
            tmpStatisticsToolbar.ToolbarTitle = TcTextTranslation.ArabizingFormText(Translations.mhd_MarketSummary_Caption, 084);
            tmpStatisticsToolbar.AllowedBorders = AllowedBorders.All & ~(AllowedBorders.Bottom);
            tmpStatisticsToolbar.LineHolder = line;
            tmpStatisticsToolbar.Tag = lineIndex == 1 ? name : $"{name} - {lineIndex}";
            ColumnHolder column = new ColumnHolder(lineIndex, tmpStatisticsToolbar, tmpMarketSummaryControl.Width);
            tmpStatisticsToolbar.Control.BarSize = tmpMarketSummaryControl.Width;
            tmpStatisticsToolbar.ColumnHolder = column;
            tmpStatisticsToolbar.PreferredDockedArea.Invalidate();
            line.AddColumn(column);

            ToolbarMarketSummaries.Add(tmpMarketSummaryControl);

            return tmpMarketSummaryControl;
        }

        /// <summary>
        /// The 4-pixel dock padding goes on the right for Arabic and on the left otherwise.
        /// </summary>
        private void BuildToolbarToolsBar()
        {
            ToolsToolBar = new ToolbarToolsControl();
            if (GlobalFlags.IsArabic)
            {
                dockPanel.DockPaddingLeft = 0;
                dockPanel.DockPaddingRight = 4;
            }
            else
            {
                dockPanel.DockPaddingLeft = 4;
                dockPanel.DockPaddingRight = 0;
            }
            // Initial visibility comes from the saved ShowToolbarTools setting.
            ToolsToolBar.Visible = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ShowToolbarTools;
            Controls.Add(ToolsToolBar);
        }

        /// <summary>
        /// A 30-pixel bar docked at the bottom. Any exception is logged, which leaves
        /// MainForm_StatusBar unset.
        /// </summary>
        private void BuildStatusBar()
        {
            try
            {
                this.pnlStatusBar = new MDIStatusBarControl();
                this.pnlStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.pnlStatusBar.Height = 30;

                Controls.Add(this.pnlStatusBar);

        
                TcAppSharedMethods.MainForm_StatusBar = this.pnlStatusBar;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

     

        /// <summary>
        /// Reads the list through Instance rather than this. The set collapses duplicate
        /// abbreviations and holds only strips whose Visible is true.
        /// </summary>
        public HashSet<string> GetVisibleMarketSummaryToolbars()
        {
            HashSet<string> strHashSet = new HashSet<string>();
            foreach (MarketSummaryControl marketSummaryControl in Instance.ToolbarMarketSummaries)
            {
                if (marketSummaryControl.Visible)
                {
                    strHashSet.Add(marketSummaryControl.MarketAbrv);
                }
            }
            return strHashSet;
        }

        /// <summary>
        /// Load runs before Shown, so the services started in MDI_Load are already running when the
        /// automatic login dialog appears.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            LoginService.Instance.ShowLoginDialog(LoginProcess.Auto);
        }

        /// <summary>
        /// Startup after the form exists: workspaces, login type, arguments, maximise, services,
        /// logger id, expert mode, reveal, pending tasks, autosave. One try covers all steps, so a
        /// throw in StartTicketChartLiveNeededComponents skips CloseSplashScreen and leaves Opacity
        /// at 0.
        /// </summary>
        public void MDI_Load(object sender, EventArgs e)
        {
            try
            {
                // Each workspace archive is created only when missing. The extracted visitor
                // directory is then deleted, and deleted again on close, so each run begins from
                // the archive.
                if (!File.Exists(WorkSpaceService.Manager.MY_WORKSPACE_TAR_PATH))
                {
                    WorkSpaceService.Manager.CreateDefaultWorkSpaceTAR();
                }

                if (!File.Exists(WorkSpaceService.Manager.VISITOR_WORKSPACE_TAR_PATH))
                {
                    WorkSpaceService.Manager.CreateVisitorWorkSpaceTAR();
                }

                WorkSpaceService.Manager.DeleteVisitorWorkSpaceDirectory();

                // The login type must be known before arguments are processed and services start.
                DetermineApplicationLoginType();

                // Unlike ProcessParameters, startup passes isApplicationIsRunning false and no
                // open modal.
                TickerChartFilesService.ProcessApplicationParameters(Args, isApplicationIsRunning: false, hasAnOpenModal: false);

                // Maximised while still fully transparent, so the user never sees the restored
                // size.
                SetWindowState(FormWindowState.Maximized);

            
                StartTicketChartLiveNeededComponents();


                // The machine id is handed to the server logger only after the services have
                // started.
                ServerLogger.Instance.MachineId = ApplicationStateService.Instance.MachineSerialNumber;
                TcAppSharedMethods.TrackInitialSettings();


                // A saved expert mode is restored by calling the toggle handler, with MainMenu as
                // sender.
                if (ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ExperMode)
                {
                    OnExpertModeToggled(MainMenu, new EventArgs());
                }

                CloseSplashScreen();

                // Pending tasks run only after the form has been made visible.
                PendingTasksService.Instance.ProcessPendingTasks();

                Activate();

                // The autosave timer is initialised, then started; MDI_FormClosing stops it.
                AutoSaveService.Instance.InitAutoSaveTimer();
                AutoSaveService.Instance.StartAutoSaveTimer();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// No saved type: an empty or visitor user name with an empty or visitor password gives
        /// Visitor, anything else gives Registered, and the result is saved. Example: name "",
        /// password "abc" gives Registered. A saved Visitor becomes Registered only with a real
        /// user name and a non-empty password, and that branch does not write back.
        /// </summary>
        private void DetermineApplicationLoginType()
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType.HasValue)
            {
                string userName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                string userPassword = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword;
                if (string.IsNullOrEmpty(userName) || userName == Common.Constants.VisitorLogin)
                {
                    if (string.IsNullOrEmpty(userPassword) || userPassword == Common.Constants.VisitorPassword)
                    {
                        GlobalFlags.LoginType = AppLoginType.Visitor;
                    }
                    else
                    {
                        GlobalFlags.LoginType = AppLoginType.Registered;
                    }
                }
                else
                {
                    GlobalFlags.LoginType = AppLoginType.Registered;
                }
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType = GlobalFlags.LoginType;
            }
            else
            {
                AppLoginType lastAppLoginType = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType.Value;
                if (lastAppLoginType == AppLoginType.Visitor)
                {
                    string userNameAnonymous = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                    string userPasswordAnonymous = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword;
                    if (!(string.IsNullOrEmpty(userNameAnonymous) || userNameAnonymous == Common.Constants.VisitorLogin) && !string.IsNullOrEmpty(userPasswordAnonymous))
                    {
                        lastAppLoginType = AppLoginType.Registered; 
                    }
                }
                GlobalFlags.LoginType = lastAppLoginType;
            }
        }

        /// <summary>
        /// Starts the feature services in dependency order. Formulas load before the indicator
        /// services, watchlists start before SearchCompanyService, which receives them, and quotes
        /// start before the page manager restores pages. The toolbar layout and tape settings are
        /// applied after FillMarkets. Every cast of TcAppSharedMethods.MainForm here refers to this
        /// form, set in the constructor.
        /// </summary>
        private void StartTicketChartLiveNeededComponents()
        {
            TickerChartInd.Main.LoadFormulas();
            ZenraNixFormulasOperation.Instance.Load();
            ZenraNixFormulasOperation.Instance.RefreshAssemblies();
            ChartIndicatorsService.Instance.Init();


            ChartIntervalsService.Instance.Init();

            // The stream hub object is stored on TcAppSharedMethods before it is started, so
            // shared code can reach it.
            TcAppSharedMethods.StreamHubUpdate = new StreamHubUpdate();
            TcAppSharedMethods.StreamHubUpdate.StartService();

            MarketsInfoService.Instance.ReadMarketsDataFromFile();


            AvailableTechnicalIndicators.Instance.Init();
            AvailableTechnicalFunctions.Instance.Init();
            CustomColumnService.Instance.Init();
            TechnicalStrategyService.Instance.Init();


            ConditionalFormattingService.Instance.Init();


            FreeColumnsService.Instance.Init();


            FinancialColumnService.Instance.Init();


            FinancialIndicatorsService.Instance.Init();


            Services.Notes.NotesService.Manager.Init();


            UploadFiltersService.Instance.Init();


            AlertsService.Instance.Init();


            AnnouncementsService.Instance.Init();


            AnalysisService.Instance.Init();

            WatchlistsService.Instance.Init();


            // The search service takes the already initialised watchlist service as its argument.
            SearchCompanyService.Instance.Init(WatchlistsService.Instance);


            QuotesTopicService.Instance.Start();


            AnimationService.Instance.Init();

            ShortcutsService.Instance.Init();


            ((MDI)(TcAppSharedMethods.MainForm)).PageManager = new clsPage((MDI)TcAppSharedMethods.MainForm);
            ((MDI)(TcAppSharedMethods.MainForm)).PageManager.SetLastLoadedPages();

           
            MarketSummaryTopicService.Instance.Start();
       

            if (!Common.GlobalFlags.IsMac)
            {
                ((MDI)(TcAppSharedMethods.MainForm)).NDdeServerOnDemand = new nDdeServer(Common.Constants.NDde_TickerChart_OnDemand_Service);

            }



            ((MDI)(TcAppSharedMethods.MainForm)).FillMarkets();

         


            // The saved toolbar layout replaces the default holder arrangement only when its
            // string is not empty.
            if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.NewToolbarsLayout != "")
            {

                ((MDI)(TcAppSharedMethods.MainForm)).ToolBarManager.ToolBarsLayout = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.NewToolbarsLayout;
                

            }
          
            // Tape settings are applied only when the tape's holder is shown after the layout has
            // been restored.
            if (((MDI)(TcAppSharedMethods.MainForm)).CustomTickerTape != null && ((MDI)(TcAppSharedMethods.MainForm)).ToolBarManager.GetHolder(((MDI)(TcAppSharedMethods.MainForm)).CustomTickerTape).Shown)
            {
                ((MDI)(TcAppSharedMethods.MainForm)).CustomTickerTape.Properties = ApplicationStateService.Instance.ApplicationProperties.TickerTapeProperties;
            }

            if (((MDI)(TcAppSharedMethods.MainForm))._AnnouncementsTapeControl != null && ((MDI)(TcAppSharedMethods.MainForm)).ToolBarManager.GetHolder(((MDI)(TcAppSharedMethods.MainForm))._AnnouncementsTapeControl).Shown)
            {
                ((MDI)(TcAppSharedMethods.MainForm))._AnnouncementsTapeControl.Properties = ApplicationStateService.Instance.ApplicationProperties.AnnouncementsTapeProperties;
            }
         
            // The chart centre instance is created here with false passed to GetInstance.
            ChartCenterScreen.Instance = ChartCenterScreen.GetInstance(false);




            // The current broker is set only when connecting to a broker succeeds.
            if (BrokersController.ConnectWithBroker())
            {
                BrokersController.SetCurrentBroker();

            }

            GUIDService.Instance.InitSendingGUID();





            // The quote tooltip is registered as a subscriber last, after the quote service
            // started above.
            QuotesTopicService.Instance.RegisterSubscriber(MarketWatchInstantDetailedQuoteToolTip.Instance(null));
        }


        /// <summary>
        /// Refreshes the menu's watchlist submenu, resets every summary strip, then resets both
        /// tapes' watchlists. One try covers everything, so a failure stops the later resets.
        /// </summary>
        public void FillMarkets()
        {
            try
            {
                MainMenu.FillMainMenuWatchListSubMenu();

                foreach (MarketSummaryControl marketSummaryControl in ToolbarMarketSummaries)
                {
                    marketSummaryControl.Reset();
                }

                CustomTickerTape.ResetWatchlist();
                _AnnouncementsTapeControl.ResetWatchlist();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void CloseSplashScreen()
        {
            try
            {
                // The connection flag is cleared before the status bar refreshes, so the
                // connection button and account text start out showing no connection.
                ApplicationStateService.Instance.IsConnectedToInternet = false;

                pnlStatusBar.UpdateConnectionButtonState();
                pnlStatusBar.UpdateAccountTypeText();

                TcAppSharedMethods.ApplyApplicationProperties();
                // A screen of the page that cannot be built (the default page's chart, whose
                // control checks its password) is logged, and the start goes on to show the form.
                try
                {
                    TcAppSharedMethods.OpenDraftPage();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }

                // Form.Opacity takes values from 0 to 1 and clamps anything larger, so 100 makes
                // the form fully opaque.
                base.Opacity = 100;

                // Pending messages are processed so the now-opaque form can paint before the
                // splash closes.
                Application.DoEvents();
                TickerChartLive.Views.Dialogs.TickerChartSplash.SplashDialog.CloseSplashDialog();
                // Tool items are shown or hidden according to whether a broker is connected.
                UpdateToolbarsItemsVisibilityDependingOnSubscribedMarkets();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Closing sequence: an optional visitor prompt, then logging, stopping services and saving
        /// settings, the default page and the toolbar layout. Environment.Exit sits outside the
        /// try, so the process ends even when a save step throws, although every later step in the
        /// try is then skipped. FormClosed handlers are not reached.
        /// </summary>
        public void MDI_FormClosing(object sender, FormClosingEventArgs e)
        {
          
            try
            {
                // Only the tablet release build with a visitor login shows the prompt. Close and
                // Cancelled both let closing go on, and any other result cancels it before
                // anything is saved.
                if (GlobalFlags.AppType == AppType.TickerChart_Tablet_Release && GlobalFlags.LoginType == AppLoginType.Visitor)
                {
                    LoginMessageDialogResult mesageBoxResult = FeatureReleatedMessages.ShowLoginMessageDialog(TcAppSharedMethods.MainForm, LoginMessageDialogMode.ClosingTheApplication);

                    if (mesageBoxResult == LoginMessageDialogResult.CloseClicked)
                    {
                        //let the application close.
                    }
                    else if (mesageBoxResult == LoginMessageDialogResult.Cancelled)
                    {
                        //let the application close.
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }


                ServerLogger.Instance.SendImmediateLog(ServerLogMessageType.CloseApplication, "", "");

                BrokersController.CloseFloatingBuySellForm();

                AutoSaveService.Instance.StopAutoSaveTimer();

                TcAppSharedMethods.DisconnectFromDataStreamingServer();

                AnalysisService.Instance.HandleMDIClosing();


                AppConfiguration.GetInstance.WriteToFile();

                // The chart centre saves and closes only if it was created and reports it can
                // save.
                if (ChartCenterScreen.IsInitialized && ChartCenterScreen.CanDoSave)
                {
                    ChartCenterScreen.Instance.SaveProperties();
                    ChartCenterScreen.Instance.CloseScreen();
                }


                // With no docked content, or when saving is not allowed, the existing default page
                // file is left as it is; otherwise it is backed up first, then overwritten.
                if (dockPanel.Contents.Count > 0 && PageManager.CanDoSavePage)
                {
                    AppUtils.BackUpProperties(clsPage.DEFAULT_PAGE_FILENAME, clsPage.DEFAULT_PAGE_PATH);
                    PageManager.SavePage(clsPage.DEFAULT_PAGE_PATH);
                }


                QuotesTopicService.Instance.Stop();





                // The current login type is stored for DetermineApplicationLoginType at the next
                // start.
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.LastLoginType = GlobalFlags.LoginType;

                // SelectedMarkets is rebuilt from every strip in order, including strips whose
                // holder is hidden.
                ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Clear();
                foreach (MarketSummaryControl marketSummaryControl in ToolbarMarketSummaries)
                {
                    ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Add(marketSummaryControl.MarketAbrv);
                }

                // The tape's properties are cast to the ticker tape settings type. Any other
                // runtime type throws InvalidCastException, which jumps to the catch and skips the
                // remaining saves.
                ApplicationStateService.Instance.ApplicationProperties.TickerTapeProperties = (clsApplicationProperties_TickerTape)CustomTickerTape.Properties;
                ApplicationStateService.Instance.ApplicationProperties.AnnouncementsTapeProperties = _AnnouncementsTapeControl.Properties;

                BrokersController.OnClosingApplication();

                TcAppSharedMethods.CollectPropertiesFromExternalComponents();

                FullDayFullMinuteTopicService.Instance.Stop();
                
                // The layout must be copied into MainFormSettings before
                // WriteApplicationProperties, or it would not be written.
                ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.NewToolbarsLayout = ToolBarManager.ToolBarsLayout;
                clsPropertiesReadWrite.WriteApplicationProperties(ref TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties);

              

                WorkSpaceService.Manager.DeleteVisitorWorkSpaceDirectory();

                // The application mutex is released last, just before the process exits.
                TcAppSharedMethods.CloseApplicationMutex();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
		    Environment.Exit(0);
        }

        /// <summary>
        /// Set by two sources, MdiChildActivate and the dock panel's ActiveContentChanged;
        /// whichever fired last decides the value.
        /// </summary>
        private Form MDI_activeChild;


        public Form ActiveChild
        {
            get { return MDI_activeChild; }
            internal set { MDI_activeChild = value; }
        }


        public void MDI_MdiChildActivate(object sender, EventArgs e)
        {
            ActiveChild = ActiveMdiChild;
        }

        public void DockPanel1_DockControlActivated(object sender, EventArgs e)
        {
            // A null active content gives a null ActiveChild.
            ActiveChild = (Form)dockPanel.ActiveContent;
        }

        /// <summary>
        /// Saves the current workspace first unless this runs after a login, then resets each
        /// docked screen as an IScreen. The chart centre, when created, refills markets and resets
        /// its charts with the same flag. Both tapes then reset their watchlists. One try covers
        /// all of it, so the first failure skips the rest.
        /// </summary>
        public void RestartAllOpenedScreens(bool afterLogin)
        {
            try
            {
        

                if (!afterLogin) WorkSpaceService.Manager.SaveCurrentWorkSpace();
                foreach (var form in dockPanel.Contents)
                {
                    ((IScreen)form).Reset();
                }

                if (ChartCenterScreen.IsInitialized)
                {
                    ChartCenterScreen.Instance.ReFillMarkets();
                    ChartCenterScreen.Instance.ResetCharts(afterLogin);
                
                }

                CustomTickerTape.ResetWatchlist();
                _AnnouncementsTapeControl.ResetWatchlist();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void UpdateToolbarsItemsVisibilityDependingOnSubscribedMarkets()
        {
            // The tool items follow the broker connection state at the time of the call.
            ToolsToolBar.UpdateItemsVisibililtyState(BrokersController.IsConnectedWithBroker());
        }

        #endregion

        #region User Defiend functions

        /// <summary>
        /// Each of the three ticks is true only for its own saved visibility value, and the main
        /// menu's items then copy the ticks from Instance.
        /// </summary>
        public void MBI_Toolbars_AutoHideAll_DropDownOpen(object sender, EventArgs e)
        {
            expandMenuSubitem.Ticked = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility == ToolbarVisibleState.Expanded;
            collapseMenuSubitem.Ticked = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility == ToolbarVisibleState.Collapsed;
            autohideMenuSubitem.Ticked = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility == ToolbarVisibleState.AutoHidden;

            MainMenu.mnuAutoHideShowAll.Ticked = Instance.expandMenuSubitem.Ticked;
            MainMenu.mnuAutoHideAutoHide.Ticked = Instance.autohideMenuSubitem.Ticked;
            MainMenu.mnuAutoHideHideAll.Ticked = Instance.collapseMenuSubitem.Ticked;
        }

        public void MBI_Toolbars_AutoHide_ShowAll_Activate(object sender, EventArgs e)
        {
            // The sender's type name picks the log action: ToolStripMenuItem logs the shortcut
            // action and MenuItem the menu-item action. Other senders, such as those passed by the
            // base form's requests, log nothing, yet the state is still set.
            if (sender.GetType().Name == "ToolStripMenuItem")
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChangeTitlesToAutoHideShowAll_Shortcut, "", "");
            }
            else if (sender.GetType().Name == "MenuItem")
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChangeTitlesToAutoHideShowAll_MenuItem, "", "");
            }
            SetAutoHideState(ToolbarVisibleState.Expanded);
        }

        public void MBI_Toolbars_AutoHide_AutoHide_Activate(object sender, EventArgs e)
        {
            if (sender.GetType().Name == "ToolStripMenuItem")
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChangeTitlesToAutoHide_Shortcut, "", "");
            }
            else if (sender.GetType().Name == "MenuItem")
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChangeTitlesToAutoHide_MenuItem, "", "");
            }
            SetAutoHideState(ToolbarVisibleState.AutoHidden);
        }

        public void MBI_Toolbars_AutoHide_HideAll_Activate(object sender, EventArgs e)
        {
            switch (sender.GetType().Name)
            {
                case "ToolStripMenuItem":
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangeTitlesToAutoHideHideAll_Shortcut, "", "");
                    break;
                case "MenuItem":
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangeTitlesToAutoHideHideAll_MenuItem, "", "");
                    break;
            }
            SetAutoHideState(ToolbarVisibleState.Collapsed);
        }

        /// <summary>
        /// Applies the state only when the AutoHideAll feature is authorised. It saves the state,
        /// mirrors it on the dock panel and updates each docked content. ResumeLayout in the
        /// finally runs on every path, including the unauthorised one.
        /// </summary>
        private void SetAutoHideState(ToolbarVisibleState state)
        {
            try
            {
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.AutoHideAll))
                {
                    Instance.dockPanel.SuspendLayout(true);

                    switch (state)
                    {
                        case ToolbarVisibleState.AutoHidden:
                            ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility = ToolbarVisibleState.AutoHidden;
                            break;
                        case ToolbarVisibleState.Expanded:
                            ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility = ToolbarVisibleState.Expanded;
                            break;
                        case ToolbarVisibleState.Collapsed:
                            ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility = ToolbarVisibleState.Collapsed;
                            break;
                    }

                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility = state;
                    Instance.dockPanel.ToolbarVisibility = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility;

                    // Floating contents are skipped. In AutoHidden only the activated content is
                    // expanded and the others keep their state; Expanded expands every docked
                    // content and Collapsed collapses them all. Example: three docked screens, one
                    // active, AutoHidden expands that one and leaves the other two unchanged.
                    foreach (TCDockContent dockContent in Instance.dockPanel.Contents)
                    {
                        if (dockContent.IsFloat)
                        {
                            continue;
                        }
                        if (dockContent.IsActivated && Instance.dockPanel.ToolbarVisibility == ToolbarVisibleState.AutoHidden)
                        {
                            dockContent.IsToolbarExpanded = true;
                            continue;
                        }
                        if (Instance.dockPanel.ToolbarVisibility == ToolbarVisibleState.Expanded)
                        {
                            dockContent.IsToolbarExpanded = true;
                        }
                        else if (Instance.dockPanel.ToolbarVisibility == ToolbarVisibleState.Collapsed)
                        {
                            dockContent.IsToolbarExpanded = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                Instance.dockPanel.ResumeLayout(true, true);
            }
        }




        #endregion
        /// <summary>
        /// Has the same signature as ProcessParameters, so that method can be called through this
        /// delegate type.
        /// </summary>
        public delegate void ProcessParametersDelegate(object sender, string[] args);
    }

}
