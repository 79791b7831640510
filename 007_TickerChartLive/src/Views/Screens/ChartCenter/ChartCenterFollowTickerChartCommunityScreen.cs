/*
 * A dockable chart-center screen that hosts four community analysis tabs: company analysis, feed,
 * notifications and my analysis. They sit in a themed tab control with a refresh button in its
 * title strip. The constructor registers the instance with the docked-screen service, builds the
 * tabs, sets right-to-left layout for Arabic and hooks Disposed so the registration is undone.
 * Switching tabs logs the chosen tab to the server logger, and opening the notifications tab also
 * marks all notifications read. Refresh reloads only the active tab, while Reset reloads all four,
 * and CompanySymbol pushes a changed symbol into the company analysis tab.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ChartCenter.DockedScreens;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Community.Analysis;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Screens.ChartCenter
{
    public class ChartCenterFollowTickerChartCommunityScreen : TCDockContent, IChartCenterDockedScreen
    {
        /// <summary>
        /// Backing field for CompanySymbol; it starts null and is forwarded to the company analysis
        /// tab only when it changes.
        /// </summary>
        private string _companySymbol;

        #region - fields -

        //Controls
        private CustomTabControl _tabView;
        private CompanyAnalysisTabControl _companyAnalysisTabControl;
        private AnalysisFeedTabControl _analysisFeedTabControl;
        private AnalysisNotificationsTabControl _analysisNotificationsTabControl;
        private MyAnalysisTabControl _myAnalysisTabControl;

        private IContainer components;

        #endregion - fields -

        #region - properties -
        public override ScreenType Type
        {
            get { return ScreenType.ChartCenterFollowTickerChartCommunity; }
        }

        /// <summary>
        /// A fixed default of 1020 by 750 pixels, separate from the 320 by 666 ClientSize that
        /// InitializeComponent sets.
        /// </summary>
        public override Size DefaultSize
        {
            get { return new Size(1020, 750); }
        }

        /// <summary>
        /// No watchlist belongs to this screen, so it always reports null.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Prefers CustomTitle; if that text is null or empty, the translated "TickerChart
        /// Community" title is used instead.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo titleInfo = new WindowTitleInfo();

            titleInfo.Title = new WindowTitleTextItem(this.CustomTitle);
            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return titleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("TickerChart Community", 0);
        }
        /// <summary>
        /// Both Login and TickerChartCommunity must be authorized; the checks run in that order and
        /// the first failure returns false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Login))
                {
                    return false;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TickerChartCommunity))
                {
                    return false;
                }

                return true;
            }
        }

        public string CompanySymbol
        {
            get
            {
                return _companySymbol;
            }
            set
            {
                // Only a changed value is stored and forwarded, so setting the same symbol twice
                // does not touch the company tab again.
                if (_companySymbol != value)
                {
                    _companySymbol = value;
                    // The null check lets the symbol be stored even when the company tab has not
                    // been created.
                    if (_companyAnalysisTabControl != null)
                    {
                        _companyAnalysisTabControl.CompanySymbol = value;
                    }
                }
            }
        }

        #endregion - properties -

        #region - constructors -
        public ChartCenterFollowTickerChartCommunityScreen()
        {
            // Registration happens first; the Disposed handler attached at the end of the
            // constructor removes it, so the listener lives as long as the screen.
            ChartScreenDockedScreenService.Instance.RegisterListener(this);

            ShowIcon = false;
            ShowInTaskbar = false;

            //Hide Options and close button
            base.OptionsButtonVisible = false;
            // Options, close and auto-link buttons are hidden, so the screen cannot be closed from
            // its own caption.
            base.CloseButtonVisible = false;
            base.AutoLinkButtonVisible = false;

            // Must run before InitDesign so the components container exists before the tab view is
            // added to Controls.
            this.InitializeComponent();

            //Initialize
            InitDesign();

            //Set direction
            SetControlsDirection();

            //Unregister
            this.Disposed += ChartCenterFollowTickerChartCommunityScreen_Disposed;
        }

        #endregion - constructors -

        #region - init -

        private void InitDesign()
        {
            _tabView = new CustomTabControl();
            // Mirrors the tab strip for Arabic, matching the RightToLeft set later by
            // SetControlsDirection.
            _tabView.Mirrored = GlobalFlags.IsArabic;
            _tabView.ShowBorder = false;

            _tabView.TitleBackColor = ObtaRia.Main.CurrentTheme.AutoHideToolbar_SemiActiveBackColor;
            Image icon_Refresh = ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_RefreshChart;
            string tootlTip_Refresh = TcTextTranslation.ArabizingFormText("Refresh", 13);
            // The single title-bar refresh button serves every tab; its handler decides what to
            // reload from the active tab.
            _tabView.AddButtonToTitle(icon_Refresh, tootlTip_Refresh, TabView_RefreshButton_Clicked);

            _tabView.Dock = DockStyle.Fill;
            Controls.Add(_tabView);

            //Add tabs
            _companyAnalysisTabControl = new CompanyAnalysisTabControl();
            _companyAnalysisTabControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            _companyAnalysisTabControl.TitleText = TcTextTranslation.ArabizingFormText("Company Analysis", 25);
            _companyAnalysisTabControl.TitleFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _tabView.AddTabPage(_companyAnalysisTabControl);
            // The company analysis tab starts active. Because ActiveTapChanged is subscribed only
            // after all tabs are added, this initial selection is neither logged nor treated as a
            // notifications visit.
            _tabView.ActiveTabPage = _companyAnalysisTabControl;

            _analysisFeedTabControl = new AnalysisFeedTabControl();
            _analysisFeedTabControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            _analysisFeedTabControl.TitleText = TcTextTranslation.ArabizingFormText("Feed", 1);
            _analysisFeedTabControl.TitleFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _tabView.AddTabPage(_analysisFeedTabControl);

            _analysisNotificationsTabControl = new AnalysisNotificationsTabControl();
            _analysisNotificationsTabControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            _analysisNotificationsTabControl.TitleText = TcTextTranslation.ArabizingFormText("Notifications", 2);
            _analysisNotificationsTabControl.TitleFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _tabView.AddTabPage(_analysisNotificationsTabControl);

            _myAnalysisTabControl = new MyAnalysisTabControl();
            _myAnalysisTabControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            _myAnalysisTabControl.TitleText = TcTextTranslation.ArabizingFormText("My Analysis", 18);
            _myAnalysisTabControl.TitleFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _tabView.AddTabPage(_myAnalysisTabControl);

            //Tab changed
            _tabView.ActiveTapChanged += TabView_ActiveTabChanged;
        }

        private void SetControlsDirection()
        {
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
        }
        #endregion - init -

        #region - events handlers -

        /// <summary>
        /// Runs on every tab switch and logs one server action per tab type, compared by reference
        /// against the four tab fields.
        /// </summary>
        private void TabView_ActiveTabChanged(object sender, EventArgs e)
        {
            if (_tabView.ActiveTabPage == _analysisFeedTabControl)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenterCommunity_FeedTabSelected);
            }
            else if (_tabView.ActiveTabPage == _analysisNotificationsTabControl)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenterCommunity_NotificationsTabSelected);
            }
            else if (_tabView.ActiveTabPage == _myAnalysisTabControl)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenterCommunity_MyAnalysisTabSelected);
            }
            else if (_tabView.ActiveTabPage == _companyAnalysisTabControl)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenterCommunity_CompanyAnalysisTabSelected);
            }

            // A second check, separate from the logging chain: activating the notifications tab
            // lets it handle selection and then marks all notifications read through
            // AnalysisService, every time it is reselected.
            if (_tabView.ActiveTabPage == _analysisNotificationsTabControl)
            {
                _analysisNotificationsTabControl.HandleTabIsSelected();

                //MarkAllNotificationsAsRead
                Services.Community.Analysis.AnalysisService.Instance.MarkAllNotificationsAsRead();
            }
        }

        /// <summary>
        /// Each tab reloads in its own way: feed and my analysis call Reset, notifications reloads
        /// only its list's data, and company analysis reloads its analysis. If no tab matches,
        /// nothing happens.
        /// </summary>
        private void TabView_RefreshButton_Clicked(object sender, EventArgs e)
        {
            if (_tabView.ActiveTabPage == _analysisFeedTabControl)
            {
                _analysisFeedTabControl.Reset();
            }
            else if (_tabView.ActiveTabPage == _analysisNotificationsTabControl)
            {
                _analysisNotificationsTabControl.NotificationsList.LoadData();
            }
            else if (_tabView.ActiveTabPage == _myAnalysisTabControl)
            {
                _myAnalysisTabControl.Reset();
            }
            else if (_tabView.ActiveTabPage == _companyAnalysisTabControl)
            {
                _companyAnalysisTabControl.LoadCompanyAnalysis();
            }
        }

        /// <summary>
        /// Unlike refresh, this reloads all four tabs regardless of which is active; the
        /// notifications tab gets a full Reset here rather than a list reload.
        /// </summary>
        public void Reset()
        {
            _analysisFeedTabControl.Reset();
            _analysisNotificationsTabControl.Reset();
            _myAnalysisTabControl.Reset();
            _companyAnalysisTabControl.LoadCompanyAnalysis();
        }

        public void CollectProperties()
        {
        }

        #endregion - events handlers -

        /// <summary>
        /// Pairs with the registration in the constructor so the service no longer holds this
        /// screen after disposal.
        /// </summary>
        private void ChartCenterFollowTickerChartCommunityScreen_Disposed(object sender, System.EventArgs e)
        {
            ChartScreenDockedScreenService.Instance.UnRegisterListener(this);
        }

        /// <summary>
        /// Disposes the designer components container only on explicit disposal, then lets the base
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: creates the components container, uses font-based scaling and
        /// clears the form text, leaving the title to GetWindowTitleInfo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 666);
            this.Text = "";
        }
    }
}
