/*
 * Hosts several chart-center screens (detailed quote, technical drawings, alerts, community and
 * broker trading) as borderless child forms stacked in one fill panel, with an imaged tab strip
 * docked at the bottom that switches between them. After construction,
 * InitChartCenterDockedScreens must be called: it rebuilds the hosted screens and then the tabs,
 * and finishes by selecting the detailed quote tab. Selecting a tab hides every hosted screen and
 * shows only the one matching the tab's enum tag, passing the current company symbol to the quote
 * and community screens as they appear. Setting CompanySymbol forwards it to the visible screens
 * and through LastAllowedTradingSymbol, which keeps a symbol the broker allows for the trade
 * screen. Reset, HandleNewActiveChart and AfterDataUpdate point the drawings and alerts screens at
 * the chart center's current active chart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Views.Controls.ChartCenter;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;
using Common;
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.ChartCenter
{
    public class ChartCenterDockedScreensBottomContent : UserControl
    {

        /// <summary>
        /// Height given to the tab strip when InitDesigner builds it; the setter only stores the
        /// value, so changing it afterwards does not resize a strip that already exists.
        /// </summary>
        private int _TabHeight;
        public int TabHeight
        {
            get
            {
                return _TabHeight;
            }
            set
            {
                _TabHeight = value;
            }
        }

        private string _CompanySymbol;
        public string CompanySymbol
        {
            get
            {
                return _CompanySymbol;
            }
            // Only screens that are currently visible get the new symbol here; a hidden quote or
            // community screen receives it when its tab is selected in
            // TabControl_SelectedTabChanged.
            set
            {
                _CompanySymbol = value;
                if (FollowTickerChartCommunityScreen != null && FollowTickerChartCommunityScreen.Visible)
                {
                    FollowTickerChartCommunityScreen.CompanySymbol = value;
                }
                if (DetailedQuote != null && DetailedQuote.Visible)
                {
                    DetailedQuote.CompanySymbol = value;
                }
                // Always passed on, so the trade screen follows the chart's symbol whenever the
                // broker allows it.
                LastAllowedTradingSymbol = value;
            }
        }

        public string _LastAllowedTradingSymbol;
        public string LastAllowedTradingSymbol
        {
            get
            {
                return _LastAllowedTradingSymbol;
            }
            // Does nothing unless a broker connection exists. The new value is kept only if the
            // broker allows trading it; otherwise the previous allowed symbol stays, and if that
            // is empty or no longer allowed the broker's default symbol is used. Example: the
            // stored symbol is A (allowed) and B (not allowed) is assigned, so A is kept and the
            // trade screen is told A again. While connected, the trade screen is notified on every
            // assignment, even when the symbol does not change.
            set
            {
                if (BrokersController.IsConnectedWithBroker())
                {
                    if (BrokersController.IsCompanyIsAllowedToTrade(value))
                    {
                        _LastAllowedTradingSymbol = value;
                    }
                    if (String.IsNullOrEmpty(_LastAllowedTradingSymbol) || !BrokersController.IsCompanyIsAllowedToTrade(_LastAllowedTradingSymbol))
                    {
                        _LastAllowedTradingSymbol = BrokersController.TraderDefaultSymbol;
                    }
                    if (BrokerBuyAndSellScreen != null)
                    {
                        BrokerBuyAndSellScreen.CompanySelected(_LastAllowedTradingSymbol);
                    }
                }
            }
        }

        /// <summary>
        /// Owning chart center; its ActiveChartScreen is read whenever the drawings and alerts
        /// screens are pointed at a chart.
        /// </summary>
        private TickerChartLive.Views.Screens.ChartCenter.ChartCenterScreen ChartCenter;
        /// <summary>
        /// Fills the area above the tab strip and holds every hosted screen; after a tab change at
        /// most one of them is visible.
        /// </summary>
        private CustomPanel PaintPanel;
        private ImagedTabControl TabControl;

        private TickerChartLive.Views.Screens.ObjectTree.ChartTechnicalDrawingsScreen ChartTechnicalDrawingsTabScreen;
        private TickerChartLive.Views.Screens.ObjectTree.ChartAlertsCenterScreen ChartAlertsCenterScreen;
        private TickerChartLive.Views.Screens.ChartCenter.ChartCenterFollowTickerChartCommunityScreen FollowTickerChartCommunityScreen;
        private TickerChartLive.Views.Screens.Trading.ChartCenterBuyAndSellScreen BrokerBuyAndSellScreen;
        private TickerChartLive.Views.Screens.ChartCenter.ChartCenterDetailedQuoteScreen DetailedQuote;

        public ChartCenterDockedScreensBottomContent(TickerChartLive.Views.Screens.ChartCenter.ChartCenterScreen chartCenter)
        {
            // Double buffering with all painting done in WM_PAINT and user painting cuts flicker,
            // ResizeRedraw repaints the whole control on resize, and transparent back colors
            // become allowed.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Must be set before InitDesigner, which reads it for the strip's height.
            TabHeight = 30;
            ChartCenter = chartCenter;
            InitializeComponent();
            // Only builds the empty panel and tab strip; no screens or tabs exist until
            // InitChartCenterDockedScreens runs.
            InitDesigner();
        }

        private void InitDesigner()
        {
            PaintPanel = new CustomPanel();
            TabControl = new ImagedTabControl();
            PaintPanel.SuspendLayout();
            this.SuspendLayout();
            PaintPanel.BackColor = Color.Transparent;
            PaintPanel.Dock = DockStyle.Fill;
            TabControl.BackColor = ObtaRia.Main.CurrentTheme.Chart_Properties_Window_BackColor;
            TabControl.BorderStyle = BorderStyle.FixedSingle;
            TabControl.Height = TabHeight;
            TabControl.Dock = DockStyle.Bottom;
            // The handler receives the tag of the chosen tab page, which is the
            // ChartCenterDockableScreen value passed to InitImagedTabPage.
            TabControl.SelectedTabChanged += TabControl_SelectedTabChanged;
            TabControl.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

            // The fill panel is added before the bottom-docked strip so the strip is docked first
            // and the panel fills only the remaining space; in the opposite order the panel would
            // take the whole area and cover the strip.
            this.Controls.Add(PaintPanel);
            this.Controls.Add(TabControl);
            PaintPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Removes the previously hosted screens from the panel, then creates new ones. Screens
        /// must exist before the tabs are built, because building the tabs ends by calling the
        /// selection handler, which shows a screen. The quote and trade screens are created only
        /// under the same conditions that later add their tabs; when a condition fails, that
        /// screen's field is left as it was.
        /// </summary>
        public void InitChartCenterDockedScreens()
        {
            //Destroy existing.......
            PaintPanel.Controls.Clear();
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Chart_Center_Desc))
            {
                InitDetailedQuoteContent();
            }
            InitChartTechnicalDrawingsTabScreen();
            InitChartAlertsCenterScreen();
            InitTickerChartCommunityContent();
            // Must match the condition that adds the Trade tab in InitDockedScreensNeededTabs, so
            // the tab never appears without its screen.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Connect_Active_Trader_Live_Account_Desc) && BrokersController.IsConnectedWithBroker())
            {
                InitBrokerBuyAndSellContent();
            }
            InitDockedScreensNeededTabs();
        }

        private void InitDockedScreensNeededTabs()
        {
            //Destroy existing.........
            TabControl.Controls.Clear();
            // Same authorization check as the one that created DetailedQuote, keeping the tab and
            // its screen in step.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Chart_Center_Desc))
            {
                TabControl.InitImagedTabPage(ChartCenterDockableScreen.DetailedQuote,
                    ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_OpenDetailedQuoteImage,
                    ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_OpenDetailedQuoteImage,
                    TcTextTranslation.ArabizingFormText("Detailed Quote", 18));
            }
            // The Analysis and Community tabs are always added, matching the screens
            // InitChartCenterDockedScreens always creates.
            TabControl.InitImagedTabPage(ChartCenterDockableScreen.TechnicalDrawings,
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_TechnicalDrawings,
                ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_TechnicalDrawings,
                TcTextTranslation.ArabizingFormText("Analysis", 1));
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Chart_Center_Alerts_Tab))
            {
                TabControl.InitImagedTabPage(ChartCenterDockableScreen.Alerts,
                    ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_AddAlertImage,
                    ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_AddAlertImage,
                    TcTextTranslation.ArabizingFormText("Alerts", 149));
            }
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Connect_Active_Trader_Live_Account_Desc) && BrokersController.IsConnectedWithBroker())
            {
                TabControl.InitImagedTabPage(ChartCenterDockableScreen.BuyAndSell,
                    ObtaRia.Main.CurrentTheme.Nordevio_Trade,
                    ObtaRia.Main.CurrentTheme.Nordevio_Trade,
                    TcTextTranslation.ArabizingFormText("Trade", 52));
            }
            TabControl.InitImagedTabPage(ChartCenterDockableScreen.TickerChartCommunity,
                ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Tools_Follow_Community,
                ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Tools_Follow_Community,
                TcTextTranslation.ArabizingFormText("Community", 163));

            // Always selects the detailed quote tab, even when that tab was not added because of
            // authorization.
            TabControl.SetSelectedItem(ChartCenterDockableScreen.DetailedQuote);
            // Calling the handler directly means the panel content switches whether or not
            // SetSelectedItem raises SelectedTabChanged. If DetailedQuote was never created, its
            // null check leaves every screen hidden.
            TabControl_SelectedTabChanged(ChartCenterDockableScreen.DetailedQuote);
        }

        #region Public Methods.....
        /// <summary>
        /// Each step is skipped for a screen that was never created. After the trade screen is
        /// reset, LastAllowedTradingSymbol is assigned again from CompanySymbol so the trade screen
        /// gets a valid symbol once more. The drawings and alerts screens are re-pointed at the
        /// active chart last, after their tab refresh.
        /// </summary>
        public void Reset()
        {
            if (ChartTechnicalDrawingsTabScreen != null)
            {
                ChartTechnicalDrawingsTabScreen.RefreshTabsVisibility();
            }
            if (ChartAlertsCenterScreen != null)
            {
                ChartAlertsCenterScreen.RefreshTabsVisibility();
            }
            if (DetailedQuote != null)
            {
                DetailedQuote.Reset();
            }
            if (BrokerBuyAndSellScreen != null)
            {
                BrokerBuyAndSellScreen.Reset();
                LastAllowedTradingSymbol = CompanySymbol;
            }
            if (FollowTickerChartCommunityScreen != null)
            {
                FollowTickerChartCommunityScreen.Reset();
            }

            if (ChartTechnicalDrawingsTabScreen != null)
            {
                ChartTechnicalDrawingsTabScreen.ChartScreen = ChartCenter.ActiveChartScreen;
            }

            if (ChartAlertsCenterScreen != null)
            {
                ChartAlertsCenterScreen.ChartScreen = ChartCenter.ActiveChartScreen;
            }
        }

        /// <summary>
        /// Without this, the drawings and alerts screens would keep listing the previously active
        /// chart.
        /// </summary>
        public void HandleNewActiveChart()
        {
            if (ChartTechnicalDrawingsTabScreen != null)
            {
                ChartTechnicalDrawingsTabScreen.ChartScreen = ChartCenter.ActiveChartScreen;
            }
            if (ChartAlertsCenterScreen != null)
            {
                ChartAlertsCenterScreen.ChartScreen = ChartCenter.ActiveChartScreen;
            }
        }
        /// <summary>
        /// Performs the same re-pointing as HandleNewActiveChart, so the two screens take up the
        /// active chart after the chart's data changes.
        /// </summary>
        public void AfterDataUpdate()
        {
            if (ChartTechnicalDrawingsTabScreen != null)
            {
                ChartTechnicalDrawingsTabScreen.ChartScreen = ChartCenter.ActiveChartScreen;
            }

            if (ChartAlertsCenterScreen != null)
            {
                ChartAlertsCenterScreen.ChartScreen = ChartCenter.ActiveChartScreen;
            }
        }
        #endregion
        ////////////////////////////////Tab Control..................
        private void TabControl_SelectedTabChanged(object selectedItemTag)
        {
            //Hide all contents
            foreach (Control item in PaintPanel.Controls)
            {
                // Hides everything first so that, whichever tab is chosen, at most one screen is
                // left visible.
                item.Visible = false;
            }
            //Show Specific content
            if (selectedItemTag is ChartCenterDockableScreen)
            {
                ChartCenterDockableScreen tag = (ChartCenterDockableScreen)selectedItemTag;
                // The drawings, alerts, community and trade cases have no null check; they rely on
                // InitChartCenterDockedScreens having created those screens, and the Trade tab
                // exists only when the trade screen was created.
                switch (tag)
                {
                    case ChartCenterDockableScreen.TechnicalDrawings:
                        ChartTechnicalDrawingsTabScreen.Visible = true;
                        break;
                    case ChartCenterDockableScreen.Alerts:
                        ChartAlertsCenterScreen.Visible = true;
                        break;
                    case ChartCenterDockableScreen.DetailedQuote:
                        if (DetailedQuote != null)
                        {
                            // The symbol is set on showing because the CompanySymbol setter skips
                            // screens that are hidden.
                            DetailedQuote.CompanySymbol = CompanySymbol;
                            DetailedQuote.Visible = true;
                        }
                        break;
                    case ChartCenterDockableScreen.BuyAndSell:
                        BrokerBuyAndSellScreen.Visible = true;
                        break;
                    case ChartCenterDockableScreen.TickerChartCommunity:
                        // Same as the quote screen: the community screen may have missed symbol
                        // changes while it was hidden.
                        FollowTickerChartCommunityScreen.CompanySymbol = CompanySymbol;
                        FollowTickerChartCommunityScreen.Visible = true;
                        break;
                }
            }
        }

        private void InitChartTechnicalDrawingsTabScreen()
        {
            // Each call creates a new instance; the previous one was removed from the panel by
            // InitChartCenterDockedScreens.
            ChartTechnicalDrawingsTabScreen = new TickerChartLive.Views.Screens.ObjectTree.ChartTechnicalDrawingsScreen(ChartCenter);
            // Starts on the chart that is active now; the public refresh methods keep it current
            // afterwards.
            ChartTechnicalDrawingsTabScreen.ChartScreen = ChartCenter.ActiveChartScreen;

            ChartTechnicalDrawingsTabScreen.Dock = DockStyle.Fill;
            // A Form can be added to another control's Controls only when TopLevel is false; with
            // TopLevel left true, PaintPanel.Controls.Add would throw.
            ChartTechnicalDrawingsTabScreen.TopLevel = false;
            ChartTechnicalDrawingsTabScreen.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
            // The title bar, border, icon, taskbar entry and the docking buttons are turned off,
            // so the form appears as plain content inside the panel; every hosted screen is set up
            // the same way.
            ChartTechnicalDrawingsTabScreen.ControlBox = false;
            ChartTechnicalDrawingsTabScreen.FormBorderStyle = FormBorderStyle.None;
            ChartTechnicalDrawingsTabScreen.ShowIcon = false;
            ChartTechnicalDrawingsTabScreen.ShowInTaskbar = false;
            ChartTechnicalDrawingsTabScreen.OptionsButtonVisible = false;
            ChartTechnicalDrawingsTabScreen.CloseButtonVisible = false;
            ChartTechnicalDrawingsTabScreen.AutoLinkButtonVisible = false;
            PaintPanel.Controls.Add(ChartTechnicalDrawingsTabScreen);
        }

        private void InitChartAlertsCenterScreen()
        {
            // Set up the same way as the drawings screen and likewise bound to the chart center
            // and its active chart.
            ChartAlertsCenterScreen = new TickerChartLive.Views.Screens.ObjectTree.ChartAlertsCenterScreen(ChartCenter);
            ChartAlertsCenterScreen.ChartScreen = ChartCenter.ActiveChartScreen;

            ChartAlertsCenterScreen.Dock = DockStyle.Fill;
            ChartAlertsCenterScreen.TopLevel = false;
            ChartAlertsCenterScreen.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
            ChartAlertsCenterScreen.ControlBox = false;
            ChartAlertsCenterScreen.FormBorderStyle = FormBorderStyle.None;
            ChartAlertsCenterScreen.ShowIcon = false;
            ChartAlertsCenterScreen.ShowInTaskbar = false;
            ChartAlertsCenterScreen.OptionsButtonVisible = false;
            ChartAlertsCenterScreen.CloseButtonVisible = false;
            ChartAlertsCenterScreen.AutoLinkButtonVisible = false;
            PaintPanel.Controls.Add(ChartAlertsCenterScreen);
        }

        private void InitTickerChartCommunityContent()
        {
            // Created without a chart center; it receives only a company symbol, either from the
            // CompanySymbol setter or when its tab is selected.
            FollowTickerChartCommunityScreen = new TickerChartLive.Views.Screens.ChartCenter.ChartCenterFollowTickerChartCommunityScreen();

            FollowTickerChartCommunityScreen.Dock = DockStyle.Fill;
            FollowTickerChartCommunityScreen.TopLevel = false;
            FollowTickerChartCommunityScreen.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
            FollowTickerChartCommunityScreen.ControlBox = false;
            FollowTickerChartCommunityScreen.FormBorderStyle = FormBorderStyle.None;
            FollowTickerChartCommunityScreen.ShowIcon = false;
            FollowTickerChartCommunityScreen.ShowInTaskbar = false;
            FollowTickerChartCommunityScreen.OptionsButtonVisible = false;
            FollowTickerChartCommunityScreen.CloseButtonVisible = false;
            FollowTickerChartCommunityScreen.AutoLinkButtonVisible = false;
            PaintPanel.Controls.Add(FollowTickerChartCommunityScreen);
        }

        private void InitBrokerBuyAndSellContent()
        {
            // Obtained from BrokersController instead of being constructed here, then set up like
            // the other hosted screens.
            BrokerBuyAndSellScreen = BrokersController.GetChartCenterBuyAndSellScreen();

            BrokerBuyAndSellScreen.Dock = DockStyle.Fill;
            BrokerBuyAndSellScreen.TopLevel = false;
            BrokerBuyAndSellScreen.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
            BrokerBuyAndSellScreen.ControlBox = false;
            BrokerBuyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
            BrokerBuyAndSellScreen.ShowIcon = false;
            BrokerBuyAndSellScreen.ShowInTaskbar = false;
            BrokerBuyAndSellScreen.OptionsButtonVisible = false;
            BrokerBuyAndSellScreen.CloseButtonVisible = false;
            BrokerBuyAndSellScreen.AutoLinkButtonVisible = false;
            PaintPanel.Controls.Add(BrokerBuyAndSellScreen);
        }


        private void InitDetailedQuoteContent()
        {
            // Created without a symbol; it gets one when its tab is selected or while it is
            // visible and CompanySymbol changes.
            DetailedQuote = new TickerChartLive.Views.Screens.ChartCenter.ChartCenterDetailedQuoteScreen();

            DetailedQuote.Dock = DockStyle.Fill;
            DetailedQuote.TopLevel = false;
            DetailedQuote.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
            DetailedQuote.ControlBox = false;
            DetailedQuote.FormBorderStyle = FormBorderStyle.None;
            DetailedQuote.ShowIcon = false;
            DetailedQuote.ShowInTaskbar = false;
            DetailedQuote.OptionsButtonVisible = false;
            DetailedQuote.CloseButtonVisible = false;
            DetailedQuote.AutoLinkButtonVisible = false;
            PaintPanel.Controls.Add(DetailedQuote);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container; base.Dispose then disposes the child controls,
            // which include the screens still held in PaintPanel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
