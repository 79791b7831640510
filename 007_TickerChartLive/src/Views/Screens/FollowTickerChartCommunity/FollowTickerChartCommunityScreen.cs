/*
 * Hosts a single-instance dockable screen with a flat toolbar that switches one shared canvas
 * between three community panels: feed, notifications and the user's own analysis. Only one panel
 * is visible at a time, and the FollowCommunityOption setter is the one place that chooses it and
 * checks the matching toolbar item. Settings come in from saved defaults through the Properties
 * setter during construction and go back out through GetProperties when the form closes. A static
 * field holds the one live instance, which Instance opens and focuses and InternalInstance creates
 * without opening.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Net.Cache;
using System.Net.Security;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

using ObtaRia;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Controls.Community.Analysis;

using FenvoVo.AutoHideToolbar;

using TickerChartDocking.Docking;

using Common.ServerLogger;
using TickerChartLive.Services.Community.Analysis;

namespace TickerChartLive.Views.Screens.FollowTickerChartCommunity
{
    /// <summary>
    /// Screen params for follow ticker chart community screen
    /// </summary>
    public class FollowTickerChartCommunityScreenParams : Services.Screens.ScreenParamsBase
    {
        /// <summary>
        /// Initializes the new instance of the <see cref="FollowTickerChartCommunityScreenParams"/> class
        /// </summary>
        public FollowTickerChartCommunityScreenParams()
        {
            TickerChartLive.Trial.TrialManager.AddObject(this); // this to help in fooling
            // Ties these parameters to the community screen type and its feature flag, and marks
            // the screen as needing an internet connection before it can be opened.
            this.ScreenType = TickerChartLive.Services.Screens.ScreenType.FollowTickerChartCommunity;
            this.FeatureType = Common.FeatureType.FollowTickerChartCommunity;
            this.NeedToBeConnectedToInternet = true;
        }
    }

    /// <summary>
    /// Follow ticker chart community class
    /// </summary>
    public class FollowTickerChartCommunityScreen : TCDockContent, Services.Screens.IScreen
    {
        #region Private Members

        // Follow commnity option
        private TickerChartLive_Properties.FollowCommunityOption fCO;
        /// <summary>
        /// Set by SetProperties during construction and reused afterwards: GetProperties writes the
        /// current state into this same object instead of making a new one, so it must already be
        /// assigned before Properties is read.
        /// </summary>
        private TickerChartLive_Properties.clsFollowTickerChartCommuityProperties m_Properties;
        // Singleton member
        private static FollowTickerChartCommunityScreen m_FTCCScreen;

        #endregion

        #region overridden members

        /// <summary>
        /// Screen type
        /// </summary>
        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get { return TickerChartLive.Services.Screens.ScreenType.FollowTickerChartCommunity; }
        }
        /// <summary>
        /// Screen default size
        /// </summary>
        public override Size DefaultSize
        {
            get { return new Size(350, 637); }
        }

        /// <summary>
        /// Gets the watchlist identifier
        /// </summary>
        /// <returns>
        /// The watchlist identifier
        /// </returns>
        public override string GetWatchlistID()
        {
            // This screen has no watchlist, so callers always get null.
            return null;
        }
        /// <summary>
        /// Is this a single instance or multiple instances at the same time
        /// </summary>
        public override bool IsSingleInstance
        {
            // Only one copy may exist; the static m_FTCCScreen field and Instance enforce that.
            get { return true; }
        }
        /// <summary>
        /// Get the window title info
        /// </summary>
        /// <returns>The window title info</returns>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            // A non-empty custom title wins; a null or empty one falls back to the translated
            // default caption.
            WindowTitleInfo titleInfo = new WindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(this.CustomTitle);
            if (string.IsNullOrEmpty(titleInfo.Title.Text))
                titleInfo.Title = new WindowTitleTextItem(TcTextTranslation.ArabizingFormText("Follow Ticker Chart", 7));
            return titleInfo;
        }

        /// <summary>
        /// To restore the window in the situation on it previously closed
        /// </summary>
        /// <returns>the window serialization string</returns>
        protected override string GetPersistString()
        {
            // Builds the restore key from the full type name and the window GUID joined by a
            // semicolon, so a saved layout can recreate this screen and match it to its window.
            return GetType().ToString() + ";" + WindowGUID;
        }

        /// <summary>
        /// Gets the flag that indicates whether the screen specific features are authorized or not
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // Returns true only when the authorization service allows the community feature;
                // any other answer returns false.
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.FollowTickerChartCommunity))
                    return false;

                return true;
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets / sets Follow commnity option
        /// </summary>
        public TickerChartLive_Properties.FollowCommunityOption FollowCommunityOption
        {
            get { return fCO; }
            set
            {
                // The field is stored before the switch, so a value not in the three cases is
                // still kept but leaves the current panel and toolbar checks unchanged.
                this.fCO = value;

                switch (this.fCO)
                {
                    case TickerChartLive_Properties.FollowCommunityOption.Feed:
                        ShowFeed();
                        break;
                    case TickerChartLive_Properties.FollowCommunityOption.Notifications:
                        ShowNotifications();
                        break;
                    case TickerChartLive_Properties.FollowCommunityOption.MyAnalysis:
                        ShowMyAnalysis();
                        break;
                }
            }
        }

        /// <summary>
        /// Gets / sets properties
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return this.GetProperties();
            }
            set
            {
                // The value must really be the community properties type; any other properties
                // object makes this explicit cast throw InvalidCastException.
                this.SetProperties((TickerChartLive_Properties.clsFollowTickerChartCommuityProperties)value);
            }
        }

        /// <summary>
        /// Runs the tab settings first, then AutoLink, then the option. Setting
        /// FollowCommunityOption here shows a panel at once, so the panel controls and toolbar
        /// items must already exist when this runs.
        /// </summary>
        private void SetProperties(TickerChartLive_Properties.clsFollowTickerChartCommuityProperties properties)
        {
            this.m_Properties = properties;

            // Set the tab properties
            this.SetTabProperties(this.m_Properties);

            this.AutoLink = m_Properties.AutoLink;
            this.FollowCommunityOption = m_Properties.FollowCommunityOption;

            // A floating window is resized through the control two levels up the parent chain;
            // when docked, the saved size is left unused.
            if (this.IsFloat)
                this.Parent.Parent.Size = m_Properties.ScreenSize;
        }

        private TickerChartLive_Properties.clsFollowTickerChartCommuityProperties GetProperties()
        {
            // Copies the live window state into the existing m_Properties object, mirroring
            // SetProperties, and returns that same object rather than a copy.
            this.m_Properties.WindowGUID = WindowGUID;

            //Get the tab properties
            this.GetTabProperties(this.m_Properties);

            this.m_Properties.AutoLink = this.AutoLink;
            this.m_Properties.FollowCommunityOption = this.FollowCommunityOption;

            // The size is recorded only while floating, so a docked screen keeps whatever size was
            // last stored.
            if (this.IsFloat)
                this.m_Properties.ScreenSize = this.Parent.Parent.Size;

            return this.m_Properties;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// To return if the screen is closed or NOT
        /// </summary>
        public static bool IsInitialized
        {
            get
            {
                // False both before the first creation and after the window has been disposed, so
                // a closed screen reads as not initialized.
                return (m_FTCCScreen != null && !(m_FTCCScreen.IsDisposed));
            }
        }
        /// <summary>
        /// The follow ticker chart community instance
        /// </summary>
        /// <param name="dockSituation">The dock state to open the screen in</param>
        public static void Instance(TickerChartDocking.Docking.DockState dockSituation)
        {
            // A new window is built only when there is none or the old one was disposed; otherwise
            // the existing one is just focused below.
            if (m_FTCCScreen == null || m_FTCCScreen.IsDisposed)
            {
                FollowTickerChartCommunityScreen screen = new FollowTickerChartCommunityScreen();

                // Set before Properties is read, so the properties object read next already
                // records no auto-link.
                screen.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
                // Reading Properties runs GetProperties, which refreshes m_Properties; the screen
                // is not floating yet, so ScreenSize is still the value from the saved defaults.
                Size screenSize = ((TickerChartLive_Properties.clsFollowTickerChartCommuityProperties)screen.Properties).ScreenSize;

                // Opens the screen in the requested dock state at that size, and only then stores
                // it as the single instance.
                TCDockContent.OpenDockableWindow(screen, dockSituation, screenSize);

                m_FTCCScreen = screen;
            }

            // Runs on every call, whether the screen was just created or already existed.
            m_FTCCScreen.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// For Internal computations
        /// </summary>
        /// <returns></returns>
        public static FollowTickerChartCommunityScreen InternalInstance()
        {
            // Creates the screen without opening it or clearing AutoLink; an instance created here
            // counts as live, so a later Instance call only focuses it instead of opening it.
            if (m_FTCCScreen == null || m_FTCCScreen.IsDisposed)
                m_FTCCScreen = new FollowTickerChartCommunityScreen();

            return m_FTCCScreen;
        }

        #endregion

        #region Control standard members

        private FollowTickerChartCommunityScreen()
        {
            TickerChartLive.Trial.TrialManager.AddObject(this); // this to help in fooling
            
            // The designer gives the screen a transparent back colour, which a control takes only
            // with this style.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Order matters: InitializeComponent creates the components container and hooks
            // closing, InitDesigner builds the panels, InitFlatToolBar builds the toolbar items,
            // and only then can Properties be set, because its setter shows a panel and checks
            // items on those objects.
            this.InitializeComponent();
            InitDesigner();

            InitFlatToolBar();
            Toolbar = autoHideToolBar;

            // Loads the saved defaults, which OnClosing writes back when the form closes, so each
            // new screen starts from the state of the last closed one.
            this.Properties = (TickerChartLive_Properties.clsFollowTickerChartCommuityProperties)
                              TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsFollowTickerChartCommuityProperties));
        }

        #region Designer

        private CustomAutoHideToolbar autoHideToolBar;
        private System.Windows.Forms.Panel panelCanvas;

        private AnalysisFeedControl ctrlAnalysisFeed;
        private AnalysisNotificationsControl ctrlAnalysisNotifications;
        private MyAnalysisControl ctrlMyAnalysis;

        private FlatAutoHideToolbarItem autoHideToolBar_Feed;
        private FlatAutoHideToolbarItem autoHideToolBar_Notifications;
        private FlatAutoHideToolbarItem autoHideToolBar_MyAnalysis;
        private FlatAutoHideToolbarItem autoHideToolBar_Refresh;

        private System.ComponentModel.IContainer components;

        private void InitDesigner()
        {
            this.autoHideToolBar = new CustomAutoHideToolbar();

            this.ctrlAnalysisFeed = new AnalysisFeedControl(false);

            this.ctrlAnalysisNotifications = new AnalysisNotificationsControl(false);
            // Lets the screen update the Notifications toolbar label with the unread count while
            // another panel is showing.
            this.ctrlAnalysisNotifications.NewNotificationAdded += new EventHandler(ctrlAnalysisNotifications_NewNotificationAdded);

            this.ctrlMyAnalysis = new MyAnalysisControl(false);

            this.panelCanvas = new System.Windows.Forms.Panel();

            // Layout is suspended while the children are configured and added, then resumed
            // without forcing an immediate layout pass.
            this.SuspendLayout();
            // 
            // autoHideToolBar
            // 
            this.autoHideToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.autoHideToolBar.Location = new System.Drawing.Point(0, 0);
            this.autoHideToolBar.Name = "autoHideToolBar";
            this.autoHideToolBar.Padding = new System.Windows.Forms.Padding(5);
            this.autoHideToolBar.Size = new System.Drawing.Size(866, 30);
            this.autoHideToolBar.TabIndex = 24;
            this.autoHideToolBar.TabStop = true;

            // 
            // ctrlAnalysisFeed
            // 
            this.ctrlAnalysisFeed.Dock = DockStyle.Fill;
            // All three panels fill the same canvas and start hidden; SetProperties later shows
            // exactly one of them through FollowCommunityOption.
            this.ctrlAnalysisFeed.Visible = false;
            this.ctrlAnalysisFeed.BackColor = Main.CurrentTheme.ChildForm_BackColor;
            // 
            // ctrlAnalysisNotifications
            // 
            this.ctrlAnalysisNotifications.Dock = DockStyle.Fill;
            this.ctrlAnalysisNotifications.Visible = false;
            this.ctrlAnalysisNotifications.BackColor = Main.CurrentTheme.ChildForm_BackColor;
             // 
            // ctrlMyAnalysis
            // 
            this.ctrlMyAnalysis.Dock = DockStyle.Fill;
            this.ctrlMyAnalysis.Visible = false;
            this.ctrlMyAnalysis.BackColor = Main.CurrentTheme.ChildForm_BackColor;
          
            // 
            // panelCanvas
            // 
            this.panelCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCanvas.Location = new System.Drawing.Point(0, 20);
            this.panelCanvas.Size = new System.Drawing.Size(1040, 357);
            this.panelCanvas.TabIndex = 22;
            // The three panels overlap inside the canvas and are switched purely by visibility.
            this.panelCanvas.Controls.Add(this.ctrlAnalysisFeed);
            this.panelCanvas.Controls.Add(this.ctrlAnalysisNotifications);
            this.panelCanvas.Controls.Add(this.ctrlMyAnalysis);
    
            // The fill canvas is added before the top-docked toolbar; Windows Forms docks the
            // last-added control first, so the toolbar claims the top strip and the canvas fills
            // what remains.
            this.Controls.Add(this.panelCanvas);
            this.Controls.Add(this.autoHideToolBar);
            this.ResumeLayout(false);
        }

        private void InitFlatToolBar()
        {
            // In Arabic mode the toolbar and every item are switched to right-to-left, so the
            // items run from the right edge.
            if (Common.GlobalFlags.IsArabic)
                this.autoHideToolBar.RightToLeft = RightToLeft.Yes;

            // Feed
            autoHideToolBar_Feed = new FlatAutoHideToolbarItem();
            // Each tab item gets translated text, the theme colour and font, no image and its own
            // click handler, and a separator follows each of the three tabs.
            autoHideToolBar_Feed.ItemText = TcTextTranslation.ArabizingFormText("Feed", 1);
            autoHideToolBar_Feed.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autoHideToolBar_Feed.ItemFont = Main.CurrentTheme.NormalFont;
            autoHideToolBar_Feed.ItemImage = null;
            autoHideToolBar_Feed.Click += new EventHandler(AutoHideToolBar_Feed_Click);
            if (Common.GlobalFlags.IsArabic)
                autoHideToolBar_Feed.RightToLeft = RightToLeft.Yes;
            this.autoHideToolBar.Controls.Add(autoHideToolBar_Feed);

            // seprator
            autoHideToolBar.Controls.Add(new FlatAutoHideToolbarSeprator());

            // Notifications
            autoHideToolBar_Notifications = new FlatAutoHideToolbarItem();
            autoHideToolBar_Notifications.ItemText = TcTextTranslation.ArabizingFormText("Notifications", 2);
            autoHideToolBar_Notifications.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autoHideToolBar_Notifications.ItemFont = Main.CurrentTheme.NormalFont;
            autoHideToolBar_Notifications.ItemImage = null;
            autoHideToolBar_Notifications.Click += new EventHandler(AutoHideToolBar_Notifications_Click);
            if (Common.GlobalFlags.IsArabic)
                autoHideToolBar_Notifications.RightToLeft = RightToLeft.Yes;
            this.autoHideToolBar.Controls.Add(autoHideToolBar_Notifications);

            // seprator
            autoHideToolBar.Controls.Add(new FlatAutoHideToolbarSeprator());

            // My Analysis
            autoHideToolBar_MyAnalysis = new FlatAutoHideToolbarItem();
            autoHideToolBar_MyAnalysis.ItemText = TcTextTranslation.ArabizingFormText("My Analysis", 18);
            autoHideToolBar_MyAnalysis.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            autoHideToolBar_MyAnalysis.ItemFont = Main.CurrentTheme.NormalFont;
            autoHideToolBar_MyAnalysis.ItemImage = null;
            autoHideToolBar_MyAnalysis.Click += new EventHandler(AutoHideToolBar_MyAnalysis_Click);
            if (Common.GlobalFlags.IsArabic)
                autoHideToolBar_MyAnalysis.RightToLeft = RightToLeft.Yes;
            this.autoHideToolBar.Controls.Add(autoHideToolBar_MyAnalysis);

            // seprator
            autoHideToolBar.Controls.Add(new FlatAutoHideToolbarSeprator());

            // Refresh
            this.autoHideToolBar_Refresh = new FlatAutoHideToolbarItem();
            this.autoHideToolBar_Refresh.ItemText = TcTextTranslation.ArabizingFormText("Refresh", 8);
            this.autoHideToolBar_Refresh.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.autoHideToolBar_Refresh.ItemFont = Main.CurrentTheme.NormalFont;
            // Refresh is the only item with an image, taken from the current theme.
            this.autoHideToolBar_Refresh.ItemImage = Main.CurrentTheme.AlertsCenter_Refresh;
            this.autoHideToolBar_Refresh.Click += new EventHandler(AutoHideToolBarRefresh_Click);
            if (Common.GlobalFlags.IsArabic)
                this.autoHideToolBar_Refresh.RightToLeft = RightToLeft.Yes;
            this.autoHideToolBar.Controls.Add(autoHideToolBar_Refresh);
        }

        private void AutoHideToolBar_Feed_Click(object sender, EventArgs e)
        {
            // Clicking the tab that is already checked does nothing, so it is neither logged again
            // nor reselected.
            if (autoHideToolBar_Feed.Checked)
                return;

            // The click is logged to the server before the panel switches.
            ServerLogger.Instance.LogAction(ServerLogMessageType.ClickTickerChartCommunity_Feed, "", "");

            this.FollowCommunityOption = TickerChartLive_Properties.FollowCommunityOption.Feed;
        }

        private void AutoHideToolBar_Notifications_Click(object sender, EventArgs e)
        {
            if (autoHideToolBar_Notifications.Checked)
                return;

            ServerLogger.Instance.LogAction(ServerLogMessageType.ClickTickerChartCommunity_Notifications, "", "");

            // Switching first makes the Notifications item checked, which stops
            // NewNotificationAdded from appending a count while this panel is showing.
            this.FollowCommunityOption = TickerChartLive_Properties.FollowCommunityOption.Notifications;

            // Puts back the plain label, dropping any unread count that NewNotificationAdded
            // added.
            autoHideToolBar_Notifications.ItemText = TcTextTranslation.ArabizingFormText("Notifications", 2);

            // The panel is told to flash before the service marks every notification read; this
            // order is kept by the handler.
            ctrlAnalysisNotifications.FlashThUnreadNotifications();

            AnalysisService.Instance.MarkAllNotificationsAsRead();
        }

        private void AutoHideToolBar_MyAnalysis_Click(object sender, EventArgs e)
        {
            if (autoHideToolBar_MyAnalysis.Checked)
                return;

            this.FollowCommunityOption = TickerChartLive_Properties.FollowCommunityOption.MyAnalysis;
        }

        private void AutoHideToolBarRefresh_Click(object sender, EventArgs e)
        {
            // Reloads only the panel that is currently showing; an option outside the three cases
            // does nothing.
            switch (this.FollowCommunityOption)
            {
                case TickerChartLive_Properties.FollowCommunityOption.Feed:
                    ctrlAnalysisFeed.LoadData();
                    break;
                case TickerChartLive_Properties.FollowCommunityOption.Notifications:
                    ctrlAnalysisNotifications.LoadData();
                    break;
                case TickerChartLive_Properties.FollowCommunityOption.MyAnalysis:
                    ctrlMyAnalysis.LoadData();
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// ShowFeed, ShowNotifications and ShowMyAnalysis each show one panel, hide the other two
        /// and check only the matching toolbar item, so the click handlers' Checked test always
        /// reflects the visible panel.
        /// </summary>
        private void ShowFeed()
        {
            ctrlAnalysisFeed.Show();
            ctrlAnalysisNotifications.Hide();
            ctrlMyAnalysis.Hide();

            autoHideToolBar_Feed.Checked = true;
            autoHideToolBar_Notifications.Checked = false;
            autoHideToolBar_MyAnalysis.Checked = false;
        }

        private void ShowNotifications()
        {
            ctrlAnalysisFeed.Hide();
            ctrlAnalysisNotifications.Show();
            ctrlMyAnalysis.Hide();

            autoHideToolBar_Feed.Checked = false;
            autoHideToolBar_Notifications.Checked = true;
            autoHideToolBar_MyAnalysis.Checked = false;

        }

        private void ShowMyAnalysis()
        {
            ctrlAnalysisFeed.Hide();
            ctrlAnalysisNotifications.Hide();
            ctrlMyAnalysis.Show();

            autoHideToolBar_Feed.Checked = false;
            autoHideToolBar_Notifications.Checked = false;
            autoHideToolBar_MyAnalysis.Checked = true;
        }

        /// <summary>
        /// Does nothing for this screen; NeedToShowPrintOptions also returns false.
        /// </summary>
        public new void PrintScreen()
        {
        }

        public new void PrintPreviewScreen()
        {
        }

        /// <summary>
        /// Auto-link symbol changes are ignored here.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            
        }

        public void Reset()
        {
            // Reloads the feed and my-analysis panels; the notifications panel is not reloaded by
            // this reset.
            ctrlAnalysisFeed.LoadData();
            ctrlMyAnalysis.LoadData();
        }

        /// <summary>
        /// Market-open resets and note updates have no effect on this screen.
        /// </summary>
        public void OnMarketOpenReset(string marketAbrv)
        {

        }

        public void NotesUpdated(string symbol)
        {
        }

        public string GetActiveSymbol()
        {
            // Reads the company symbol from the context menu inside the visible panel's container,
            // so the result depends on which panel is active.
            switch (FollowCommunityOption)
            {
                case TickerChartLive_Properties.FollowCommunityOption.Feed:
                    return ctrlAnalysisFeed.ctrl_AnalysisFeedContainer.analysisContextMenu.GetCompanySymbol();
                case TickerChartLive_Properties.FollowCommunityOption.Notifications:
                    return ctrlAnalysisNotifications.ctrl_AnalysisNotificationContainer.notificationsContextMenu.GetCompanySymbol();
                case TickerChartLive_Properties.FollowCommunityOption.MyAnalysis:
                    return ctrlMyAnalysis.analysisContainer.analysisContextMenu.GetCompanySymbol();
                default:
                    // Any option outside the three cases yields no symbol.
                    return null;
            }
        }

        public override bool NeedToShowPrintOptions()
        {
            return false;
        }

        private void ctrlAnalysisNotifications_NewNotificationAdded(object sender, EventArgs e)
        {
            // While the notifications panel is showing, the label is left as plain text.
            if (autoHideToolBar_Notifications.Checked)
                return;

            var unreadNotificationsCountAsString = AnalysisService.Instance.GetUnreadNotificationCountAsString();

            // Appends the service's unread count to the translated label after a space; for
            // example, a count string of "3" gives the translated "Notifications" followed by "
            // 3".
            autoHideToolBar_Notifications.ItemText = String.Format(TcTextTranslation.ArabizingFormText("Notifications", 2) + " {0}", unreadNotificationsCountAsString);
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Save the properties
            TickerChartLive_Properties.clsProperties properties = this.GetProperties();

            // Saves the current state as the defaults that the constructor reads for the next
            // screen, then flags m_Properties so those defaults get serialized.
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            this.m_Properties.SetNeedSerializeDefaultProperties(true);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is created in InitializeComponent, so it is normally
            // present when disposing; the base class disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form basics and hooks FormClosing to OnClosing, which is the one point where
        /// properties are written back as defaults.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FollowTickerChartCommunityScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 474);
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Follow Ticker Chart", 7);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
